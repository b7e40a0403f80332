using UnityEngine;
using System.Collections;

/// <summary>
/// A pooled projectile: enabling it launches it, and ApplyDamage or KillMyClone hand it back
/// through ccThrown.UnspawnPrefab. OneSpawned and hitPoints must be reset each time it is reused.
/// </summary>
[System.Serializable]
public class Grenade : MonoBehaviour 
{
	GameManager manager;
	
	public PackedSprite HitFishBG;// fish sprite the transparent image
	public GameObject HitFishGameObject;// this is where the fish lives - the full fish showing not just transparent image
	
	public float timeOut = 3.0f;
	public  float explosionRadius = 25.0f;
	public  float explosionDamage = 100f;  
	public  float explosionTimeout = 2.0f;
	public float ExplosionHight;
	public bool Fish;//if true bullet has hit the fish
	
	public CentralController ccExplode;
	public CentralController ccThrown;
	
	private Rigidbody rb;
	public float initialSpeed;
	public float Hight;
	
	public Transform Bush01;
	public Transform Bush02;
	public Transform Bush03;
	public Transform Tree01;
	public Transform Tree02;
	
	private Transform myTransform;
	private Renderer myRenderer;
	private AudioSource myAudio;
	public bool SurvivalMode;
	public bool ClownFireBall;
	public int SFX;
	public AudioClip  ThrowLoopSound;
	public AudioClip  ExplosionSound;
	
	public bool OneSpawned;
	private bool hasCollided;
	
	public	float hitPoints ;
	public  float MaxhitPoints ;
	public GrenadeStats GrenadeStats;
	
	Transform target;
	
	public bool EnemySoldier;
	public bool Lobby;
	
	public int Difficulty;
	public int Level;
	public bool ClownGift;
	
	public void Awake()
	{
		rb = rigidbody;
		
		Hight = GrenadeStats.Hight;
		initialSpeed = GrenadeStats.initialSpeed;
		myTransform = transform;
		myRenderer = renderer;
		myAudio = audio;	
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
		
		// The player is looked up only once, in Awake. The EnemySoldier branch in OnEnable needs
		// target to be set by then.
		if(target == null && GameObject.FindWithTag ("Player"))	
			target = GameObject.FindWithTag ("Player").transform;	
		
		//sets grenadeHit depending on difficulty and level
		if(!manager.SurvivalMode)
		{		
			if(manager.Chapter01)
			{
				Difficulty = PlayerPrefs.GetInt ("Difficult");
				Level = PlayerPrefs.GetInt ("GameLevel");
			}
			else if(manager.Chapter02)
			{
				Difficulty = PlayerPrefs.GetInt ("DifficultChapterTwo");
				Level = PlayerPrefs.GetInt ("GameLevelChapterTwo");
			}
			
			// Damage steps up with Level, and the last threshold reached wins. For example,
			// Difficulty 0 at Level 45 gives 5. If neither chapter flag is set, Difficulty and
			// Level keep their serialized values.
			if(Difficulty == -1)
			{
				explosionDamage = 1;
				
				if(Level >= 20) explosionDamage = 2;	
				if(Level >= 40) explosionDamage = 3;
				if(Level >= 60) explosionDamage = 4;
					
				// ClownGift replaces the level-based damage, and also the radius, for this
				// difficulty.
				if(ClownGift) 
				{
					explosionDamage = 10;
					explosionRadius = 12;
				}		
			}
			else if(Difficulty == 0)
			{
				explosionDamage = 2;
				
				if(Level >= 20) explosionDamage = 3;	
				if(Level >= 40) explosionDamage = 5;
				if(Level >= 60) explosionDamage = 7;
				
				if(ClownGift) 
				{
					explosionDamage = 15;
					explosionRadius = 15;
				}		
			}
			else if(Difficulty == 1)
			{
				explosionDamage = 3;
				
				if(Level >= 20) explosionDamage = 5;	
				if(Level >= 40) explosionDamage = 8;
				if(Level >= 60) explosionDamage = 15;
				
				if(ClownGift) 
				{
					explosionDamage = 20;
					explosionRadius = 15;
				}	
			}
		}//end if survivalmore is false
		else if(manager.SurvivalMode == true)
		{
			SurvivalMode = true;
			if(ClownGift) explosionDamage = 15;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////////////
	public void OnBecameVisible ()  
	{
		// Cleared here so the next impact or kill can spawn one explosion again.
		OneSpawned = false;
		enabled = true;	
		
		SFX = PlayerPrefs.GetInt ("SFXOn");
		PlaySound ();	
	}
	public void PlaySound ()
	{   
		myAudio.clip = ThrowLoopSound;
		myAudio.Play ();
		myAudio.volume = 0.6f;
		myAudio.loop = true;
	}
	public void OnBecameInvisible ()  
	{
		myAudio.Stop ();
		myAudio.loop = false;	
	}
	
	public void TheHight (float GotHight)
	{
		Hight = GotHight;	
	}
	public void TheinitialSpeed (float GotinitialSpeed)
	{
		initialSpeed = GotinitialSpeed;	
	}
	public IEnumerator ApplyDamage (float damage)
	{
		// Once hitPoints reaches zero, further hits are ignored until line 192 restores
		// MaxhitPoints.
		if (hitPoints > 0) 
		{
			hitPoints -= damage;
			
			if (hitPoints <= 0)
			{
				myAudio.Stop ();
				myAudio.loop = false;
				myAudio.clip = ExplosionSound;
				myAudio.Play ();
				myAudio.volume = 1f;
				myAudio.loop = false;
				
				// Shared with OnCollisionEnter so that being shot and hitting something cannot
				// both spawn an explosion.
				if(!OneSpawned)
				{
					ccExplode.StartCoroutine(ccExplode.SpawnPrefab(myTransform.position, myTransform.rotation));
					
					OneSpawned = true;
				}
				yield return new WaitForSeconds(0.1f);	
				
				hitPoints = MaxhitPoints;
				ccThrown.UnspawnPrefab(this.gameObject);
			}		
		}	
	}
	////////////////////////////////////////////////////////
	public void OnEnable()
	{	
		if(!ClownFireBall) myRenderer.enabled = true;//if not the fireball!
		// The fireball stays hidden, so OnBecameVisible does not re-arm its explosion: done here.
		OneSpawned = false;
		hasCollided = false;
		
		// Reads the values that the previous enable wrote into GrenadeStats. The soldier
		// calculation below therefore shapes the next throw, not this one.
		Hight = GrenadeStats.Hight;
		initialSpeed = GrenadeStats.initialSpeed;
		//by doing this it then sets the hight and speed for the next time grenade is used
		
		if(EnemySoldier)// if a soldier type the caculations on how he will hit the player
		{
			float distance = Vector3.Distance (myTransform.position, target.position);
			
			//the below is a hard calculation on how to work out the throw
			if(distance > 30 && distance < 60)
			{
				// Random.Range with ints excludes the upper bound. For example, distance 45 gives
				// a speed between 21 and 30.
				GrenadeStats.initialSpeed = distance - Random.Range       (15, 25);
				GrenadeStats.Hight		  = Random.Range                  (4, 6);	
			}
			// This is a separate if, so the else below pairs with it. Distances between 30 and 60
			// skip both of the following branches.
			if(distance >= 60)
			{
				GrenadeStats.initialSpeed = distance - Random.Range       (10, 25);
				GrenadeStats.Hight		  = Random.Range                  (4, 8);	
			}
			else if(distance <= 30)
			{
				GrenadeStats.initialSpeed = Mathf.Max (distance - Random.Range       (5, 15), 0);
				GrenadeStats.Hight		  = Random.Range                  (2, 4);	
			} 
			
			//throw is now finished being worked out
			StartCoroutine(KillTime());	
		}
		
		rb.velocity = transform.TransformDirection (new Vector3(0,Hight ,initialSpeed ));
		//gives a physics velocity with gives force to the bullet allowing it to move
		//y hight z forward
		
		if(ClownFireBall)
		{
			// Overrides the arc set above, so the fireball flies flat.
			rb.velocity = transform.TransformDirection (new Vector3(0,0,initialSpeed ));	
			BroadcastMessage("StartFlame", SendMessageOptions.DontRequireReceiver);	
			StartCoroutine(KillTime());
		}
		
		if(!Lobby)
		{
			Physics.IgnoreCollision (myTransform.root.collider, Bush01.collider);
			Physics.IgnoreCollision (myTransform.root.collider, Bush02.collider);
			Physics.IgnoreCollision (myTransform.root.collider, Bush03.collider);
			Physics.IgnoreCollision (myTransform.root.collider, Tree01.collider);
			Physics.IgnoreCollision (myTransform.root.collider, Tree02.collider);
		}//sets the gameObject to ignore the scenery as it just gets in the way and it would just destroy them
	}
	
	public void ExplodeSound ()
	{
		myAudio.volume = 1;
		myAudio.loop = false;
		myAudio.clip = ExplosionSound;
		myAudio.Play ();
	}
	
	/////////////////////////////////////////////////////////
	public IEnumerator OnCollisionEnter (Collision collision)
	{
		if(hasCollided) yield break;
		hasCollided = true;
		// Gives the player 3 seconds to shoot the gift before it explodes.
		if(ClownGift) yield return new WaitForSeconds(3);//allows player to kill him before exploding
		
		if(!ClownGift)// if not in anyway a clown thing then make the noice!
		{
			myAudio.Stop ();
			myAudio.loop = false;
			myAudio.clip = ExplosionSound;
			myAudio.Play ();
			myAudio.volume = 1f;
			myAudio.loop = false;
		}
		
		ContactPoint contact = collision.contacts[0];
		Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
		Vector3 HitPosition;
		
		// A normal grenade spawns its explosion only when it is below height 1. Higher hits spawn
		// no effect, but they still deal the blast damage below.
		if(myTransform.position.y < 1 && !ClownGift)
		{
			HitPosition = contact.point + new Vector3(0,ExplosionHight ,0);
			if(!OneSpawned)
			{
				ccExplode.StartCoroutine(ccExplode.SpawnPrefab(HitPosition, rotation));
				OneSpawned = true;
			}
		}
		else if(ClownGift)
		{
			HitPosition = myTransform.position + new Vector3(0,ExplosionHight ,0);
			
			if(!OneSpawned)
			{
				ccExplode.StartCoroutine(ccExplode.SpawnPrefab(HitPosition, rotation));
				OneSpawned = true;
			}
		}
		else if(ClownFireBall)
		{
			HitPosition = myTransform.position + new Vector3(0,ExplosionHight ,0);
			if(!OneSpawned)
			{
				ccExplode.StartCoroutine(ccExplode.SpawnPrefab(HitPosition, rotation));
				OneSpawned = true;
				ExplodeSound();
			}
		}
	
		// Only colliders on layer 15 (mask 32768) are damaged.
		int PlayerlayerMask = 1 << 15;
		
		Vector3 explosionPosition = contact.point;
		// Clown projectiles blast from their own position rather than from the contact point.
		if(ClownGift || ClownFireBall) explosionPosition = myTransform.position;
		
		// Each collider in range sends its own message, so a target with several colliders on
		// layer 15 is damaged once per collider.
		Collider[] colliders = Physics.OverlapSphere(explosionPosition, explosionRadius,PlayerlayerMask);
		foreach (Collider hit in colliders) 
		{						
			hit.collider.SendMessageUpwards ("ApplyDamageToPlayer", explosionDamage, SendMessageOptions.DontRequireReceiver);
			if(ClownFireBall) BroadcastMessage("EndFlame", SendMessageOptions.DontRequireReceiver);
			if(Fish) HitFishGameObject.renderer.enabled = true;
		}
		
		// Hidden right away, while the object stays active for the delayed return to the pool.
		myRenderer.enabled = false;
			
		yield return new WaitForSeconds(0.2f);// removes bullet 
			
		StartCoroutine(KillMyClone());//remove all bullets for next time	
	}
	
	public IEnumerator KillTime()
	{
		// A lifetime cap for throws that never collide. Together with KillMyClone, the object
		// returns after about 7 seconds.
		yield return new WaitForSeconds(5.0f);
		StartCoroutine(KillMyClone());
	}
	
	public IEnumerator KillMyClone ()//resets classes
	{
		if(ClownFireBall) BroadcastMessage("EndFlame", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(2.0f);
		
		// A ClownGift waits 4 seconds in total before it is recycled.
		if(ClownGift) yield return new WaitForSeconds(2);
				
		hitPoints = MaxhitPoints;
		// Applied at recycle time, so the new damage takes effect from the next throw.
		if(SurvivalMode) HarderEnemys();
		ccThrown.UnspawnPrefab(this.gameObject);
	}
	
	public void HarderEnemys()
	{
		//if the enemys have kills greater than 50 etc the outcome of the exp damage is changed to the below
		if(manager.kills >= 50)
		{
			explosionDamage = 2;
			
			if(manager.kills >= 100) explosionDamage = 3;
			if(manager.kills >= 200) explosionDamage = 4;
			if(manager.kills >= 300) explosionDamage = 5;
			if(manager.kills >= 500) explosionDamage = 8;
		}
	}
	
	public IEnumerator HitFish()
	{
		HitFishBG.renderer.enabled = true;
		Quaternion fishRotation = HitFishGameObject.transform.localRotation;
		fishRotation.z = Random.Range (0,360);
		HitFishGameObject.transform.localRotation = fishRotation;
		yield return new WaitForSeconds(2);//waits 2 secs then removes image of blood
		HitFishBG.renderer.enabled = false;	
	}
}
