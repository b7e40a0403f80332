/*
 * Drives a boss enemy that walks between cover points, throws a grenade and pauses at each one,
 * and charges the player with its shield up once enough cover stops have passed. OnEnable starts
 * Patrol after a short delay. Patrol then runs once per frame and chooses what to do from shared
 * flags such as AttackPlayer, PlayerClose, LaughEnemy and PlayerCape: throw and pause at cover,
 * charge, close in for a punch, or walk on. Timed coroutines set those flags and clear them later,
 * so Patrol changes behaviour without being restarted. EnemyAiDie stops every coroutine and
 * disables the component, and EnemyAiReset turns it back on.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class EnemyAI08BossLite :  MonoBehaviour
{
    /// <summary>
    /// Current walking speed, used by MoveTowards. Other methods switch it between MinSpeed,
    /// MaxSpeed and 0. Charges move at MaxSpeed directly.
    /// </summary>
    public  float speed  =  10;
    public  float rotationSpeed  =  5;
    /// <summary>
    /// A charge lands its hit once inside this distance. The check is squared, so 5 means a squared
    /// distance under 25.
    /// </summary>
    public  float dontComeCloserRange  =  5;
    public  float pickNextWaypointDistance  =  2;
    /// <summary>
    /// A cover point counts as reached inside this distance, compared squared. Reaching it starts a
    /// throw and a pause there.
    /// </summary>
    public  float pickNextCoverPointDistance  =  5;
    public  Transform target  =  null;
    public  float damage  =  4;
    /// <summary>
    /// Patrol marks the player as close inside this range. MoveTowardsPlayer may give up the chase
    /// once the player is beyond it.
    /// </summary>
    public  float attackRange  =  10;
    private  float lastShot  =  -10;
    public  Transform EnemyPosition  =  null;
    public  float shootAngle  =  4;
    public  float shootRange  =  15;
    public  float delayShootTime  =  0.35f;
    public  bool shoot  =  false;
    /// <summary>
    /// True while throwing and for a short time afterwards. It mutes the walk sound during that
    /// time.
    /// </summary>
    public  bool BehindCover  =  false;
    public  EnemyShootGrenade Grenade  =  null;
    /// <summary>
    /// Number of cover stops left before a charge. StopCover counts it down and AttackTime refills
    /// it.
    /// </summary>
    public  int CoverTimes  =  4;
    public  bool LastCoverZ  =  false;
    public  Transform LastCoverPoint  =  null;
    public  bool LaughEnemy  =  false;
    public  bool PlayerClose  =  false;
    /// <summary>
    /// MinSpeed and MaxSpeed stay 0 until Awake fills them in from the difficulty.
    /// </summary>
    public  int MinSpeed  =  0;
    public  int MaxSpeed  =  0;
    public  bool EnemyDie  =  false;
    public  bool EnemyFish  =  false;
    public  GameObject EnemyBehind  =  null;
    private  Transform myTransform  =  null;
    private  Animation myAnimation  =  null;
    private  AudioSource myAudio  =  null;
    public  int SFX  =  0;
    public  AudioClip hitSound  =  null;
    public  AudioClip LaughSound  =  null;
    public  AudioClip ThrowSound  =  null;
    public  AudioClip WalkSound  =  null;
    private  GameManager manager  =  null;
    public  int Level  =  0;
    public  bool SurvivalMode  =  false;
    public  bool Attack  =  false;
    /// <summary>
    /// True while a charge is wanted. It is set when CoverTimes runs out, and cleared by a landed
    /// charge or by AttackTime.
    /// </summary>
    public  bool AttackPlayer  =  false;
    /// <summary>
    /// Marks that the current charge has already started its AttackTime timer.
    /// </summary>
    public  bool FirstRun  =  false;
    public  int Difficulty  =  0;
    public  camRecoil CameraRecoil  =  null;
    public  GrenadeStats GrenadeStats  =  null;
    public  DamageReciverBoss DamageReciver  =  null;
    public  bool Boss02  =  false;
    public  bool Cake  =  false;
    public  bool PlayerCape  =  false;
    /// <summary>
    /// Blocks a second PlayerInvisible reaction until CapeTimeOut clears it 20 seconds later.
    /// </summary>
    public  bool PlayerCapeCall  =  false;
    /// <summary>
    /// Clears the per-fight flags and sets the speed back to MinSpeed. CoverTimes and AttackPlayer
    /// keep their values. Turning the component back on runs OnEnable, which starts Patrol again.
    /// </summary>
    public  virtual void  EnemyAiReset (){
        EnemyDie  =  false;
        speed  =  MinSpeed;
        enabled  =  true;
        LastCoverZ  =  false;
        PlayerClose  =  false;
        LaughEnemy  =  false;
        Attack  =  false;
        FirstRun  =  false;
    }
    /// <summary>
    /// Stops the repeating walk sound first. StopMove then ends every coroutine, including Patrol,
    /// and disabling the component stops further Unity callbacks.
    /// </summary>
    public  virtual void  EnemyAiDie (){
        EnemyDie  =  true;
        CancelInvoke("WalkSoundPlay");
        speed  =  0;
        StopMove ();
        enabled  =  false;
    }
    /// <summary>
    /// Makes the cake the target for ten seconds. If DynamitCakeEnd has not run by then, the player
    /// becomes the target again. Patrol is stopped by name and restarted through BeforePatrol.
    /// </summary>
    public  virtual IEnumerator  DynamitCake (){
        target  =  GameObject.FindWithTag("Cake").transform;
        Cake  =  true;
        if (target  ==  null) target  =  GameObject.FindWithTag("Player").transform;
        yield return new WaitForSeconds(10);
        if (Cake) {
            target  =  GameObject.FindWithTag("Player").transform;
            Cake  =  false;
            StopCoroutine ("Patrol");
            StartCoroutine_Auto (BeforePatrol ());
        }
    }
    /// <summary>
    /// Ends the cake chase early. Because Cake is then false, the pending DynamitCake timeout does
    /// nothing.
    /// </summary>
    public  virtual void  DynamitCakeEnd (){
        if (Cake) {
            target  =  GameObject.FindWithTag("Player").transform;
            Cake  =  false;
        }
    }
    /// <summary>
    /// Reacts to the player's cape at most once per 20 seconds. The boss stays still and angry for
    /// about six seconds, plus a random delay of up to one second. While PlayerCape and LaughEnemy
    /// are set, Patrol neither charges nor moves toward the player.
    /// </summary>
    public  virtual IEnumerator  PlayerInvisible ( float InvisibleTime  ){
        if (!EnemyDie&&!PlayerCapeCall) {
            StartCoroutine_Auto (CapeTimeOut());
            Attack  =  true;
            LaughEnemy  =  true;
            PlayerCape  =  true;
            PlayerCapeCall  =  true;
            yield return new WaitForSeconds(Random.value);
            myAnimation["Angry"].wrapMode  =  WrapMode.Loop;
            myAnimation.CrossFade("Angry",0.3f);
            yield return new WaitForSeconds(1);
            myAnimation.CrossFade("Angry",0.3f);
            speed  =  0;
            yield return new WaitForSeconds(5);
            PlayerCape  =  false;
            Attack  =  false;
            LaughEnemy  =  false;
            myAnimation.CrossFade("Walk",0.3f);
            speed  =  MaxSpeed;
        }
    }
    public  virtual IEnumerator  CapeTimeOut (){
        yield return new WaitForSeconds(20);
        PlayerCapeCall  =  false;
    }
    public  virtual void  Awake (){
        // The player is used as the target only if none was assigned and an object tagged Player
        // exists.
        if (target  ==  null && GameObject.FindWithTag("Player")) target  =  GameObject.FindWithTag("Player").transform;
        myTransform  =  transform;
        myAnimation  =  animation;
        myAudio  =  audio;
        SFX  =  PlayerPrefs.GetInt("SFXOn");
        manager  = (  GameManager  )FindObjectOfType(  typeof(GameManager));
        // Story mode reads the difficulty and level. Survival mode reads a separate boss
        // difficulty.
        if (!manager.SurvivalMode) {
            Difficulty  =  PlayerPrefs.GetInt("Difficult");
            Level  =  PlayerPrefs.GetInt("GameLevel");
        }
        else if (manager.SurvivalMode) {
            SurvivalMode  =  true;
            Difficulty  =  PlayerPrefs.GetInt("DifficultBoss");
        }
        // Only -1, 0 and 1 are handled. Any other value leaves both speeds at 0 and damage at its
        // default of 4. Boss02 uses faster speeds at every level.
        if (Difficulty==-1) {
            MinSpeed  =  5;
            MaxSpeed  =  22;
            damage  =  3;
            if (Boss02) {
                MinSpeed  =  10;
                MaxSpeed  =  28;
                damage  =  3;
            }
        }
        else if (Difficulty==0) {
            MinSpeed  =  6;
            MaxSpeed  =  26;
            damage  =  5;
            if (Boss02) {
                MinSpeed  =  12;
                MaxSpeed  =  34;
                damage  =  5;
            }
        }
        else if (Difficulty==1) {
            MinSpeed  =  8;
            MaxSpeed  =  28;
            damage  =  6;
            if (Boss02) {
                MinSpeed  =  16;
                MaxSpeed  =  38;
                damage  =  3;
            }
        }
    }
    public  virtual void  HarderEnemys (){
    }
    /// <summary>
    /// Runs each time the component is turned on, so a reset boss walks and patrols again.
    /// </summary>
    public  virtual void  OnEnable (){
        myAnimation.Play("Walk");
        StartCoroutine_Auto (BeforePatrol ());
    }
    /// <summary>
    /// Called every 0.6 seconds by InvokeRepeating from Patrol. It stays silent while the boss is
    /// attacking, dead or behind cover.
    /// </summary>
    public  virtual void  WalkSoundPlay (){
        if (!Attack&&!EnemyDie&&!BehindCover) {
            myAudio.clip  =  WalkSound;
            myAudio.loop  =  false;
            myAudio.Play();
        }
    }
    /// <summary>
    /// Starts Patrol by name after 0.2 seconds. Starting it by name is what lets
    /// StopCoroutine("Patrol") stop it.
    /// </summary>
    public  virtual IEnumerator  BeforePatrol (){
        yield return new WaitForSeconds(0.2f);
        StartCoroutine ("Patrol");
    }
    public  virtual IEnumerator  Patrol (){
        myAnimation.CrossFade("Walk",0.3f);
        // The repeating walk sound is started once; a Patrol restarted by the cake timeout keeps
        // the running one. EnemyAiDie cancels it.
        if (!Attack&&!EnemyDie&&!BehindCover&&!IsInvoking("WalkSoundPlay")) InvokeRepeating("WalkSoundPlay",0,0.6f);
        //定义CoverPoint
        var curCoverPoint  =  AutoCoverPoint . FindClosestCover ( transform . position );
        // Patrol starts from the cover point nearest the boss's position when it begins.
        if ( !EnemyDie ){
             for(;;) {
                var CoverPointPosition  =  curCoverPoint . transform . position;
                // Once the boss reaches cover, it waits for the throw and then the pause to
                // finish, in that order, before choosing the next point. StopCover also takes one
                // from CoverTimes.
                if ( (   CoverPointPosition   -  myTransform . position  ) .sqrMagnitude   <  pickNextCoverPointDistance   *  pickNextCoverPointDistance &&  ! AttackPlayer  ) {
                    yield return  StartCoroutine ( "Shoot"  ) ;
                    yield return  StartCoroutine ( "StopCover"  ) ;
                    curCoverPoint  =  PickNextCoverPoint ( curCoverPoint ) ;
                }
                // PlayerClose is only set here. Only MoveTowardsPlayer clears it, and EnemyAiReset
                // clears it on reset.
                if (( myTransform . position  -  target . position  )  . sqrMagnitude  <  attackRange * attackRange) PlayerClose  =  true;
                // With the starting value of 4, the fourth finished cover stop brings CoverTimes
                // to 0 and switches Patrol to charging.
                if (CoverTimes<=0) AttackPlayer  =  true;
                if (AttackPlayer&&!LaughEnemy&&!PlayerCape) {
                    yield return  StartCoroutine ( "BullPlayer"  );
                }
                // Closing in on the player takes priority over walking to cover. Walking to cover
                // happens only when no other mode is active.
                if (PlayerClose&&!LaughEnemy&&!AttackPlayer&&!PlayerCape) yield return  StartCoroutine ( "MoveTowardsPlayer"  ); else if ( !LastCoverZ && !PlayerClose && !LaughEnemy && !AttackPlayer ) MoveTowards ( CoverPointPosition );
                // Yielding null makes this endless loop advance once per frame; it ends through
                // StopAllCoroutines in StopMove or when the cake timeout restarts it.
                yield return  null;
            }
        }
    }
    /// <summary>
    /// Random.Range with whole numbers leaves out the upper bound, so Range(1,2) always gives a
    /// one-second wait.
    /// </summary>
    public  virtual IEnumerator  BehindCoverTimer (){
        yield return new WaitForSeconds(Random.Range(1,2));
        BehindCover  =  false;
    }
    /// <summary>
    /// Picks the connected cover point that lies most in a random local forward or backward
    /// direction. That direction has a z value from -10 to 9, so -10 sits at or below any possible
    /// dot product. A z of 0 makes every dot product 0, so the first connected point other than the
    /// current one wins. Without such a neighbour, the current point is returned.
    /// </summary>
    public  virtual AutoCoverPoint  PickNextCoverPoint ( AutoCoverPoint  currentCoverPoint  ){
        var directionVector  =  myTransform . TransformDirection ( new Vector3(0,0,Random.Range(-10,10)));
        var returnCoverPoint  =  currentCoverPoint;
        var maxDotProduct  = -10.0f;
        foreach(AutoCoverPoint point in currentCoverPoint .connected) {
            //the larger the dot product,the more the points to the desired direction
            var directionToPos  =  Vector3 . Normalize ( point . transform . position - myTransform . position ) ;
            var dotP  =  Vector3.Dot(directionToPos, directionVector);
            if (dotP>maxDotProduct&&point!=currentCoverPoint) {
                maxDotProduct  =  dotP;
                returnCoverPoint  =  point;
            }
        }
        return returnCoverPoint;
    }
    /// <summary>
    /// Ends a charge after five seconds even if it never landed. It refills CoverTimes with 2 or 3,
    /// because whole-number Random.Range leaves out 4.
    /// </summary>
    public  virtual IEnumerator  AttackTime (){
        yield return new WaitForSeconds(5);
        FirstRun  =  false;
        AttackPlayer  =  false;
        DamageReciver.Shield  =  false;
        CoverTimes  =  Random.Range(2,4);
    }
    /// <summary>
    /// Patrol runs this once per frame during a charge. Each call turns the boss toward the target,
    /// steps it forward at MaxSpeed and shakes the camera.
    /// </summary>
    public  virtual void  BullPlayer (){
        // The first call of a charge starts the AttackTime timer, which clears AttackPlayer and
        // the shield after five seconds.
        if (!FirstRun) {
            FirstRun  =  true;
            StartCoroutine_Auto (AttackTime ());
        }
        speed  =  MaxSpeed;
        myAnimation.CrossFade("BullRun",0.3f);
        DamageReciver.Shield  =  true;
        var targetPoint  =  target.position;
        var targetRotation  =   Quaternion.LookRotation( targetPoint - myTransform.position, Vector3.up ) ;
        myTransform.rotation  =  Quaternion.Slerp ( myTransform . rotation , targetRotation , Time . deltaTime * 10 ) ;
        myTransform.eulerAngles  =  new Vector3(0, myTransform.eulerAngles.y, 0);
        myTransform.Translate(Vector3.forward * MaxSpeed * Time.deltaTime);
        CameraRecoil.StartCoroutine_Auto (CameraRecoil.CamFireRecoil( 0.2f ));
        //Audio
        if ( Random . value  <  0.2f ){
            myAudio.clip  =  WalkSound;
            myAudio.loop  =  false;
            myAudio.Play();
        }
        var sqrDistance  = (myTransform.position-target.position).sqrMagnitude;
        // A landed charge deals a fixed 7 damage, whatever the difficulty. It then clears the
        // charge flags and the shield, so Patrol goes back to its cover routine.
        if (sqrDistance<dontComeCloserRange*dontComeCloserRange) {
            CameraRecoil.StartCoroutine_Auto (CameraRecoil.CamFireRecoil(2));
            target.SendMessageUpwards("ApplyDamageToPlayer",7,SendMessageOptions.DontRequireReceiver);
            myAudio.clip  =  LaughSound;
            myAudio.loop  =  false;
            myAudio.Play();
            AttackPlayer  =  false;
            FirstRun  =  false;
            DamageReciver.Shield  =  false;
        }
    }
    /// <summary>
    /// Sets the grenade's speed and arc from the current distance. For example, at distance 30 a
    /// random 12 gives a speed of 18. Far throws use 10 to 14 and heights 3 to 5. Near throws use 5
    /// to 9, are kept at 0 or above, and use heights 4 to 7. At exactly 18 the values stay
    /// unchanged.
    /// </summary>
    public  virtual void  ShootDis (){
        var distance  =  Vector3 . Distance ( myTransform.position , target.position ) ;
        if ( distance  >  18 ) {
            GrenadeStats.initialSpeed  =  distance  -  Random.Range(10,15);
            GrenadeStats.Hight  =  Random.Range(3,6);
        } else if ( distance  <  18 ) {
            GrenadeStats.initialSpeed  =  Mathf.Max ( distance  -  Random.Range(5,10) , 0 );
            GrenadeStats.Hight  =  Random.Range(4,8);
        }
    }
    /// <summary>
    /// Throw sequence: turn toward the target, play the throw for 0.8 seconds, then send EnemyFire
    /// to this object and its children. After that it laughs, works out the distance again, stands
    /// still briefly, and walks on at MinSpeed. BehindCoverTimer clears BehindCover about one
    /// second later.
    /// </summary>
    public  virtual IEnumerator  Shoot (){
        DamageReciver.Shield  =  false;
        BehindCover  =  true;
        ShootDis ();
        shoot  =  true;
        var targetPoint  =  target.position;
        var targetRotation  =   Quaternion.LookRotation( targetPoint - myTransform.position, Vector3.up ) ;
        myTransform.rotation  =  Quaternion.Slerp ( myTransform . rotation , targetRotation , Time . deltaTime * 100 ) ;
        myTransform.eulerAngles  =  new Vector3(0, myTransform.eulerAngles.y, 0);
        myAudio.clip  =  ThrowSound;
        myAudio.loop  =  false;
        myAudio.Play();
        myAnimation.CrossFade("Throw",0.3f);
        yield return new WaitForSeconds(0.8f);
        BroadcastMessage ("EnemyFire" , SendMessageOptions . DontRequireReceiver ) ;
        yield return new WaitForSeconds(delayShootTime);
        myAudio.clip  =  LaughSound;
        myAudio.loop  =  false;
        myAudio.Play();
        yield return new WaitForSeconds(1);
        ShootDis ();
        speed  =  0;
        yield return new WaitForSeconds(0.3f);
        myAnimation.CrossFade("Walk",0.3f);
        speed  =  MinSpeed;
        StartCoroutine_Auto (BehindCoverTimer ());
        shoot  =  false;
    }
    /// <summary>
    /// Returns early when the horizontal gap is under 0.1, so LookRotation never gets a near-zero
    /// direction.
    /// </summary>
    public  virtual void  RotateTowards (  Vector3  position  ){
        var direction  =   position - myTransform.position;
        direction.y  =  0;
        if ( direction . magnitude  <  0.1 ) return;
        myTransform.rotation  =   Quaternion.Slerp( myTransform . rotation , Quaternion . LookRotation ( direction ) , rotationSpeed * Time . deltaTime ) ;
        myTransform.eulerAngles  =  new Vector3(0, myTransform.eulerAngles.y, 0);
    }
    /// <summary>
    /// Adds a random whole-number offset from 0 to 2 on x and z each frame, so the walk to cover
    /// wanders slightly. The height difference is removed so the boss stays upright.
    /// </summary>
    public  virtual void  MoveTowards (  Vector3  position  ){
        var direction  =   position + new Vector3(Random.Range(0,3),0,Random.Range(0,3)) - myTransform.position;
        direction.y  =  0;
        myTransform.rotation  =   Quaternion.Slerp( myTransform . rotation , Quaternion . LookRotation ( direction ) , rotationSpeed * Time . deltaTime ) ;
        myTransform.eulerAngles  =  new Vector3(0, myTransform.eulerAngles.y, 0);
        myTransform.Translate(Vector3.forward * speed * Time.deltaTime);
    }
    /// <summary>
    /// Runs for a single frame per call from Patrol. It steps toward the player, starts a punch
    /// inside 6 units, and with a 50% chance drops the chase when the player is beyond attackRange.
    /// </summary>
    public  virtual IEnumerator  MoveTowardsPlayer (){
        speed  =  MaxSpeed;
        DamageReciver.Shield  =  true;
        myAnimation.CrossFade("BullRun",0.3f);
        if (Random.value<0.2f) AudioSource.PlayClipAtPoint(WalkSound,myTransform.position,1);
        var targetPoint  =  target.position;
        var targetRotation  =   Quaternion.LookRotation( targetPoint - myTransform.position, Vector3.up ) ;
        myTransform.rotation  =  Quaternion.Slerp ( myTransform . rotation , targetRotation , Time . deltaTime * 10 ) ;
        myTransform.eulerAngles  =  new Vector3(0, myTransform.eulerAngles.y, 0);
        myTransform.Translate(Vector3.forward * MaxSpeed * Time.deltaTime);
        var distance  = ( myTransform . position - target . position  ) . sqrMagnitude;
        // The distance was measured before the punch, so the give-up check below uses the gap from
        // before the knockback.
        if (distance<6*6) yield return StartCoroutine ( "fight" ) ;
        if (distance>attackRange*attackRange&&Random.value>0.5f) {
            DamageReciver.Shield  =  false;
            PlayerClose  =  false;
            //change a pos
            yield break;
        }
    }
    /// <summary>
    /// Attack stays true from the start of the punch until 1.5 seconds later, which mutes the walk
    /// sound. The hit lands only if the player is still within 7 units after the 0.5-second
    /// wind-up.
    /// </summary>
    public  virtual IEnumerator  fight (){
        Attack  =  true;
        DamageReciver.Shield  =  false;
        var distance  =  Vector3.Distance(myTransform.position,target.position);
        var Enemyforward  =  myTransform.TransformDirection(Vector3.forward);
        var Playerforward  =  target.transform.TransformDirection(new Vector3(0,0,-1));
        var angle  = Vector3.Angle(Enemyforward,Playerforward);
        // The angle is between the boss's forward direction and the player's backward direction.
        // Above 90 degrees, the boss faces roughly the same way as the player, so it is behind the
        // player and the warning is shown.
        if (angle<180&&angle>90) StartCoroutine_Auto ( EnemyBehindWarning() );
        myAnimation.CrossFade("Punch",0.3f);
        yield return new WaitForSeconds(0.5f);
        distance  =  Vector3.Distance(myTransform.position,target.position);
        if (distance<7) {
            target.SendMessageUpwards("ApplyDamageToPlayer",damage,SendMessageOptions.DontRequireReceiver);
            CameraRecoil.StartCoroutine_Auto (CameraRecoil.CamFireRecoil(1));
            myAudio.clip  =  hitSound;
            myAudio.loop  =  false;
            myAudio.Play();
        }
        myTransform.Translate(new Vector3(0,0,-1) * 50 * Time.deltaTime);
        yield return new WaitForSeconds(1);
        Attack  =  false;
    }
    public  virtual IEnumerator  EnemyBehindWarning (){
        // The warning is not shown during a cake chase. It is still hidden after one second either
        // way.
        if (!Cake) EnemyBehind.renderer.enabled  =  true;
        yield return new WaitForSeconds(1);
        EnemyBehind.renderer.enabled  =  false;
    }
    public  virtual void  StopMove (){
        myTransform.Translate(Vector3.zero);
        // Stops every coroutine on this component, not just Patrol, including timers that would
        // clear flags later.
        StopAllCoroutines ();
    }
    public  virtual IEnumerator  StopCover (){
        DamageReciver.Shield  =  false;
        Attack  =  true;
        //Animation
        myAnimation.CrossFade("Angry",0.3f);
        var targetPoint  =  target.position;
        var targetRotation  =   Quaternion.LookRotation( targetPoint - myTransform.position, Vector3.up ) ;
        myTransform.rotation  =  Quaternion.Slerp ( myTransform . rotation , targetRotation , Time . deltaTime * 100 ) ;
        myTransform.eulerAngles  =  new Vector3(0, myTransform.eulerAngles.y, 0);
        speed  =  0;
        // While two or more cover stops remain, the pause lasts one second. Otherwise it lasts the
        // full Angry animation, just before the charge.
        if (CoverTimes>=2) yield return new WaitForSeconds(Random.Range(1,2)); else if (CoverTimes<2) yield return new WaitForSeconds(myAnimation["Angry"].length);
        myAnimation.CrossFade("Walk",0.3f);
        speed  =  MinSpeed;
        Attack  =  false;
        CoverTimes  =  CoverTimes -  1;
    }
    public  virtual void  GetSmallHit (){
    }
    /// <summary>
    /// Holds the boss still and angry for ten seconds, plus up to one second of random delay.
    /// During this time Patrol does not charge, close in or walk to cover. Afterwards the boss
    /// walks at MaxSpeed.
    /// </summary>
    public  virtual IEnumerator  Laugh (){
        LaughEnemy  =  true;
        yield return new WaitForSeconds(Random.value);
        myAudio.clip  =  LaughSound;
        myAudio.loop  =  false;
        myAudio.Play();
        myAnimation.CrossFade("Angry",0.3f);
        var targetPoint  =  target.position;
        var targetRotation  =   Quaternion.LookRotation( targetPoint - myTransform.position, Vector3.up ) ;
        myTransform.rotation  =  Quaternion.Slerp ( myTransform . rotation , targetRotation , Time . deltaTime * 100 ) ;
        myTransform.eulerAngles  =  new Vector3(0, myTransform.eulerAngles.y, 0);
        speed  =  0;
        LaughEnemy  =  true;
        yield return new WaitForSeconds(10);
        LaughEnemy  =  false;
        Attack  =  false;
        myAnimation.CrossFade("Walk",0.3f);
        speed  =  MaxSpeed;
    }
    /// <summary>
    /// Loops the laugh and sets LaughEnemy without ever clearing it. Patrol stays idle until
    /// something else clears the flag.
    /// </summary>
    public  virtual IEnumerator  WinJoy (){
        yield return new WaitForSeconds(Random.value);
        LaughEnemy  =  true;
        myAnimation.CrossFade("Angry",0.3f);
        var targetPoint  =  target.position;
        var targetRotation  =   Quaternion.LookRotation( targetPoint - myTransform.position, Vector3.up ) ;
        myTransform.rotation  =  Quaternion.Slerp ( myTransform . rotation , targetRotation , Time . deltaTime * 100 ) ;
        myTransform.eulerAngles  =  new Vector3(0, myTransform.eulerAngles.y, 0);
        speed  =  0;
        myAudio.clip  =  LaughSound;
        myAudio.loop  =  true;
        myAudio.Play();
        yield return new WaitForSeconds(50);
    }
}
