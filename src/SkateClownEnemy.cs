/*
 * Drives a skating boss through a repeating cycle. Patrol runs once per frame and heads for a
 * cover point; on arrival it throws (Shoot), may blow a fireball, raises an umbrella shield
 * (Defend) and then picks the next cover point. Shared flags tie the pieces together: Defend
 * counts CoverTimes down until a charge at the player starts, Shoot counts ShotsFired down until
 * RunToSpawn sends the boss through the elevator spawn points, and Attack, LaughEnemy and
 * PlayerCape hold movement while an animation routine controls the boss. Several movement methods
 * do one frame of work per call and rely on Patrol calling them again on the next frame. OnEnable
 * starts the cycle through BeforePatrol, and StopMove halts every coroutine on this component.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SkateClownEnemy : MonoBehaviour
{
	public  float speed = 10.0f;
	public  float rotationSpeed = 5.0f;
	public  float dontComeCloserRange = 5.0f;
	public  float pickNextWaypointDistance = 2.0f;
	public  float pickNextCoverPointDistance = 5.0f;
	public  Transform target;
	public  float damage = 4;
	public  float attackRange = 10.0f;
	private float lastShot = -10.0f;
	public  Transform EnemyPosition;
	public  Transform EnemyFireBallPosition;
	public float shootAngle = 4.0f;
	public float shootRange = 15.0f;
	public float delayShootTime = 0.35f;
	public bool shoot;
	public bool BehindCover;
    public EnemyShootGrenade Grenade;
	public bool LastCoverZ;
	public Transform LastCoverPoint;
	public bool LaughEnemy;
	public bool PlayerClose;
	public int MinSpeed;
	public int MaxSpeed;
	public bool EnemyDie;
	public bool EnemyFish;
	public GameObject EnemyBehind;
	Transform myTransform;
	Animation myAnimation;
	AudioSource myAudio;
	public int SFX;
	AudioClip AttackSound;
	AudioClip BlowFireSound;
	AudioClip DeathSound;
	AudioClip HornSound;
	AudioClip HurtSound;
	AudioClip ProtectSound;
	AudioClip ProtectCloseSound;
	AudioClip ProtectOpenSound;
	AudioClip SkateSound;
	AudioClip SkateFireSound;
	AudioClip ThrowSound;
	AudioClip WinningSound;
	public AudioClip hitSound;
	public AudioClip LaughSound;
	public AudioClip WalkSound;
	GameManager manager;
	public int Level;
	public bool SurvivalMode;
	public bool Attack;
	public bool AttackPlayer;
	public bool FirstRun;
	public bool RunToSpawn;
	/// <summary>
	/// Umbrella defences left before Patrol switches to charging. Defend subtracts one each time,
	/// so the starting 4 means four cover visits before the first charge; AttackTime later reseeds
	/// it to 2 or 3 and SpawnTime to 1.
	/// </summary>
	public int CoverTimes = 4;
	/// <summary>
	/// Throws left before the elevator run. BeforePatrol and SpawnTime set it to 2, because
	/// Random.Range with int bounds 2 and 3 only returns 2. Shoot requests the run when it drops to
	/// exactly 0.
	/// </summary>
	public int ShotsFired;
	public int Difficulty;
	public camRecoil CameraRecoil;
	public GrenadeStats GrenadeStats;
	public DamageReciverBoss DamageReciver;
	public FlameThrowerParticle Flame;
	public EnemySpawn EnemyRespawner;
	public GameObject PuppetM;
	public UmbrellaClownBoss Umbrella;
	public bool ChargePlayerOn;
	/// <summary>
	/// Keeps ChargePlayer, which runs every frame of a charge, from starting more than one
	/// AttackTime timer. AttackTime clears it when it fires, and OnEnable and StopMove also clear
	/// it.
	/// </summary>
	private bool chargeTimerOn;
	public bool MoveTowardsPlayerOn;
	public bool CoverPointPositionOn;
	/// <summary>
	/// Index window [start, end) into SpawnPoints, chosen from the player's local z; the end is
	/// exclusive because Random.Range with ints never returns its upper bound.
	/// </summary>
	public int SpawnPointStart;
	public int SpawnPointEnd;
    public CentralController ccThrown;
	public bool Cake;
	public bool PlayerCape;
	public bool PlayerCapeCall;
	public bool SkateFirePlay;
	public bool SkatePlay;
    public Transform[] SpawnPoints;
    public int SpawnLength;
    public int SpawnPick;
    public Vector3 SpawnPosition;
    /// <summary>
    /// Layer mask for the OverlapSphere that finds colliders the flame can damage in ChargePlayer
    /// and MoveTowardsPlayer.
    /// </summary>
    public int PlayerlayerMask = 32768;
    /// <summary>
    /// These are dot-product bounds, not angles. A collider is hit only when the dot of the boss's
    /// forward axis and the direction from the collider to the boss lies strictly between -1 and
    /// -0.9. That means it stands within about 26 degrees of straight ahead, and the strict compare
    /// excludes exactly dead ahead.
    /// </summary>
    public float FrontAngle = -1;
    public float SideAngle = -0.9f;
	/// <summary>
	/// Returns the boss to its starting state for reuse. When the component is disabled, as
	/// EnemyAiDie leaves it, setting enabled to true runs OnEnable. Its BeforePatrol waits 0.2
	/// seconds, so the flags cleared after that line are reset before Patrol reads them.
	/// </summary>
	public virtual void  EnemyAiReset ()
	{
		EnemyDie = false;
		speed = MinSpeed;
		enabled = true;
		LastCoverZ = false;
		PlayerClose = false;
		LaughEnemy = false;
		Attack = false;
	}

	/// <summary>
	/// StopMove must run before enabled is set false: disabling a MonoBehaviour does not stop its
	/// coroutines, so Patrol and any running attack would keep moving the boss.
	/// </summary>
	public virtual void  EnemyAiDie ()
	{
		EnemyDie = true;
		// Cancels any pending Invoke of WalkSoundPlay so the skate loop is not restarted after
		// death.
		CancelInvoke("WalkSoundPlay");
		speed = 0;
		StopMove();
		enabled = false;
	}

	/// <summary>
	/// Points the boss at the object tagged Cake for 10 seconds. If DynamitCakeEnd has not cleared
	/// Cake by then, the target goes back to the player and the patrol restarts from BeforePatrol;
	/// otherwise the timer ends without touching the patrol. Because Cake is one shared flag, a
	/// second call within the 10 seconds is ended by the first call's timer.
	/// </summary>
	public virtual IEnumerator  DynamitCake ()
	{
		target = GameObject.FindWithTag("Cake").transform;
		
       	Cake = true;
       
        if(target == null)        
		target = GameObject.FindWithTag("Player").transform;

		yield return new WaitForSeconds(10);
		if(Cake)
		{
			target = GameObject.FindWithTag("Player").transform;
			Cake = false;
			// The running patrol is stopped first, so only the new one moves the boss.
			StopCoroutine("Patrol");
           	StartCoroutine(BeforePatrol());
		}
	}
	/// <summary>
	/// Ends the cake distraction early and restores the player as target; clearing Cake also makes
	/// the pending DynamitCake timer skip its patrol restart.
	/// </summary>
	public virtual void  DynamitCakeEnd ()
	{
		if(Cake)
		{
		target = GameObject.FindWithTag("Player").transform;
		Cake = false;
		}
	}

	/// <summary>
	/// Plays a search animation while the player is hidden. PlayerCapeCall is set here and cleared
	/// only by CapeTimeOut 20 seconds later, so repeat calls inside that window do nothing.
	/// PlayerCape and LaughEnemy stop Patrol from charging or approaching the player; the boss then
	/// stands for 5 seconds before the flags clear and it resumes at MaxSpeed.
	/// </summary>
	public virtual IEnumerator  PlayerInvisible (float InvisibleTime)
	{
	    if(!EnemyDie && !PlayerCapeCall)
	    {
	    StartCoroutine(CapeTimeOut());
		Attack = true;
		LaughEnemy = true;
		PlayerCape = true;
		PlayerCapeCall = true;
        yield return new WaitForSeconds(Random.value);
        myAnimation["Search_Cape"].wrapMode = WrapMode.Loop;
        myAnimation.CrossFade ("Search_Cape", 0.3f);
        yield return new WaitForSeconds(1);
		myAnimation.CrossFade ("Search_Cape", 0.3f);
		speed = 0;
		yield return new WaitForSeconds(5);
		PlayerCape = false;
		Attack = false;
		LaughEnemy = false;
		myAnimation.CrossFade("Skate", 0.3f);
        speed = MaxSpeed;
	    }
	}

	public virtual IEnumerator  CapeTimeOut ()
	{
		yield return new WaitForSeconds(20);
		PlayerCapeCall = false;
	}

	/// <summary>
	/// Stops the boss, faces the target and breathes a fireball. The flame starts 0.5 seconds into
	/// BlowFire, and the fireball is spawned at EnemyFireBallPosition 1 second later through
	/// ccThrown. The last wait, clip length minus 1.5, makes the three waits after the crossfade
	/// add up to the BlowFire clip length. The fireball coroutine runs on ccThrown, so StopMove
	/// does not cancel it.
	/// </summary>
	public virtual IEnumerator  BlowFireBall ()
	{
		Attack = true;
		LaughEnemy = true;
		PlayerCape = true;
		speed = 0;
		yield return new WaitForSeconds(Random.value);
		Vector3 targetPoint = target.position;
		Quaternion targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position, Vector3.up);
        // Slerp clamps its factor to 1, so with Time.deltaTime * 100 any frame longer than 0.01
        // seconds turns fully onto the target in one step (for example 0.016 gives 1.6). The next
        // line keeps only the yaw so the boss never tilts.
        myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 100);
        myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
        
        myAnimation["BlowFire"].wrapMode = WrapMode.Once;
        myAnimation.CrossFade ("BlowFire", 0.3f);
		myAudio.clip = BlowFireSound;
		myAudio.loop = false;
		myAudio.Play();
		yield return new WaitForSeconds(0.5f);
        Flame.StartFlame();
        
        yield return new WaitForSeconds(1f);
		targetPoint = target.position;
		targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position, Vector3.up);
        myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 100);
        myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
      
		Coroutine FireBall = ccThrown.StartCoroutine(ccThrown.SpawnPrefab(EnemyFireBallPosition.position, transform.rotation));

        Flame.EndFlame();
        yield return new WaitForSeconds(myAnimation["BlowFire"].length - 1.5f);
		Attack = false;
		LaughEnemy = false;
		PlayerCape = false;
		myAnimation.CrossFade("Skate", 0.3f);

        Flame.EndFlame();
        speed = MaxSpeed;
	}

	/// <summary>
	/// Caches the transform, legacy Animation and AudioSource, picks speed and damage from the
	/// saved difficulty, and loads the sound clips from Resources. A GameManager must exist in the
	/// scene, since manager is read without a null check.
	/// </summary>
	public virtual void  Awake ()
	{ 
        
        
        
        // Fills target only when none was assigned in the Inspector and an object tagged Player
        // exists.
        if (target == null && GameObject.FindWithTag("Player") )
        target = GameObject.FindWithTag("Player").transform;
        
		myTransform = transform;
        myAnimation = animation;
		myAudio = audio;
		SFX = PlayerPrefs.GetInt("SFXOn");
		manager = (GameManager)FindObjectOfType(typeof(GameManager)) ;
		
		if(!manager.SurvivalMode)
		{
		Difficulty = PlayerPrefs.GetInt("Difficult");
		Level = PlayerPrefs.GetInt("GameLevel");
            // Difficulty -1, 0 and 1 give MinSpeed/MaxSpeed/damage of 18/25/2, 22/30/4 and
            // 28/35/6. Any other saved value keeps the Inspector values, and survival mode skips
            // this table.
            if(Difficulty == -1){MinSpeed = 18;MaxSpeed = 25;damage = 2;}
            if(Difficulty == 0){MinSpeed = 22;MaxSpeed = 30;damage = 4;}
            if(Difficulty == 1){MinSpeed = 28;MaxSpeed = 35;damage = 6;}
            
		}
	            else if( manager.SurvivalMode) SurvivalMode = true;		
		
		AttackSound = (AudioClip)Resources.Load("sound/SoundsClown/clown_attack",typeof(AudioClip));	
		BlowFireSound = (AudioClip)Resources.Load("sound/SoundsClown/clown_blowFire",typeof(AudioClip));
		HornSound = (AudioClip)Resources.Load("sound/SoundsClown/clown_horn",typeof(AudioClip));
		HurtSound = (AudioClip)Resources.Load("sound/SoundsClown/clown_hurt",typeof(AudioClip));
		ProtectSound = (AudioClip)Resources.Load("sound/SoundsClown/clown_protect",typeof(AudioClip));	
		ProtectCloseSound = (AudioClip)Resources.Load("sound/SoundsClown/clown_protectClose",typeof(AudioClip));
		ProtectOpenSound = (AudioClip)Resources.Load("sound/SoundsClown/clown_protectOpen",typeof(AudioClip));
		SkateSound = (AudioClip)Resources.Load("sound/SoundsClown/clown_skate",typeof(AudioClip));	
		SkateFireSound = (AudioClip)Resources.Load("sound/SoundsClown/clown_skateFire",typeof(AudioClip));
		ThrowSound = (AudioClip)Resources.Load("sound/SoundsClown/clown_throw",typeof(AudioClip));	
		WinningSound = (AudioClip)Resources.Load("sound/SoundsClown/clown_winning",typeof(AudioClip));
		
	}

	public virtual void  HarderEnemys ()
	{
		
	}

	/// <summary>
	/// Restarts the cycle each time the component is enabled, including after EnemyAiReset.
	/// chargeTimerOn is cleared because an earlier AttackTime may have been stopped before it could
	/// clear it.
	/// </summary>
	public virtual void  OnEnable ()
	{
		myAnimation.Play("Skate");	
		chargeTimerOn = false;
		StartCoroutine(BeforePatrol());
	}

	/// <summary>
	/// Restarts the skate loop only when the boss is not attacking, dead or behind cover; a call
	/// during a throw or defence leaves the current clip playing.
	/// </summary>
	public virtual void  WalkSoundPlay ()
	{
		if(!Attack && !EnemyDie && !BehindCover)
		{
		myAudio.clip = SkateSound;
		myAudio.loop = true;
        myAudio.Play();
		}
	}

	/// <summary>
	/// Latched by SkateFirePlay so ChargePlayer and MoveTowardsPlayer, which call it every frame,
	/// start the looping clip once instead of restarting it each frame. Patrol, Shoot and the other
	/// routines clear the latch to allow the next play.
	/// </summary>
	public virtual void  SkateFireSoundPlay ()
	{
	    if(!SkateFirePlay)
	    {
        SkateFirePlay = true;
		myAudio.clip = SkateFireSound;
		myAudio.loop = true;
        myAudio.Play();
	    }
	}

    /// <summary>
    /// Same latch for the plain skate loop, used while skating into and out of the elevators.
    /// </summary>
    public virtual void  SkateSoundPlay ()
	{
	if(!SkatePlay)
	{
		SkatePlay = true;
		myAudio.clip = SkateSound;
		myAudio.loop = true;
        myAudio.Play();
	}
	}

	/// <summary>
	/// Waits 0.2 seconds, resets the throw count to 2 and snaps the local height to -0.5 before
	/// Patrol starts.
	/// </summary>
	public virtual IEnumerator  BeforePatrol ()
	{
		yield return new WaitForSeconds(0.2f);
		ShotsFired = Random.Range(2,3);
		Vector3 localPosition = myTransform.localPosition;
		localPosition.y = -0.5f;
		myTransform.localPosition = localPosition;
		// Started by name, so the cake timeout can stop it with StopCoroutine("Patrol").
		StartCoroutine("Patrol");
	}

	/// <summary>
	/// Main loop, one pass per frame, with its checks in a fixed order. Arriving at cover runs the
	/// full cover routine, then closeness to the player is latched and a pending elevator run is
	/// handled. Next, an exhausted CoverTimes switches on the charge, and finally the boss either
	/// approaches the player or steps toward cover. The loop is entered only if the boss is alive
	/// when Patrol starts, and it ends when StopMove stops all coroutines.
	/// </summary>
	public virtual IEnumerator  Patrol ()
	{   
	    
		myAnimation.CrossFade("Skate", 0.3f);	
		// The first cover point comes from AutoCoverPoint.FindClosestCover; after that only
		// PickNextCoverPoint changes it.
		AutoCoverPoint curCoverPoint = AutoCoverPoint.FindClosestCover(transform.position);
		
		if(!EnemyDie)
		while (true)
		{	
		
			Vector3 CoverPointPosition = curCoverPoint.transform.position;

			// Squared distances avoid a square root: with pickNextCoverPointDistance 5 the boss
			// counts as at cover within 25 squared units. AttackPlayer skips the cover routine
			// during a charge.
			if(( CoverPointPosition - myTransform.position).sqrMagnitude  < pickNextCoverPointDistance * pickNextCoverPointDistance && !AttackPlayer)
			{
				
				// Each yield waits for that routine to finish, so the throw, the fireball (taken
				// half the time) and the umbrella defence run one after another.
				yield return StartCoroutine("Shoot");
				if(Random.value > 0.5f)
				yield return StartCoroutine("BlowFireBall");
				yield return StartCoroutine("Defend");
				yield return StartCoroutine("SpawnFromPoints");
				
			        

					// PickNextCoverPoint can return the same point when it has no other connected
					// point; the boss is then still in range and repeats the routine on the next
					// pass.
					curCoverPoint		= PickNextCoverPoint(curCoverPoint);
					
					ChargePlayerOn = false;
					MoveTowardsPlayerOn = false;
					CoverPointPositionOn = false;
				
			}
			
			// PlayerClose is only set here; MoveTowardsPlayer clears it, on a coin flip, once the
			// player is beyond attackRange.
			if((myTransform.position - target.position).sqrMagnitude < attackRange * attackRange)
			PlayerClose = true;
			
			
			// The elevator run is requested by Shoot when ShotsFired reaches 0 and by AttackTime
			// after a charge; it waits while a charge or an attack animation is running.
			if(RunToSpawn && !AttackPlayer  && !Attack)
			yield return StartCoroutine("MoveToSpawn");	
			
	
			// Once Defend has used up CoverTimes this sets AttackPlayer again on every pass, so a
			// charge lasts until AttackTime reseeds CoverTimes.
			if(CoverTimes <= 0)
			{
			AttackPlayer = true;
			}
			
			if(AttackPlayer && !LaughEnemy && !PlayerCape)
			{
				ChargePlayerOn = true;
				MoveTowardsPlayerOn = false;
				CoverPointPositionOn = false;
			yield return StartCoroutine("ChargePlayer");	
			}
			
			
			// The player is approached when close and no other mode holds the boss. Otherwise, if
			// the boss is free and LastCoverZ is not set, the else branch steps it toward the
			// cover point.
			if(PlayerClose
			&& !LaughEnemy
			&& !AttackPlayer
			&& !RunToSpawn && !PlayerCape)
			{	
				ChargePlayerOn = false;
				MoveTowardsPlayerOn = true;
				CoverPointPositionOn = false;
				SkatePlay = false;
				yield return StartCoroutine("MoveTowardsPlayer");	
					
			}
			
			

			else if(!LastCoverZ
			     && !PlayerClose
			     && !LaughEnemy
			     && !AttackPlayer
			     && !Attack 
			     && !RunToSpawn)
			{
			// MoveTowards advances one frame toward the cover point. SkateFirePlay is cleared so
			// the flame loop can start again on the next approach.
			MoveTowards (CoverPointPosition);
			ChargePlayerOn = false;
			MoveTowardsPlayerOn = false;
			CoverPointPositionOn = true;
			SkateFirePlay = false;
			}			
					


			yield return null;
		}
	}
	
	/// <summary>
	/// Random.Range with int bounds 1 and 2 always returns 1, so BehindCover clears one second
	/// after a throw; while it is set, WalkSoundPlay stays silent.
	/// </summary>
	public virtual IEnumerator  BehindCoverTimer ()
	{
	yield return new WaitForSeconds(Random.Range(1,2));		
	BehindCover = false;
	}

	/// <summary>
	/// Scores each connected point by the dot of the unit direction to it with the boss's forward
	/// axis, scaled by a random length from -10 to 9, and keeps the highest score. A positive roll
	/// favours points ahead and a negative roll points behind. A roll of 0 scores every point 0, so
	/// the first connected point other than the current one wins; -10 is the lowest score possible.
	/// </summary>
	public virtual AutoCoverPoint PickNextCoverPoint (AutoCoverPoint currentCoverPoint)
	{
		Vector3 dirToPlayer = myTransform.TransformDirection(new Vector3(0, 0, Random.Range(-10,10)));
		
		AutoCoverPoint newCoverPoint = currentCoverPoint;
		float smallestAngle = -10;
		
		foreach (AutoCoverPoint t in currentCoverPoint.connected)
		{
			Vector3 dir = Vector3.Normalize(t.transform.position - myTransform.position);	
			float angle = Vector3.Dot(dir, dirToPlayer);
			if( angle > smallestAngle && t != currentCoverPoint)
			{
				smallestAngle = angle;
				newCoverPoint = t;
			}
		}
		
		return newCoverPoint;
	}

    /// <summary>
    /// Chooses an entry elevator from bands of the player's local z. Below 95 it picks index 0–4,
    /// from 95 to 130 it picks 1–7, from 130 to 175 it picks 2–11, from 175 to 225 it picks 5–11,
    /// and from 225 up it picks 7–11. For example, a player at z 140 gives Random.Range(2, 12).
    /// SpawnPoints needs at least 12 entries for the upper bands.
    /// </summary>
    public virtual void SpawnFromPoints ()
	{       
	
	if(target.transform.localPosition.z < 95)
       {SpawnPointStart = 0;SpawnPointEnd = 5;}
	if(target.transform.localPosition.z >= 95 && target.transform.localPosition.z < 130)
       {SpawnPointStart = 1;SpawnPointEnd = 8;}
	if(target.transform.localPosition.z >= 130 && target.transform.localPosition.z < 175)
       {SpawnPointStart = 2;SpawnPointEnd = 12;}
	if(target.transform.localPosition.z >= 175 && target.transform.localPosition.z < 225)
       {SpawnPointStart = 5;SpawnPointEnd = 12;}
	if(target.transform.localPosition.z >= 225)
       {SpawnPointStart = 7;SpawnPointEnd = 12;}
       
	SpawnLength = SpawnPoints.Length;
    SpawnPick = Random.Range(SpawnPointStart,SpawnPointEnd);
	SpawnPosition = SpawnPoints[SpawnPick].transform.position;


	}
	/// <summary>
	/// Same banding for the exit elevator, with ranges 0–2, 2–3, 3–9, 9–11 and 10–11. SpawnOut
	/// calls it after entering, replacing SpawnPick and SpawnPosition, so the boss leaves from the
	/// newly picked point; that point can match the entry one where the bands overlap.
	/// </summary>
	public virtual void  SpawnFromPointsExit ()
	{
	if(target.transform.localPosition.z < 95)
       {SpawnPointStart = 0;SpawnPointEnd = 3;}
	if(target.transform.localPosition.z >= 95 && target.transform.localPosition.z < 130)
       {SpawnPointStart = 2;SpawnPointEnd = 4;}
	if(target.transform.localPosition.z >= 130 && target.transform.localPosition.z < 175)
       {SpawnPointStart = 3;SpawnPointEnd = 10;}
	if(target.transform.localPosition.z >= 175 && target.transform.localPosition.z < 225)
       {SpawnPointStart = 9;SpawnPointEnd = 12;}
	if(target.transform.localPosition.z >= 225)
       {SpawnPointStart = 10;SpawnPointEnd = 12;}
       
	SpawnLength = SpawnPoints.Length;
    SpawnPick = Random.Range(SpawnPointStart,SpawnPointEnd);
	SpawnPosition = SpawnPoints[SpawnPick].transform.position;


	}
	/// <summary>
	/// One frame of the run to the entry elevator at speed 40, aimed at a point 10 units ahead of
	/// the chosen spawn point along its forward axis. Patrol calls it every frame while RunToSpawn
	/// is set; within 2 units (squared distance under 4) it hands over to SpawnOut and waits for
	/// it.
	/// </summary>
	public virtual IEnumerator  MoveToSpawn ()
	{
        speed = 40;
        myAnimation.CrossFade("Skate", 0.3f);
        SkateSoundPlay();
		Vector3 targetPoint = SpawnPosition + SpawnPoints[SpawnPick].transform.TransformDirection(new Vector3(0, 0, 10));
		Quaternion targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position, Vector3.up);
		
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 10);
		myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
		myTransform.Translate(Vector3.forward * 40 * Time.deltaTime);
		
		float distance = (myTransform.position - targetPoint).sqrMagnitude;
		if(distance < 4)
		{
		yield return  StartCoroutine("SpawnOut");
		speed = 5;
		
		}
      
        }
        
     /// <summary>
     /// Elevator sequence. It opens the entry elevator, skates in for 2 seconds, makes the puppet's
     /// colour transparent and picks the exit point. A second later it opens that elevator, then
     /// teleports there, restores opacity, sounds the horn and skates out for 2 seconds along the
     /// exit point's forward axis. SpawnTime then clears RunToSpawn so Patrol stops requesting the
     /// run.
     /// </summary>
     public virtual IEnumerator  SpawnOut ()
    {
		myAnimation.CrossFade("Skate", 0.3f);	
		SpawnPoints[SpawnPick].transform.GetChild(0).gameObject.active = true;
		EnemyRespawner.ElevatorOpen();
        myTransform.LookAt(SpawnPosition);
        
		float TimeStart = Time.time;
		float TimeFromZero = Time.time - TimeStart;
		// A 0.001 second wait resumes on the next frame, so this loop moves the boss about once
		// per frame for 2 seconds of game time.
		while(TimeFromZero < 2)
		{
		TimeFromZero = Time.time-TimeStart;
		myTransform.Translate(Vector3.forward * MinSpeed * Time.deltaTime);
		yield return new WaitForSeconds(0.001f);
		}
		
		PuppetM.renderer.material.color = new Color(0.6f,0.6f,0.6f,0);
		
        speed = 0;
        SpawnFromPointsExit();
        
		yield return new WaitForSeconds(1);
		
		SpawnPoints[SpawnPick].transform.GetChild(0).gameObject.active = true;
		EnemyRespawner.ElevatorOpen();
		yield return new WaitForSeconds(0.5f);
		
		myTransform.position = SpawnPosition;
		PuppetM.renderer.material.color = new Color(0.6f,0.6f,0.6f,1);
        speed = MinSpeed;
		myAnimation.CrossFade("Skate", 0.3f);
		myAudio.clip = HornSound;
		myAudio.loop = false;
		myAudio.Play();
        myTransform.LookAt(SpawnPosition + SpawnPoints[SpawnPick].transform.TransformDirection(new Vector3(0, 0, 10)));
		TimeStart = Time.time;
		TimeFromZero = Time.time - TimeStart;
		while(TimeFromZero < 2)
		{
		TimeFromZero = Time.time-TimeStart;
		myTransform.Translate(Vector3.forward * MinSpeed * Time.deltaTime);
		yield return new WaitForSeconds(0.001f);
		}

				SpawnTime();
				RunToSpawn = false;
				ShotsFired = Random.Range(2,3);
				SkatePlay = false;
				SkateFirePlay = false;
				SkateSoundPlay();



	}
/// <summary>
/// Resets the cycle after an elevator exit. CoverTimes becomes 1, since Random.Range(1, 2) returns
/// only 1, so a single defence at the next cover precedes the next charge.
/// </summary>
public virtual void SpawnTime()
{
				RunToSpawn = false;
				ShotsFired = Random.Range(2,3);
				AttackPlayer = false; 
				DamageReciver.Shield = false;
				CoverTimes = Random.Range(1,2);
        Flame.EndFlame();
}
	/// <summary>
	/// Ends a charge after 5 seconds and queues a run to an elevator. Each fight frame starts
	/// another one of these timers, while a charge starts only one.
	/// </summary>
	public virtual IEnumerator  AttackTime ()
	{
        SkatePlay = false;
		yield return new WaitForSeconds(5);
		AttackPlayer = false;
		DamageReciver.Shield = false;
		CoverTimes = Random.Range(2,4);
		SkateFirePlay = false;
		RunToSpawn = true;
        Flame.EndFlame();
		chargeTimerOn = false;

	}
	/// <summary>
	/// One frame of the charge: it aims at the player plus an integer offset of -2 to 1 on x and z,
	/// turns and moves at MaxSpeed with the flame on, and shakes the camera lightly. Within 8 units
	/// (squared 64) it damages colliders in the front cone, shakes harder and clears AttackPlayer,
	/// which Patrol sets again while CoverTimes is still 0 or less.
	/// </summary>
	public virtual void  ChargePlayer ()
	{
        if(!chargeTimerOn)
        {
        chargeTimerOn = true;
        StartCoroutine(AttackTime());
        }
        speed = MaxSpeed;
		myAnimation.CrossFade("SkateFire", 0.3f);
		SkateFireSoundPlay();
        Flame.StartFlame();
		Vector3 targetPoint = target.position + new Vector3(Random.Range(-2,2), 0, Random.Range(-2,2));
		Quaternion targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position, Vector3.up);
		
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 10);
		myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
		myTransform.Translate(Vector3.forward * MaxSpeed * Time.deltaTime);
        
		CameraRecoil.StartCoroutine(CameraRecoil.CamFireRecoil(0.5f));
		
		float distance = (myTransform.position - target.position).sqrMagnitude;
		if(distance < 64)
		{
         
        // Radius 10 around EnemyPosition, filtered by PlayerlayerMask. Each collider found is
        // tested separately, so several colliders on the player can each pass on 1 damage.
        Collider[] collidersPlayer = Physics.OverlapSphere(EnemyPosition.transform.position, 10, PlayerlayerMask);
        for(int i=0; i<collidersPlayer.Length; ++i)
        {
            Vector3 heading  = (myTransform.position - collidersPlayer[i].collider.transform.position).normalized;
            Vector3 sightView = myTransform.TransformDirection(Vector3.forward);
            float dot = Vector3.Dot(sightView, heading);

            if (dot < SideAngle && dot > FrontAngle)
            {
                collidersPlayer[i].collider.SendMessageUpwards("ApplyDamageToPlayer", 1, SendMessageOptions.DontRequireReceiver);
            }
        }
        CameraRecoil.StartCoroutine(CameraRecoil.CamFireRecoil(4));
        AttackPlayer = false;
		FirstRun = false;	
		DamageReciver.Shield = false;
		}
		
	}

	/// <summary>
	/// Sets grenade launch speed and height from the distance to the target. At 25 units, for
	/// example, speed is 25 minus 5 to 9 and height is 3 to 5; below 18 the speed is floored at 0.
	/// A distance of exactly 18 or exactly 30 matches no branch and leaves the previous values.
	/// </summary>
	public virtual void  ShootDis ()
	{
	var distance = Vector3.Distance(myTransform.position, target.position);
	if(18 < distance && distance < 30){GrenadeStats.initialSpeed = distance - Random.Range(5, 10);GrenadeStats.Hight = Random.Range(3, 6);}
	else if(distance < 18){GrenadeStats.initialSpeed = Mathf.Max(distance - Random.Range(2, 5), 0);GrenadeStats.Hight = Random.Range(5, 8);}
	else if(30 < distance && distance < 60){GrenadeStats.initialSpeed = distance - Random.Range(10, 15);GrenadeStats.Hight = Random.Range(5, 8);}
	else if(distance >= 60){GrenadeStats.initialSpeed = distance - Random.Range(15, 20);GrenadeStats.Hight = Random.Range(6, 9);}
	}

    
	/// <summary>
	/// Stands still and throws twice. EnemyFire is broadcast to this object and its children 0.8
	/// seconds into Throw, and again after a further clip length minus 2.2 seconds, with the boss
	/// re-aimed and ShootDis re-run before the second throw. Each call counts as one shot, and the
	/// elevator run is requested when ShotsFired reaches exactly 0.
	/// </summary>
	public virtual IEnumerator  Shoot ()
	{
        SkatePlay = false;
		SkateFirePlay = false;
        speed = 0;
        Flame.EndFlame();
        if(ShotsFired < 0)             
		ShotsFired = Random.Range(2,3); 
        DamageReciver.Shield = false;
		BehindCover = true;
		ShootDis();
		shoot = true;
		Vector3 targetPoint = target.position;
		Quaternion targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position, Vector3.up);
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 100);
      
        myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
        myAnimation.CrossFade("Throw", 0.3f);
		myAudio.clip = ThrowSound;
		myAudio.loop = false;
		myAudio.Play();
		yield return new WaitForSeconds(0.8f);
		BroadcastMessage ("EnemyFire", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(myAnimation["Throw"].length - 2.2f);
		targetPoint = target.position;
		targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position, Vector3.up);
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 100);
        myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
		ShootDis();
      	BroadcastMessage ("EnemyFire", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(0.2f);
		
		myAnimation.CrossFade("Skate", 0.3f);
		speed = MinSpeed;
		StartCoroutine(BehindCoverTimer());
		shoot = false;
		ShotsFired -= 1;
		if(ShotsFired == 0)
		RunToSpawn = true;
	}

	

	/// <summary>
	/// Turns toward a point on the horizontal plane at rotationSpeed. Offsets under 0.1 units are
	/// skipped, since LookRotation of a near-zero vector has no defined direction.
	/// </summary>
	public virtual void  RotateTowards (Vector3 position)
	{
		Vector3 lookPos = position - myTransform.position;
		lookPos.y = 0;	
		if(lookPos.magnitude >= 0.1f)
		{
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(lookPos), rotationSpeed * Time.deltaTime);
        myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
		}
	}

	/// <summary>
	/// One frame of skating at MinSpeed toward a point jittered by 0 to 2 units on x and z each
	/// call, so the path wobbles. The offset is flattened so the boss never pitches, and the shield
	/// is dropped.
	/// </summary>
	public virtual void  MoveTowards (Vector3 position)
	{	
		speed = MinSpeed;
		DamageReciver.Shield = false;
		Vector3 lookPos = position  + new Vector3(Random.Range(0,3), 0, Random.Range(0,3)) - myTransform.position;
		lookPos.y = 0;	
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(lookPos), rotationSpeed * Time.deltaTime);
        myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
		myTransform.Translate(Vector3.forward * speed * Time.deltaTime);
	}

	/// <summary>
	/// One frame of the close approach with the flame on, using the same front-cone damage as
	/// ChargePlayer within 8 units. Distance is measured once, after moving. Under 6 units (squared
	/// 36) it runs fight and waits for it; beyond attackRange it gives up on a coin flip by
	/// clearing PlayerClose, which returns Patrol to cover movement.
	/// </summary>
	public virtual IEnumerator  MoveTowardsPlayer ()
	{
		speed = MaxSpeed;
		RunToSpawn = false;
		myAnimation.CrossFade("SkateFire", 0.3f);
		Flame.StartFlame();
		SkateFireSoundPlay();
		Vector3 targetPoint = target.position;
		Quaternion targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position, Vector3.up);
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 10);
        myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
		
		myTransform.Translate(Vector3.forward * MaxSpeed * Time.deltaTime);
		
		float distance = (myTransform.position - target.position).sqrMagnitude;
		if(distance < 64)
		{
		Collider[] collidersPlayer = Physics.OverlapSphere(EnemyPosition.transform.position, 10, PlayerlayerMask);
        for(int i=0; i<collidersPlayer.Length; ++i)
        {
            Vector3 heading  = (myTransform.position - collidersPlayer[i].collider.transform.position).normalized;
            Vector3 sightView = myTransform.TransformDirection(Vector3.forward);
            float dot = Vector3.Dot(sightView, heading);

            if (dot < SideAngle && dot > FrontAngle)
            {
                collidersPlayer[i].collider.SendMessageUpwards("ApplyDamageToPlayer", 1, SendMessageOptions.DontRequireReceiver);
            }
        }
        }
		
		if(distance < 36)
		yield return StartCoroutine("fight");
	
		if(distance > attackRange * attackRange  && Random.value > 0.5f)
		{
		DamageReciver.Shield = false;
		PlayerClose = false;
		yield break;	
		}
		
	}

	/// <summary>
	/// Melee attack: it warns when striking from behind, plays one of two attack animations, and
	/// after the wind-up deals 2 damage within 7 units. It then knocks the boss back by one step of
	/// 50 times deltaTime (about 0.8 units at 60 frames per second) and holds Attack for another
	/// second, which keeps Patrol from steering toward cover.
	/// </summary>
	public virtual  IEnumerator  fight ()
	{
        SkatePlay = false;
		SkateFirePlay = false;
		RunToSpawn = false;
		Attack = true;
		DamageReciver.Shield = false;
		StartCoroutine(AttackTime());
		
		var distance = Vector3.Distance(myTransform.position, target.position);
		// The angle is about 0 when boss and player face each other and near 180 when the boss
		// faces the player's back, so a value between 90 and 180 (exclusive) means the boss comes
		// from behind.
		Vector3 Enemyforward = myTransform.TransformDirection(Vector3.forward);
		Vector3 Playerforward = target.transform.TransformDirection(new Vector3(0, 0, -1));
		var angle = Vector3.Angle(Enemyforward, Playerforward);  
		if(angle > 90 && angle < 180) 
		StartCoroutine(EnemyBehindWarning());
        
        Flame.EndFlame();
        
        if(Random.value > 0.5f)
		myAnimation.CrossFade ("attack01", 0.3f);
		else
		myAnimation.CrossFade ("attack02", 0.3f);

		myAudio.clip = AttackSound;
		myAudio.loop = true;
		myAudio.Play();
		yield return new WaitForSeconds(0.5f);
		
		// Measured again after the 0.5 second wind-up, so a player who moved away is not hit.
		distance = Vector3.Distance(myTransform.position, target.position);
		if(distance < 7)
		{
			target.SendMessageUpwards("ApplyDamageToPlayer", 2, SendMessageOptions.DontRequireReceiver);
			CameraRecoil.StartCoroutine(CameraRecoil.CamFireRecoil(1));
		}
		// Time.deltaTime simulates time between frames
		
		myTransform.Translate(new Vector3(0, 0, -1) * 50 * Time.deltaTime);
		
		yield return new WaitForSeconds(1);
		
		Attack = false;
		
	}

	/// <summary>
	/// Shows the behind marker for one second; during the cake distraction it is not shown, but it
	/// is still hidden at the end.
	/// </summary>
	public virtual IEnumerator  EnemyBehindWarning ()
	{
        if(!Cake)
        EnemyBehind.renderer.enabled = true;
		yield return new WaitForSeconds(1);
		EnemyBehind.renderer.enabled = false;
	}

	/// <summary>
	/// StopAllCoroutines ends Patrol and every routine started on this component, but not those
	/// started through CameraRecoil, Umbrella or ccThrown. chargeTimerOn is cleared because the
	/// AttackTime that would clear it is among those stopped.
	/// </summary>
	public virtual void  StopMove ()
	{
       myTransform.Translate(Vector3.zero);
    StopAllCoroutines();
    chargeTimerOn = false;
	}

	/// <summary>
	/// Umbrella defence with the shield up. The open animation plays and the umbrella opens one
	/// second before it ends, then the boss holds Protect for 2 or 3 seconds (integer
	/// Random.Range). It closes at double animation speed and hides the umbrella. Each completed
	/// defence takes one from CoverTimes, which is how Patrol counts down to a charge.
	/// </summary>
	public virtual IEnumerator  Defend ()
	{
        SkatePlay = false;
		SkateFirePlay = false;
        Flame.EndFlame();
		DamageReciver.Shield = true;
		Attack = true;
		speed = 0;
		myAnimation.CrossFade("Protect_Open");
		myAudio.clip = ProtectOpenSound;
		myAudio.loop = false;
		myAudio.Play();
		yield return new WaitForSeconds(myAnimation["Protect_Open"].length - 1);
		Umbrella.OpenUmbrella();
		yield return new WaitForSeconds(1);
		Vector3 targetPoint = target.position;
		Quaternion targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position, Vector3.up);
        myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 100);
		myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
		myAnimation.CrossFade("Protect");
		myAudio.clip = ProtectSound;
		myAudio.loop = false;
		myAudio.Play();
		yield return new WaitForSeconds(Random.Range(2,4));
		targetPoint = target.position;
		targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position, Vector3.up);
        myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 100);
		myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
		myAnimation["Protect_Close"].speed = 2;
		myAnimation.CrossFade("Protect_Close");
		myAudio.clip = ProtectCloseSound;
		myAudio.loop = false;
		myAudio.Play();
		Umbrella.StartCoroutine(Umbrella.CloseUmbrella());
		yield return new WaitForSeconds(myAnimation["Protect_Close"].length - 1);
		Umbrella.HideUmbrella();
		DamageReciver.Shield = false;
		myAnimation.CrossFade("Skate", 0.3f);
		speed = MinSpeed;
		Attack = false;
		CoverTimes -=1;
	}

	/// <summary>
	/// Taunt with the winning sound looping. The boss stands for 5 seconds with LaughEnemy set,
	/// which blocks Patrol's player branches, then resumes at MaxSpeed.
	/// </summary>
	public virtual IEnumerator  Laugh ()
	{     SkatePlay = false;
		SkateFirePlay = false;
		LaughEnemy = true;
		yield return new WaitForSeconds(Random.value);
		myAnimation.CrossFade("attack02", 0.3f);
		myAudio.clip = WinningSound;
		myAudio.loop = true;
		myAudio.Play();
		Vector3 targetPoint = target.position;
		Quaternion targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position, Vector3.up);
        myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 100);
        myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
		speed = 0;
		LaughEnemy = true;
		yield return new WaitForSeconds(5);
		LaughEnemy = false;
		Attack = false;
		myAnimation.CrossFade("Skate", 0.3f);
        speed = MaxSpeed;
	}

	/// <summary>
	/// Victory pose: it stops, plays the winning animation with its sound looping, then stays in
	/// this coroutine for 50 more seconds, leaving speed at 0 and LaughEnemy set.
	/// </summary>
	public virtual IEnumerator  WinJoy ()
	{
		speed = 0;
		SkatePlay = false;
		SkateFirePlay = false;
		yield return new WaitForSeconds(Random.value);
		LaughEnemy = true;
		myAnimation.CrossFade("winning", 0.3f);
		myAudio.clip = WinningSound;
		myAudio.loop = true;
		myAudio.Play();
		Vector3 targetPoint = target.position;
		Quaternion targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position, Vector3.up);
        myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 100);
        myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
		speed = 0;
		yield return new WaitForSeconds(myAnimation["winning"].length);
		yield return new WaitForSeconds(50);
	}
}
