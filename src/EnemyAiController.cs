/*
 * Drives an enemy that runs along a chain of cover points toward the player, ducks at each cover,
 * then charges and attacks. Awake caches components and finds the player, and OnEnable waits
 * briefly before starting Patrol, an endless loop that each pass either ducks at the current
 * cover, charges the player or walks toward the cover point. SeekDistance runs every half second
 * and sets the shared flags LastCoverZ, PlayerClose and FightDistance, which Patrol and fight
 * read. Attack gates the step and song sounds, and LaughEnemy halts all Patrol movement;
 * EnemyAiDie stops everything and EnemyAiReset restores the flags.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyAiController: MonoBehaviour
{
public float speed = 10.0f;
	public float rotationSpeed = 5.0f;
	public float dontComeCloserRange = 5.0f;
	public float pickNextWaypointDistance = 2.0f;
	public float pickNextCoverPointDistance = 5.0f;

	public Transform target;
	public float damage = 4.0f;
	public float attackRange = 10.0f;
	
	 float lastShot = -10.0f;
	
	 public int CoverTimes = 4;
	
	 public Transform EnemyPosition;
	 public  bool LastCoverZ = false;
	 public  Transform  LastCoverPoint;
	 public  Transform  LastCoverPoint02;
	 public  bool  LaughEnemy = false;
	 public  bool  PlayerClose = false;
	
	 public  int MinSpeed;
	 public  int MaxSpeed;
	
	 public bool EnemyDie = false;
	 public  GameObject EnemyBehind;
	
	 public bool Attack = false;
	
	 Transform myTransform;
	 Animation myAnimation;
	 AudioSource myAudio;
	 public  int SFX;
	 public  AudioClip hitSound;
	 public  AudioClip LaughSound;
	 public  AudioClip SongSound;
	 public  AudioClip StepsSound;
	
	 private  GameManager manager ;
	 public bool FightDistance;

	 /// <summary>
	 /// Setting enabled back to true after EnemyAiDie disabled the component runs OnEnable again,
	 /// which restarts the patrol from the nearest cover point.
	 /// </summary>
	 public void EnemyAiReset (){
	
	EnemyDie = false ;
	speed = MinSpeed;
	enabled = true;
	LastCoverZ = false;
	PlayerClose = false;
	LaughEnemy = false;
	// Cleared so that Patrol starts the step and song invokes again after StopMove cancelled them.
	Attack = false;
	
   
   
  }


	 /// <summary>
	 /// StopMove cancels every coroutine and invoke, including Patrol and the repeating
	 /// SeekDistance, before the component is disabled.
	 /// </summary>
	 public 	void EnemyAiDie (){
	
	EnemyDie = true ;
	speed = 0 ;
	StopMove();
	enabled = false;
   
   
  }

	
	 public 	void Awake (){
		// Cache component lookup at startup instead of doing this every frame
		if (target == null  &&  GameObject.FindWithTag("Player"))
			target = GameObject.FindWithTag("Player").transform;
			
		myTransform = transform;
		myAnimation = animation;
		myAudio = audio;
		
		// Only the value -1 silences this enemy's clips; a missing key makes GetInt return 0,
		// which leaves sound on.
		SFX = PlayerPrefs.GetInt("SFXOn");
		
		manager = (GameManager)GameManager.FindObjectOfType(typeof(GameManager));
	}

	 public 	void OnEnable (){
		myAnimation.Play("run1");
		
		
		StartCoroutine_Auto(BeforePatrol());
	}

	 /// <summary>
	 /// Patrol starts 0.2 seconds after enabling rather than inside OnEnable itself.
	 /// </summary>
	 public 	IEnumerator BeforePatrol (){
		yield return new WaitForSeconds (0.2f );
	
		StartCoroutine_Auto(Patrol());
	}

	

     /// <summary>
     /// Repeated every 12 seconds with a 30% chance each time, so a song plays about once every 40
     /// seconds on average.
     /// </summary>
     public    void SongSoundPlay (){
		
		if(SFX != -1 &&  Attack == false){
		if (Random.value < 0.3f ){
		AudioSource.PlayClipAtPoint(SongSound, myTransform.position, 0.4f);
		}
		}
	
	
} public void StepsSoundsPlay (){
		
		if(SFX != -1 &&  Attack == false){
		AudioSource.PlayClipAtPoint(StepsSound, myTransform.position, 0.3f);
		}
		
	
}
	

	 /// <summary>
	 /// LastCoverZ and PlayerClose are only ever set true here, so they stay latched until
	 /// EnemyAiReset; FightDistance is recomputed on every call. With attackRange 10 and
	 /// dontComeCloserRange 5, a player 7 units away sets PlayerClose but leaves FightDistance
	 /// false.
	 /// </summary>
	 public  void SeekDistance (){
	
	if (Vector3.Distance(LastCoverPoint.transform.position, myTransform.position) < 3 || Vector3.Distance(LastCoverPoint02.transform.position, myTransform.position) < 3){
	
		LastCoverZ = true ;
	
	
	
	}  if (myTransform.position.z < 45){
	
		LastCoverZ = true;
	
	
	}
	
if (Vector3.Distance( target.position,    myTransform.position ) < attackRange){
		
		PlayerClose = true;
		}
		

if (Vector3.Distance( target.position,    myTransform.position ) < dontComeCloserRange){
		
	
		FightDistance = true;
		}else{
		
		FightDistance = false;
		
		}

}

	

	 public 	IEnumerator Patrol (){
		myAnimation.CrossFade("run1",  0.3f );
		
		// Earlier invokes are cancelled before InvokeRepeating is added on each Patrol start,
		// so repeated enables do not stack step and song timers.
		CancelInvoke();
		if ( Attack == false){
		InvokeRepeating("StepsSoundsPlay", 0, 0.5f);
		}
		if ( Attack == false){
		InvokeRepeating("SongSoundPlay", 0, 12f);
		}
		
		if ( EnemyDie == false){
		InvokeRepeating("SeekDistance", 0, 0.5f);
		}
		// The loop begins from whichever cover point lies closest to the spawn position.
		AutoCoverPoint curCoverPoint = AutoCoverPoint.FindClosestCover(transform.position ) ;
		
		if (EnemyDie == false){
		while ( true ) {
			
		Vector3 CoverPointPosition =  curCoverPoint.transform.position ;
		
			// Ducks only while the last cover has not been reached, then moves on to a connected
			// point.
			if ((Vector3.Distance(CoverPointPosition, myTransform.position) < pickNextCoverPointDistance ) && (LastCoverZ == false)){
			
		yield return StartCoroutine("StopCover") ;
			
		curCoverPoint = PickNextCoverPoint(  curCoverPoint);
		
		
		}if (PlayerClose == true && LaughEnemy == false || PlayerClose == false && LastCoverZ == true && LaughEnemy == false){
		
		
	// Since && binds tighter than ||, this charges when the player is in range, or once the last
	// cover is reached, as long as the enemy is not laughing; while LaughEnemy is true none of the
	// branches move it.
	yield return StartCoroutine("MoveTowardsPlayer") ;
		
		}else		if (LastCoverZ == false && PlayerClose == false && LaughEnemy == false){
		
		MoveTowards(  CoverPointPosition);
		
		
		
		}
		
		// The short wait makes each pass of the loop last at least one frame.
		yield return new WaitForSeconds (0.01f );
		}}
	}

	 /// <summary>
	 /// Only connected points with a smaller z than the enemy are eligible, and the nearest one
	 /// wins; if none qualifies, the current point is returned and Patrol keeps the same target.
	 /// </summary>
	 public 	AutoCoverPoint PickNextCoverPoint (AutoCoverPoint currentCoverPoint ){
	
	AutoCoverPoint best = currentCoverPoint;
	float bestDist = 100000;
	
	
	     foreach ( AutoCoverPoint coverPoint in currentCoverPoint.connected)
	    {
	float dist = Vector3.Distance(coverPoint.transform.position, myTransform.position);
	
	if (dist < bestDist&& (coverPoint.transform.position.z < myTransform.position.z) ){
	
	
	
	bestDist = dist;
	
	best = coverPoint;
	}
	
	
	   
	    }
	
	
	
	
	 return best;
	}

	 public 	void MoveTowards (Vector3  position ){
	
	
	Vector3 heading = position + new Vector3 (Random.Range(0, 1) ,0, 0)- myTransform.position ;
	// Zeroing y keeps the turn horizontal even when the cover point sits higher or lower.
	heading.y = 0;
	
	
	// Slerp moves a fraction rotationSpeed × deltaTime of the remaining angle, e.g. 5 × 0.02 = 0.1
	// per frame, and the Euler reset then drops any pitch or roll.
	myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(heading), rotationSpeed * Time.deltaTime);
	myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
	// Just move forward - rotation is done with the above code
	
	myTransform.Translate(Vector3.forward * speed * Time.deltaTime);
	
	}
	
	 public void  RotateToPlayer (){
	
	// The integer Random.Range gives a sideways offset from -8 to 7, so the aim jitters around the
	// player.
	Vector3 targetPoint =  target.position + new Vector3 (Random.Range(- 8, 8), 0, 0);

	Quaternion targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position , Vector3.up);
	myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 10 );
	myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
	
}
	 /// <summary>
	 /// Runs once per Patrol pass and makes a single step at MaxSpeed; clearing Attack lets the
	 /// step and song sounds play again. The turn toward the player is invoked two seconds later.
	 /// </summary>
	 public 	IEnumerator MoveTowardsPlayer (){
	
	Attack = false ;
	
	
	
	speed = MaxSpeed;
	myAnimation.CrossFade("run1",  0.3f );
	
	
	Invoke ("RotateToPlayer", 2);
	
	
	
	
	myTransform.Translate(Vector3.forward * speed * Time.deltaTime);
	
	
	if (FightDistance){
yield return StartCoroutine("fight") ;

}

}

	 /// <summary>
	 /// Vector3.Angle is measured against the player's backward direction, so an angle strictly
	 /// between 90 and 180 means the enemy faces roughly the same way as the player; within
	 /// dontComeCloserRange + 1 this shows the behind warning.
	 /// </summary>
	 public 	IEnumerator fight (){
	
	float distance = Vector3.Distance(myTransform.position, target.position);
	Attack = true;
	
	Vector3 Enemyforward = myTransform.transform.TransformDirection(Vector3.forward);

Vector3 Playerforward = target.transform.TransformDirection(new Vector3(0, 0, -1));

float angel = Vector3.Angle(Enemyforward ,Playerforward );
	
if (angel < 180 &&( angel > 90) && (distance < (dontComeCloserRange + 1))){


	
	
StartCoroutine_Auto(EnemyBehindWarning() );
}

myAnimation.CrossFade("attack1",  0.3f );
	
	
	
	yield return new WaitForSeconds (0.5f );
	
	
// FightDistance is checked again after the half-second windup because SeekDistance may have
// cleared it meanwhile.
if (FightDistance){
    target.SendMessageUpwards("ApplyDamageToPlayer", damage, 	SendMessageOptions .DontRequireReceiver );
    if (SFX != -1){
	AudioSource.PlayClipAtPoint(hitSound, myTransform.position, 0.5f );
		}
		}
	
	// Knockback in a single frame: at 50 fps this is 50 × 0.02 = 1 unit backward.
	myTransform.Translate(new Vector3(0, 0, -1) * 50 * Time.deltaTime);
	
	 yield return new WaitForSeconds (1);
	
	
	
}


	 public 	IEnumerator EnemyBehindWarning (){
	
EnemyBehind.renderer.enabled = true;
	
yield return new WaitForSeconds (1);
EnemyBehind.renderer.enabled = false;
}

	 /// <summary>
	 /// StopAllCoroutines also ends Patrol, so movement only resumes through OnEnable or a fresh
	 /// Patrol call.
	 /// </summary>
	 public 	void StopMove (){
	
	myTransform.Translate(Vector3.zero);
	StopAllCoroutines();
	CancelInvoke();
	
	}

	 /// <summary>
	 /// Attack set to true silences the step and song sounds while the enemy stands still in the
	 /// duck pose for one second.
	 /// </summary>
	 public 	IEnumerator StopCover (){
	
	
	
	Attack = true;
	myAnimation.CrossFade("duck",  0.3f );
	
	Invoke ("RotateToPlayer", 0.1f );
	
	
	
	
		speed = 0;
		
	yield return new WaitForSeconds (1);
	myAnimation.CrossFade("run1",  0.3f );
	speed = MinSpeed;
		}

	 /// <summary>
	 /// Slerp clamps its fraction to 1, so deltaTime × 100, e.g. 2 at 50 fps, snaps the enemy to
	 /// face the player at once.
	 /// </summary>
	 public 	IEnumerator GetSmallHit (){
	
	
	Attack = true;
	if ( EnemyDie == false ){
	myAnimation.CrossFade("hit1",  0.3f );
	
	
	Vector3 targetPoint = target.position;
	Quaternion targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position , Vector3.up);
	myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 100 );
	myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
	
	
	
	  speed = 0 ;
		
	yield return new WaitForSeconds (1);
	myAnimation.CrossFade("run1",  0.3f );
	speed = MinSpeed;
	}else{
	
	yield break;
	
	}
		}

	

	

	 /// <summary>
	 /// After a random delay of up to one second, LaughEnemy freezes Patrol movement for 8 seconds,
	 /// and then the enemy resumes at MaxSpeed.
	 /// </summary>
	 public  IEnumerator Laugh (){
	
	

	Attack = true ;
	yield return  new WaitForSeconds (Random.value  );	
	myAnimation.CrossFade("death_laughgas",  0.7f );
	myAudio.Stop();
	
	if ( SFX != -1){
	AudioSource.PlayClipAtPoint(LaughSound, myTransform.position, 0.8f);
	}
	
Vector3 targetPoint = target.position;
	Quaternion targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position , Vector3.up);
	myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 100 );
	myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);


	
	
	
	 speed = 0 ;
LaughEnemy = true ;
		
	yield return new WaitForSeconds (8);
	
	
	LaughEnemy = false ;
	
	myAnimation.CrossFade("run1",  0.3f );
	speed = MaxSpeed;
	}
	
	
	
	
	
	 /// <summary>
	 /// LaughEnemy is never cleared here, so Patrol stays frozen until EnemyAiReset, and speed
	 /// remains 0 through the 500-second wait.
	 /// </summary>
	 public 	IEnumerator WinJoy (){
	
	LaughEnemy = true;
	
	yield return  new WaitForSeconds (Random.value  );
	myAnimation.CrossFade("winningJoy",  0.3f );
	
	
	if ( SFX != -1){
	AudioSource.PlayClipAtPoint(LaughSound, myTransform.position, 0.5f);
	}
	
	
	Vector3 targetPoint = target.position;
	Quaternion targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position , Vector3.up);
	myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 100 );
	myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);


	
	
	
	 speed = 0 ;
		
	yield return new WaitForSeconds (500);
	
	
	

	
	
	
	
	
	}

	
	
}
