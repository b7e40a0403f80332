/*
 * Drives an enemy kart that alternates between looping through patrol points and chasing the
 * player through a navigation agent, and that detonates on the player once close enough. Awake
 * sets damage and speed caps from difficulty and level. Each OnEnable runs BeforePatrol, which
 * starts the engine sound, a 10-second patrol-first window and the per-frame Patrol loop. Patrol
 * picks chasing or patrolling from the flags PlayerClose, MoveToPlayer and LaughEnemy, which
 * several coroutines set and clear. m_bNavRequestCompleted gates new navigation requests: each
 * move clears it and the success or failure callback sets it again.
 */
using UnityEngine;
using System.Collections;
using System;

 

	/// <summary>
	/// One component per enemy kart; many public flags are written from several coroutines at once,
	/// so their current value depends on which coroutine ran last.
	/// </summary>
	[Serializable]
		public class Enemy12CarSimplePath : MonoBehaviour
		{
    /// <summary>
    /// Target handed to the navigation agent while chasing; EnemyAiReset points it at the
    /// Player-tagged object when Cake is set.
    /// </summary>
    public GameObject m_chaseObject;
    public float m_replanInterval = 0.5f;
    NavigationAgentComponent m_navigationAgent;
    /// <summary>
    /// True means no navigation request is outstanding; MoveTowardsPatrol and MoveTowardsPlayer
    /// only issue a new request while it is true.
    /// </summary>
    public bool m_bNavRequestCompleted = false;
		 
		/// <summary>
		/// Visited in order by MoveTowardsPatrol using modulo Length, so the array must be
		/// non-empty or the modulo throws DivideByZeroException.
		/// </summary>
		public GameObject[] PatrolPoints;
		public float speed = 10.0f;
		public float rotationSpeed = 5.0f;
		 
		/// <summary>
		/// Compared squared in MoveTowardsPlayer and unsquared in fight; inside it the kart honks
		/// and detonates.
		/// </summary>
		public float dontComeCloserRange = 5.0f;
		public float pickNextWaypointDistance = 2.0f;
		public float pickNextCoverPointDistance = 5.0f;
		 
		public Transform target;
		public float damage = 4.0f;
		/// <summary>
		/// Squared in Patrol against sqrMagnitude, e.g. 10 becomes 100, to decide PlayerClose
		/// without a square root.
		/// </summary>
		public float attackRange = 10.0f;
		 
		private float lastShot = -10.0f;
		public Transform EnemyPosition;
		 
		public int CoverTimes = 4;
		public bool LastCoverZ;
		public bool LaughEnemy;
		public bool PlayerClose;
		public int MinSpeed;
		public int MaxSpeed;
		public bool EnemyDie;
		public GameObject EnemyBehind;
		public CentralController CarController;
		private Transform myTransform;
		//For Animation
		private Animation myAnimation;
		public bool Attack;
		
		//For Sounds
		private AudioSource myAudio;
		public int SFX;
		public AudioClip LaughSound;
		public AudioClip RunSound;
		public AudioClip TickSound;
		public AudioClip ExplodeSound;
		
		public AudioClip CarIdleSound;
		public AudioClip CarSkeedSound;
		public AudioClip CarHornSound;
		public AudioClip CarStartSound;
				
		private GameManager manager;
		public DamageReciverCar DamageRecive;
		public bool Street;
		public int Level;
		public bool SurvivalMode;
		public CentralController ccExplode;
		public int Difficulty;
		public bool Cake;
		public bool BlowOneTime;
		/// <summary>
		/// Current steering caps, copied into Steering.m_maxSpeed on every move call; the Original
		/// pair holds the values to restore after PlayerInvisible zeroes them.
		/// </summary>
		public float CarToPatrolSpeed= 35;
		public float CarToPlayerSpeed= 10;
		public float OriginalCarToPatrolSpeed= 35;
		public float OriginalCarToPlayerSpeed= 10;
        public GameObject KartAnimation;
    public bool CarIdlePlay;
    public bool PatrolMove;
    public bool MoveToPlayer;
 
    public Vector3 destPos;
    /// <summary>
    /// Incremented before use, so starting at 0 with three points the visits run 1, 2, 0, 1.
    /// </summary>
    public int m_currentPatrolNodeGoalIndex = 0;
		//Для контроля скорости выезда на патруль
		public SteeringAgentComponent Steering;
        /// <summary>
        /// Puts flags and speed caps back to start values so the same object can run again; caps
        /// come from the Original copies, so Awake or HarderEnemys must have filled those first.
        /// </summary>
        public void EnemyAiReset()
		{
			EnemyDie = false;
			speed = MinSpeed;
	 		enabled=true;
			LastCoverZ = false;
			PlayerClose= false;
 			CoverTimes = 3;
			LaughEnemy=false;
			Attack = false;
			BlowOneTime = false;
			PatrolMove = false;
			MoveToPlayer = false;
			
			CarToPatrolSpeed = OriginalCarToPatrolSpeed;
			CarToPlayerSpeed = OriginalCarToPlayerSpeed;
			 
	        
				if(Cake)
                {
                target = GameObject.FindWithTag("Player").transform;
                m_chaseObject = GameObject.FindWithTag("Player");
                Cake=false;
				} 
				// Survival mode recomputes the stats from the current kill count, which also
				// refreshes the Original copies.
				if(SurvivalMode)HarderEnemys();
		}
         
		/// <summary>
		/// With EnemyDie set, both move methods stop issuing navigation requests; the active one is
		/// cancelled here.
		/// </summary>
		public void EnemyAiDie()
		{
					myAudio.Stop();
					EnemyDie = true;
					speed =0; //stay
					m_navigationAgent.CancelActiveRequest();
 		} 
		
		/// <summary>
		/// Freezes the kart for a random 0 to 1 seconds plus 1 second plus InvisibleTime, then
		/// restores the caps; LaughEnemy keeps Patrol from patrolling meanwhile.
		/// </summary>
		public IEnumerator PlayerInvisible( float InvisibleTime)
		{
			if(!EnemyDie)
			{
				Attack = true;
				LaughEnemy=true;
				yield return new WaitForSeconds (UnityEngine.Random.value); 
                // Zeroing the caps is what halts motion, since the move methods copy them into
                // Steering.m_maxSpeed every frame.
                CarToPatrolSpeed *=0;
			    CarToPlayerSpeed = CarToPatrolSpeed * 0;
			    KartAnimation.animation["Skeed"].wrapMode=WrapMode.Loop;           
                KartAnimation.animation.CrossFade("Skeed", 0.3f);
                 yield return new WaitForSeconds(1);
                KartAnimation.animation.CrossFade("Skeed", 0.3f);
                speed=0;
                yield return new WaitForSeconds (InvisibleTime);  
				Attack = false;    
				LaughEnemy=false;
                KartAnimation.animation.CrossFade("Idle", 0.3f);
				speed = MaxSpeed;
				CarToPatrolSpeed = OriginalCarToPatrolSpeed;
				CarToPlayerSpeed = OriginalCarToPlayerSpeed;
                // Put back to Once so later Skeed crossfades play a single time.
                KartAnimation.animation["Skeed"].wrapMode = WrapMode.Once;
			}
 		}
		
        public void Awake () 
		{
			manager = (GameManager)FindObjectOfType(typeof(GameManager));
            // Starts true so the very first move call can issue a request.
            m_bNavRequestCompleted = true;
            m_navigationAgent = (NavigationAgentComponent)GetComponent(typeof(NavigationAgentComponent));
             // Each named clip must exist on KartAnimation's Animation component, or the indexer
             // returns null and the assignment throws.
             KartAnimation.animation["Idle"].wrapMode = WrapMode.Loop;
            KartAnimation.animation["MoveToPlayer"].wrapMode = WrapMode.Loop;

            KartAnimation.animation["Skeed"].wrapMode = WrapMode.Once;
            KartAnimation.animation["SkeedLeft"].wrapMode = WrapMode.Once;
            KartAnimation.animation["SkeedRight"].wrapMode = WrapMode.Once;

			if(target == null && GameObject.FindWithTag("Player"))
            target = GameObject.FindWithTag("Player").transform;
   		    myTransform = transform;		
			//For Animation 
			myAnimation = animation;
			//For Sounds
			myAudio = audio;
			SFX=PlayerPrefs.GetInt("SFXOn");
			// Outside survival, difficulty and level come from chapter-specific prefs; if neither
			// chapter flag is set, the inspector values stay.
			if(!manager.SurvivalMode)
			{
        		if(manager.Chapter01)
				{
					Difficulty = PlayerPrefs.GetInt("Difficult");
					Level = PlayerPrefs.GetInt("GameLevel");
				} else 
				if(manager.Chapter02)
				{
					Difficulty = PlayerPrefs.GetInt("DifficultChapterTwo");
					Level = PlayerPrefs.GetInt("GameLevelChapterTwo");
				}
				
        		// Each difficulty has a base tier, then Level thresholds checked as separate ifs
        		// under Level >= 20, so later blocks overwrite earlier ones and the highest
        		// threshold reached wins. Example: Difficulty 0, Level 55 runs the 20, 30, 40 and
        		// 50 blocks, ending at damage 20, speeds 13 to 15, patrol cap 35, chase cap 18.
        		if(Difficulty == -1)
				{
					MinSpeed = 7;
					MaxSpeed = 9;
					damage = 5;
					CarToPatrolSpeed = 20;
					CarToPlayerSpeed = 10;
					if(Level >= 20)
					{
						damage = 6;
						MinSpeed = 9;
						MaxSpeed = 10;
						CarToPatrolSpeed = 20;
						CarToPlayerSpeed = 10;
						if(Level >= 30)
						{
							damage = 7;
							MinSpeed = 12;
							MaxSpeed = 12;
							CarToPatrolSpeed = 25;
							CarToPlayerSpeed = 15;
						}
						if(Level >= 40)
						{
							damage = 8;
							MinSpeed = 13;
							MaxSpeed = 13;
							CarToPatrolSpeed = 30;
							CarToPlayerSpeed = 15;
						}				
						if(Level >= 50)
						{
							damage = 9;
							MinSpeed = 13;
							MaxSpeed = 14;
							CarToPatrolSpeed = 35;
							CarToPlayerSpeed = 18;
						}
						if(Level >= 60)
						{
							damage = 10;
							MinSpeed = 15;
							MaxSpeed = 15;
							CarToPatrolSpeed = 35;
							CarToPlayerSpeed = 20;
						}
						if(Level >= 70)
						{
							damage = 11;
							MinSpeed = 17;
							MaxSpeed = 17;
							CarToPatrolSpeed = 35;
							CarToPlayerSpeed = 25;
						}
						if(Level >= 90)
						{
							damage = 15;
							MinSpeed = 18;
							MaxSpeed = 18;
							CarToPatrolSpeed = 35;
							CarToPlayerSpeed = 25;
						}
					}
				} else
        		if(Difficulty == 0)
				{
					MinSpeed = 9;
					MaxSpeed = 11;
					damage = 12;
					CarToPatrolSpeed = 25;
					CarToPlayerSpeed = 10;
					if(Level >= 20)
					{
						damage = 13;
						MinSpeed = 10;
						MaxSpeed = 12;
						CarToPatrolSpeed = 25;
						CarToPlayerSpeed = 10;
						if(Level >= 30)
						{
							damage = 15; 
							MinSpeed = 11;
							MaxSpeed = 13;
							CarToPatrolSpeed = 28;
							CarToPlayerSpeed = 15;
						}
						if(Level >= 40)
						{
							damage = 17;
							MinSpeed = 12;
							MaxSpeed = 14;
							CarToPatrolSpeed = 30;
							CarToPlayerSpeed = 16;
						}				
						if(Level >= 50)
						{
							damage = 20;
							MinSpeed = 13;
							MaxSpeed = 15;
							CarToPatrolSpeed = 35;
							CarToPlayerSpeed = 18;
						}
						if(Level >= 60)
						{
							damage = 22;
							MinSpeed = 15;
							MaxSpeed = 17;
							CarToPatrolSpeed = 35;
							CarToPlayerSpeed = 20;
						}
						if(Level >= 70)
						{
							damage = 25;
							MinSpeed = 17;
							MaxSpeed = 20;
							CarToPatrolSpeed = 40;
							CarToPlayerSpeed = 25;
						}
						if(Level >= 90)
						{
							damage = 30;
							MinSpeed = 20;
							MaxSpeed = 22;
							CarToPatrolSpeed = 45;
							CarToPlayerSpeed = 30;
						}
					}
				}else
        		if(Difficulty == 1)
				{
					MinSpeed = 12;
					MaxSpeed = 12;
					damage = 20;
					CarToPatrolSpeed = 30;
					CarToPlayerSpeed = 15;
					if(Level >= 20)
					{
						damage = 25;
						MinSpeed = 14;
						MaxSpeed = 14;
						CarToPatrolSpeed = 35;
						CarToPlayerSpeed = 20;
						// The 30, 50 and 70 tiers here leave the car caps alone, so they carry
						// over; Level 35 keeps patrol 35 and chase 20 from the 20 tier.
						if(Level >= 30)
						{
							damage = 30;
							MinSpeed = 16;
							MaxSpeed = 16;
						} 
						if(Level >= 40)
						{
							damage = 35;
							MinSpeed = 17;
							MaxSpeed = 17;
							CarToPatrolSpeed = 35;
							CarToPlayerSpeed = 25;
						}				
						if(Level >= 50)
						{
							damage = 40;
							MinSpeed = 19;
							MaxSpeed = 19;
						}
						if(Level >= 60)
						{
							damage = 42;
							MinSpeed = 20;
							MaxSpeed = 20;
							CarToPatrolSpeed = 40;
							CarToPlayerSpeed = 30;
						}
						if(Level >= 70)
						{
							damage = 45;
							MinSpeed = 21;
							MaxSpeed = 21;
						}
						if(Level >= 80)
						{
							damage = 50;
							MinSpeed = 22;
							MaxSpeed = 22;
							CarToPatrolSpeed = 45;
							CarToPlayerSpeed = 35;
						}
					}
				}			
					// Saved so PlayerInvisible and EnemyAiReset can restore them; any Difficulty
					// other than -1, 0 or 1 saves the inspector values unchanged.
					OriginalCarToPatrolSpeed = CarToPatrolSpeed;
					OriginalCarToPlayerSpeed = CarToPlayerSpeed; 
			} else 
			if(manager.SurvivalMode ==true) SurvivalMode = true;
		}
		
		/// <summary>
		/// Scales stats by manager.kills, with later thresholds overwriting earlier ones. Below 100
		/// kills MinSpeed and MaxSpeed are left as they are. Example: 220 kills ends on the 200
		/// tier, damage 25, speeds 13 to 15, caps 40 and 25.
		/// </summary>
		public void HarderEnemys()
		{
			 damage = 10;
			 CarToPatrolSpeed = 25;
			 CarToPlayerSpeed = 10;
			if(manager.kills >= 50)
			{
				damage = 15;
				CarToPatrolSpeed = 35;
				CarToPlayerSpeed = 15;
				if(manager.kills >= 100)
				{
					damage = 20;
					MinSpeed = 11;
					MaxSpeed = 13;
					CarToPatrolSpeed = 35;
					CarToPlayerSpeed = 18;
				}
				if(manager.kills >= 150)
				{
					damage = 20;
					MinSpeed = 12;
					MaxSpeed = 14;
					CarToPatrolSpeed = 35;
					CarToPlayerSpeed = 20;
				}
				if(manager.kills >= 200)
				{
					damage = 25;
					MinSpeed = 13;
					MaxSpeed = 15;
					CarToPatrolSpeed = 40;
					CarToPlayerSpeed = 25;
				}
				if(manager.kills >= 250)
				{
					damage = 30;
					MinSpeed = 15;
					MaxSpeed = 17;
					CarToPatrolSpeed = 40;
					CarToPlayerSpeed = 28;
				}
				if(manager.kills >= 300)
				{
					damage = 35;
					MinSpeed = 17;
					MaxSpeed = 19;
					CarToPatrolSpeed = 40;
					CarToPlayerSpeed = 30;
				}
				if(manager.kills >= 400)
				{
					damage = 40;
					MinSpeed = 19;
					MaxSpeed = 21;
					CarToPatrolSpeed = 45;
					CarToPlayerSpeed = 35;
				}
				if(manager.kills >= 500)
				{
					damage = 50;
					MinSpeed = 22;
					MaxSpeed = 23;
					CarToPatrolSpeed = 45;
					CarToPlayerSpeed = 40;
				}
			}
					OriginalCarToPatrolSpeed = CarToPatrolSpeed;
					OriginalCarToPlayerSpeed = CarToPlayerSpeed; 
		}
		
 
 
		public void  OnEnable () 
		{
			StartCoroutine(BeforePatrol());
		}
		/// <summary>
		/// Runs on every enable; after a 0.2 second wait three coroutines run side by side: start
		/// sound, the 10-second patrol window and the Patrol loop.
		/// </summary>
		public IEnumerator BeforePatrol()
		{
           m_bNavRequestCompleted = true;
            CarIdlePlay=false;
            manager = (GameManager)FindObjectOfType(typeof(GameManager));
            yield return new WaitForSeconds (0.2f);
            StartCoroutine(CarStartPlay());
          StartCoroutine(MoveToPatrolFirst());
		  StartCoroutine(Patrol());
		}

        /// <summary>
        /// Holding CarIdlePlay true for two seconds keeps CarIdlePlaySoundPlay from replacing the
        /// start clip with the idle loop.
        /// </summary>
        public IEnumerator CarStartPlay()
        {
          //Start Play
             CarIdlePlay=true;
            myAudio.clip = CarStartSound;
            myAudio.loop = false;
            myAudio.Play();
            yield return new WaitForSeconds(2);
            CarIdlePlay = false;
        }
        /// <summary>
        /// WinJoy cancels any pending Invoke of this method by name.
        /// </summary>
        public void RunSoundPlay()
        {
            if (!Attack)
            {
                myAudio.clip = RunSound;
                myAudio.loop = false;
                myAudio.Play();
            }
        }
        /// <summary>
        /// CarIdlePlay latches the idle loop so per-frame calls don't restart it; SkeedSound and
        /// fight clear it so the next move call starts it again.
        /// </summary>
        public void CarIdlePlaySoundPlay ()
		{
			if(!CarIdlePlay)
			{
			    CarIdlePlay=true;
			    myAudio.clip = CarIdleSound;
			    myAudio.loop = true;
			    myAudio.Play();
			}
		}
		
		/// <summary>
		/// The sign of the steering's new forward x picks the skid clip; the wait uses the
		/// SkeedRight length whichever clip played, then idle resumes.
		/// </summary>
		public IEnumerator SkeedSound()
		{
				 if(Steering.newForwardDirection.x <=0) 
                     KartAnimation.animation.CrossFade("SkeedRight",0.3f);
                else if (Steering.newForwardDirection.x >0) 
                    KartAnimation.animation.CrossFade("SkeedLeft", 0.3f);
				myAudio.clip = CarSkeedSound;
				myAudio.loop = true;
				myAudio.Play();
 				    yield return new WaitForSeconds(KartAnimation.animation["SkeedRight"].length);
					CarIdlePlay =false;
                     KartAnimation.animation.CrossFade("Idle",0.3f);
 		}
  		/// <summary>
  		/// For 10 seconds MoveToPlayer is false, so Patrol patrols unless the player is within
  		/// attackRange; afterwards MoveToPlayer stays true and Patrol chases every frame.
  		/// </summary>
  		public IEnumerator MoveToPatrolFirst()
		{
            m_bNavRequestCompleted = true;
			MoveToPlayer = false;
			PatrolMove = true;
			PlayerClose=false;
			yield return new WaitForSeconds (10);
			PatrolMove = false;
 			MoveToPlayer = true;
		}
		
		/// <summary>
		/// If the enemy is already dead at start the coroutine ends after the crossfade; otherwise
		/// it loops each frame until stopped or disabled.
		/// </summary>
		public IEnumerator Patrol ()
		{	
		    KartAnimation.animation.CrossFade("Idle",0.3f);
			if(!EnemyDie)
			while (true) 
			{	
 				if ((myTransform.position - target.position).sqrMagnitude < attackRange*attackRange) PlayerClose = true; else PlayerClose = false;
				// Chases when the player is close and no laugh is running, or whenever
				// MoveToPlayer is set, waiting for MoveTowardsPlayer and any fight to finish;
				// patrols only when far and not laughing; otherwise it idles this frame.
				if(PlayerClose &&!LaughEnemy ||MoveToPlayer) yield return StartCoroutine("MoveTowardsPlayer"); else
			    if(!PlayerClose&&!LaughEnemy)MoveTowardsPatrol();
	   			yield return null;
			}
			}
		
		/// <summary>
		/// Called every patrol frame but sends a request only after the previous one reported back;
		/// each request moves on to the next point, so a failed request skips that point.
		/// </summary>
		public void MoveTowardsPatrol ()
		{
		CarIdlePlaySoundPlay();
            Steering.m_maxSpeed = CarToPatrolSpeed;
            if (!EnemyDie && m_bNavRequestCompleted)
            {
                m_currentPatrolNodeGoalIndex = (m_currentPatrolNodeGoalIndex + 1) % PatrolPoints.Length;
                destPos = PatrolPoints[m_currentPatrolNodeGoalIndex].transform.position;
                // Random.Range with ints excludes the upper bound, so the offset on x and z is -2
                // to 1.
                m_navigationAgent.MoveToPosition(destPos + new Vector3(UnityEngine.Random.Range(-2, 2), 0, UnityEngine.Random.Range(-2, 2)), m_replanInterval);
                m_bNavRequestCompleted = false;
                   StartCoroutine(SkeedSound());
            } 
		 
			   }
		
		/// <summary>
		/// Drops the current route and forces chase mode on the next Patrol frame.
		/// </summary>
		public void ChangeMove()
		{
			m_navigationAgent.CancelActiveRequest();
			PlayerClose = true;
			PatrolMove = false;
			MoveToPlayer = true;
		}
		/// <summary>
		/// Same request gate as patrolling, targeting m_chaseObject. The squared distance then
		/// picks the branch: with range 5 the limit is 25, so a player 4 units away (16) leads to
		/// fight, while one 6 away (36) starts EscapeTowardsPatrol without waiting, and Patrol runs
		/// again next frame.
		/// </summary>
		public IEnumerator MoveTowardsPlayer ()
		{	
		CarIdlePlaySoundPlay();
            Steering.m_maxSpeed = CarToPlayerSpeed;
            if (!EnemyDie && m_bNavRequestCompleted)
            {
                m_navigationAgent.MoveToGameObject(m_chaseObject, m_replanInterval);
                m_bNavRequestCompleted = false;
                 KartAnimation.animation.CrossFade("MoveToPlayer", 0.3f);
            }
            Attack = false;
			
			float distance = (myTransform.position - target.position).sqrMagnitude;
			if(distance >= dontComeCloserRange*dontComeCloserRange) 
					 {
					   StartCoroutine(EscapeTowardsPatrol());
					 }//Находим себя на патруль
			else
			    if(distance < dontComeCloserRange*dontComeCloserRange)
			 {
				 //attack enemy here
				   yield return StartCoroutine("fight");
			 }
		}
		
		/// <summary>
		/// Clears both chase flags for 5 to 9 whole seconds; Patrol recomputes PlayerClose each
		/// frame, so chasing only stops if the player is outside attackRange. Each far call starts
		/// another instance, and each one sets both flags back when it ends.
		/// </summary>
		public IEnumerator EscapeTowardsPatrol ()
		{	
			PlayerClose = false;
			MoveToPlayer = false;
			yield return new WaitForSeconds (UnityEngine.Random.Range(5,10));
			PlayerClose = true;
 			MoveToPlayer = true;
			 
		}
		//fight method below will play sound and damage the player
		public IEnumerator fight ()
		{
            KartAnimation.animation.CrossFade("Skeed", 0.3f);
			 
					CarIdlePlay=false;
			// Measured before the 0.6 second horn wait, so the detonation check uses the distance
			// from that moment.
			float distance = Vector3.Distance(myTransform.position,target.position);	
					Attack = true;
		 
            Vector3 Enemyforward = myTransform.TransformDirection(Vector3.forward);
            Vector3 Playerforward = target.transform.TransformDirection(new Vector3 (0,0,-1));
            // Compares the kart's forward with the player's backward; an angle strictly between 90
            // and 180 degrees shows the behind warning.
            float angle = Vector3.Angle(Enemyforward, Playerforward);

            myAudio.clip = CarHornSound;
            myAudio.loop = false;
            myAudio.Play();
            if(angle < 180 && angle > 90)StartCoroutine(EnemyBehindWarning());
           
                yield return new WaitForSeconds(0.6f);
		     if(distance < dontComeCloserRange)
			 {
			 	 // BlowOneTime limits detonation to once until EnemyAiReset clears it.
			 	 if(!BlowOneTime)
                 {
                     KartAnimation.animation.CrossFade("Skeed", 0.3f);
				 BlowOneTime = true;
 				 AudioSource.PlayClipAtPoint(TickSound ,myTransform.position,1.0f);
				 myAudio.clip = ExplodeSound;
				 myAudio.loop = false;
				 myAudio.Play();
				 // Explosion spawns 4 units above EnemyPosition; damage goes by SendMessageUpwards
				 // with RequireReceiver, so Unity logs an error if nothing handles
				 // ApplyDamageToPlayer.
				 Vector3 ExplosionPosition = EnemyPosition.position + new Vector3(0,4,0);
				ccExplode.StartCoroutine(ccExplode.SpawnPrefab(ExplosionPosition,Quaternion.identity));
				target.SendMessageUpwards("ApplyDamageToPlayer",damage, SendMessageOptions.RequireReceiver);									
				manager.EnemysOnScreen = manager.EnemysOnScreen-1;
				manager.TrashShoterLive = false;
				yield return new WaitForSeconds (0.1f); 
 				// After a short delay the damage receiver is reset and detonated, and one second
 				// later the object is handed back through UnspawnPrefab.
 				DamageRecive.ResetEnemy();
				DamageRecive.DetonateFromAiScript();
								
				 yield return new WaitForSeconds(1);
				 CarController.UnspawnPrefab(this.gameObject);
				  	 
                 }
				 yield break;
			 }//attack enemy here
		} 
       
		/// <summary>
		/// The warning is shown for one second unless Cake is set, and is hidden afterwards in both
		/// cases.
		/// </summary>
		public IEnumerator EnemyBehindWarning ()
		{
		   if(!Cake) EnemyBehind.renderer.enabled = true;
                yield return new WaitForSeconds(1);
				EnemyBehind.renderer.enabled = false;
		}
		
		public void StopMove ()
		{
			myTransform.Translate(Vector3.zero);
			// Halts Patrol and every other coroutine on this component; only a fresh OnEnable
			// starts the loop again.
			StopAllCoroutines();
		}
		public IEnumerator StopCover ()
		{
			Attack = true;
 			 
            KartAnimation.animation.CrossFade("Skeed", 0.3f);

			Vector3 targetPoint = new Vector3(target.position.x,target.position.y,target.position.z);
			Quaternion targetRotation = Quaternion.LookRotation (targetPoint - myTransform.position,Vector3.up);
			// Slerp clamps t to 1, and deltaTime times 100 is above 1 at normal frame rates, so
			// this turns the kart straight at the target; the next line keeps only its yaw.
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 100);
			myTransform.eulerAngles = new Vector3(0,myTransform.eulerAngles.y,0);
			speed =0;
			yield return new WaitForSeconds (1);
			KartAnimation.animation.CrossFade("Idle", 0.3f);
            speed = MaxSpeed;
		}
		
		/// <summary>
		/// Setting LaughEnemy for 10 seconds keeps Patrol from patrolling and from proximity
		/// chasing, though MoveToPlayer still forces a chase.
		/// </summary>
		public IEnumerator Laugh ()
		{
			Attack = true;
			 yield return new WaitForSeconds (UnityEngine.Random.value); 
 			
            KartAnimation.animation.CrossFade("Skeed", 0.3f);
				if(!Attack)
				{
				myAudio.clip = LaughSound;
				myAudio.loop = true;
					myAudio.Play();
				}
				Vector3 targetPoint = new Vector3(target.position.x,target.position.y,target.position.z);
				Quaternion targetRotation = Quaternion.LookRotation (targetPoint - myTransform.position,Vector3.up);
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 100);
				myTransform.eulerAngles = new Vector3(0,myTransform.eulerAngles.y,0);
				speed =0;
				LaughEnemy = true; 
				yield return new WaitForSeconds (10);
				LaughEnemy=false;
				Attack = false;
 				KartAnimation.animation.CrossFade("Idle", 0.3f);
                speed = MaxSpeed;
		}
		/// <summary>
		/// Stops sound, faces the player, then halts every coroutine on this component, Patrol
		/// included.
		/// </summary>
		public IEnumerator WinJoy()
		{
			LaughEnemy=true;
			CancelInvoke("RunSoundPlay");
			yield return new WaitForSeconds (UnityEngine.Random.value); 
            KartAnimation.animation.CrossFade("Skeed", 0.3f);
				myAudio.Stop();
				Vector3 targetPoint = new Vector3(target.position.x,target.position.y,target.position.z);
				Quaternion targetRotation = Quaternion.LookRotation (targetPoint - myTransform.position,Vector3.up);
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 100);
				myTransform.eulerAngles = new Vector3(0,myTransform.eulerAngles.y,0);
				speed =0;
				StopAllCoroutines();
				yield return new WaitForSeconds (50);
		}
        /// <summary>
        /// Success and failure both reopen the request gate, so the next move call sends a new
        /// request either way.
        /// </summary>
        public void OnNavigationRequestSucceeded()
        {
            m_bNavRequestCompleted = true;
        }

        public void OnNavigationRequestFailed()
        {
            m_bNavRequestCompleted = true;
        }
}
