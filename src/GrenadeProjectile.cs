using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class GrenadeProjectile : MonoBehaviour
{
	//Attach this script to a prefab to give it explosion behavior.  You can apply
	//damage to nearby objects.

	//Customizable properties.
	public PackedSprite HitFishBG; //The BG of the "Hit Fish" indication text
	public GameObject HitFishGameObject;

	//Time to disappear (in seconds).
	//Stays in the scene until explosion even if this value is reached
	public float timeOut = 3.0f;
	
	//Sphere of influence for Physics.OverlapSphere call. 
	public float explosionRadius = 25.0f;
	
	//Damage applied to objects within the blast radius.
	public float explosionDamage = 5.0f;
	
	//Time after boom that shrapnel objects are allowed to live
	public float explosionTimeout = 2.0f;
	
	public float ExplosionHight;
	public bool Fish;
	
	public CentralController ccExplode;
	public CentralController ccThrown;
	
	private Rigidbody rb;
	public float initialSpeed = 0f; // we can grab that initialSpeed from the grenadeThrower ;)
	public float Hight = 0f; // we can grab that Hight from the grenadeThrower ;)
	
	public EnemyShootGrenade EnemyShoot;
	
	public Transform Bush01;
	public Transform Bush02;
	public Transform Bush03;
	public Transform Tree01;
	public Transform Tree02;
	
	//Internal variables.  Explosion state, transform, and audio management info
	//for Grenade.
	private Transform myTransform;
	private Renderer myRenderer;
	private AudioSource myAudio;
	
	public int SFX;
	
	//audio file for explosion, playes while in air
	public AudioClip ThrowLoopSound;
	public AudioClip ExplosionSound;
	
	public bool OneSpawned = false;
	
	public float hitPoints = 0;
	public float MaxhitPoints = 0;
	
	private GameManager manager;
	
	private bool hasCollided = false;
	
	public bool SurvivalMode;
	public bool Lobby;
	
	public int Difficulty = 0;
	public int Level = 0;
	
	
	public void Awake ()
	{
		rb = this.rigidbody;
		
		Hight = EnemyShoot.Hight;
		initialSpeed = EnemyShoot.initialSpeed;
		
		myTransform = transform;
		//Cache components.
		myRenderer = renderer;
		myAudio = audio;
		
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
		
		// Outside survival, stats come from the saved chapter progress. If neither chapter flag is
		// set, Difficulty and Level keep their field values. A Difficulty other than -1, 0 or 1
		// leaves the inspector radius and damage untouched.
		if(!manager.SurvivalMode)
		{
			if(manager.Chapter01)
			{
				Difficulty = PlayerPrefs.GetInt("Difficult");
				Level = PlayerPrefs.GetInt("GameLevel");
			}
			else
			if(manager.Chapter02)
			{
				Difficulty = PlayerPrefs.GetInt("DifficultChapterTwo");
				Level = PlayerPrefs.GetInt("GameLevelChapterTwo");
			}
			

			if(Difficulty == -1)// EASY
			{
				explosionRadius = 8f;
				
				if (Fish) explosionDamage = 2f; else explosionDamage = 4f;
				
				// Each later threshold overrides the earlier one, so the highest reached tier
				// wins. With Level 45 and Fish, damage is 5. The else binds to the inner "if
				// (Fish)", so below a threshold the line changes nothing.
				if(Level>= 20) if (Fish) explosionDamage = 4f; else explosionDamage = 5f;
				if(Level>= 40) if (Fish) explosionDamage = 5f; else explosionDamage = 7f;
				if(Level>= 60) if (Fish) explosionDamage = 6f; else explosionDamage = 8f;
			}
			else
				if(Difficulty == 0)// MEDIUM
				{
					explosionRadius = 10f;
					
					if (Fish) explosionDamage = 6f; else explosionDamage = 8f;
					
					if(Level>= 20) if (Fish) explosionDamage = 7f; else explosionDamage = 9f;
					if(Level>= 40) if (Fish) explosionDamage = 8f; else explosionDamage = 10f;
					if(Level>= 60) if (Fish) explosionDamage = 9f; else explosionDamage = 11f;
				}
				else
					if(Difficulty == 1)
					{
						explosionRadius = 10f;
						
						if (Fish) explosionDamage = 7f; else explosionDamage = 9f;
						
						if(Level>= 20) if (Fish) explosionDamage = 9f; else explosionDamage = 10f;
						if(Level>= 40) if (Fish) explosionDamage = 10f; else explosionDamage = 12f;
						if(Level>= 60) if (Fish) explosionDamage = 12f; else explosionDamage = 14f;
					}
		}
		else 
			if(manager.SurvivalMode == true)
			{
				// Survival damage is not set here. HarderEnemys raises it from the kill count each
				// time this instance is returned to the pool.
				SurvivalMode = true;
			}
	}	
	
	public void OnBecameVisible()
	{
		// Becoming visible marks a fresh throw: it re-arms the explosion spawn and starts the
		// looping flight sound.
		OneSpawned = false;
		enabled = true;
		PlaySound();
	}
	
	public void PlaySound()
	{
		myAudio.clip = ThrowLoopSound;
		myAudio.volume = 1;
		myAudio.Play();
		myAudio.loop = true;
	}
	
	public void OnBecameInvisible()
	{
		myAudio.Stop();
		myAudio.loop = false;
	}
	
	public void TheHight(float GotHight)
	{
		Hight = GotHight;
	}
	public void TheinitialSpeed(float GotinitialSpeed)
	{
		initialSpeed = GotinitialSpeed;
	}
	
	public IEnumerator ApplyDamage (float damage){
		
		// Once hitPoints is 0 or below, further hits are ignored, so the explode-and-unspawn path
		// runs only once per life.
		if  (hitPoints > 0) {
			//Put something here to reduce this enemies hitpoints...
			hitPoints = hitPoints - damage;
			
			//If hitpoints drops to zero or below, run the die function.
			if  (hitPoints <= 0) {
				myAudio.Stop();
				myAudio.loop = false;
				myAudio.clip = ExplosionSound;
				myAudio.volume = 1;
				myAudio.Play();
				myAudio.loop = false;

				// OneSpawned ensures only one explosion effect per flight, whether the grenade is
				// shot down or hits something. OnBecameVisible clears it for the next throw.
				if(OneSpawned == false)
				{	
					ccExplode.StartCoroutine_Auto(ccExplode.SpawnPrefab(myTransform.position, myTransform.rotation));
					OneSpawned = true;
				}

				yield return new WaitForSeconds(.1f);
				// Restore full hit points before going back to the pool so the reused instance can
				// be shot again.
				hitPoints = MaxhitPoints;
				ccThrown.UnspawnPrefab(gameObject);
			
		}
		}
		
	}
	
	
	public void OnEnable()
	{
		myRenderer.enabled = true;
		hasCollided = false;
		
		Hight = EnemyShoot.Hight;
		initialSpeed = EnemyShoot.initialSpeed;
		// Velocity is given in local space: Hight upward and initialSpeed forward along the facing
		// direction. It is re-read from EnemyShoot on every pool reuse.
		rb.velocity =  transform.TransformDirection (new Vector3(0,Hight,initialSpeed));

		if(!Lobby)
		{
			// Lets the grenade pass through these bushes and trees instead of exploding on them.
			// In the lobby these references are not used.
			Physics.IgnoreCollision(myTransform.root.collider, Bush01.collider);
			Physics.IgnoreCollision(myTransform.root.collider, Bush02.collider);
			Physics.IgnoreCollision(myTransform.root.collider, Bush03.collider);
			Physics.IgnoreCollision(myTransform.root.collider, Tree01.collider);
			Physics.IgnoreCollision(myTransform.root.collider, Tree02.collider);
		}
	}
	
	
	
	public IEnumerator OnCollisionEnter(Collision collision){
		if(hasCollided) yield break;
		hasCollided = true;
		//Determine collision normal so we can orient explosions correctly.
		myAudio.Stop();
		myAudio.loop = false;
		myAudio.clip = ExplosionSound;
		myAudio.volume = 1;
		myAudio.Play();
		
		ContactPoint contact = collision.contacts[0];
		Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
		
		// The explosion effect is only spawned for impacts below height 1. Higher hits still deal
		// damage but show no effect.
		if(myTransform.position.y < 1)
		{
			//Spawn the first area explosion inset into the surface.
			Vector3 HitPosition = contact.point + new Vector3(0,ExplosionHight,0);
			
			if(OneSpawned == false)
			{	
				ccExplode.StartCoroutine_Auto(ccExplode.SpawnPrefab(HitPosition, rotation));
				OneSpawned = true;
			}
			
		}
		
		//Find things in range of the blast using an OverlapSphere call that
		//only returns objects in the given LayerMask.
		
		// In this case only the Player layer is affected.
		int PlayerlayerMask = 1 << 15;
		
		Vector3 explosionPosition = contact.point;
		Collider[] colliders = Physics.OverlapSphere(explosionPosition, explosionRadius, PlayerlayerMask);
		
		foreach (Collider Hit in colliders) 
		{
			// DontRequireReceiver avoids errors when a collider in the sphere has no damage
			// handler up its hierarchy.
			Hit.collider.SendMessageUpwards("ApplyDamageToPlayer", explosionDamage, SendMessageOptions.DontRequireReceiver);
		
			if(Fish) HitFishGameObject.renderer.enabled = true;
	        
		}
		
		
		//After we explode, visually hide ourselves and start a countdown to our...death.
		myRenderer.enabled = false;
		
		//Wait until explosion audio is done before destroying this object.
		yield return new WaitForSeconds(0.2f);
		// The object stays hidden for 0.2 s, then waits another 2 s in KillMyClone before it is
		// returned to the pool.
		StartCoroutine_Auto(KillMyClone());
	}

	public IEnumerator KillMyClone()
	{
		yield return new WaitForSeconds (2);
		hitPoints = MaxhitPoints;
		// Runs before unspawning, so the new damage applies the next time this pooled instance is
		// thrown. Below 100 kills the current damage is kept.
		if(SurvivalMode) HarderEnemys();
		ccThrown.UnspawnPrefab(gameObject);
	}
	
	public void HarderEnemys()
	{
		if(manager.kills>= 100)
		{
			if (Fish) explosionDamage = 6f; else explosionDamage = 8f;
			
			if(manager.kills>= 200) if (Fish) explosionDamage = 7f; else explosionDamage = 9f;
			if(manager.kills>= 300) if (Fish) explosionDamage = 8f; else explosionDamage = 10f;
			if(manager.kills>= 400) if (Fish) explosionDamage = 10f; else explosionDamage = 12f;
			if(manager.kills>= 500) if (Fish) explosionDamage = 12f; else explosionDamage = 15f;
		}
	}

	public IEnumerator HitFish(){
		
		HitFishBG.renderer.enabled = true;
		
		Quaternion fishRotation = HitFishGameObject.transform.localRotation;
		fishRotation.z = UnityEngine.Random.Range(0,360);
		HitFishGameObject.transform.localRotation = fishRotation;
		
		//Wait 2 seconds and then hide the indication again
		yield return new WaitForSeconds(2);
		HitFishBG.renderer.enabled = false;
	}
}
