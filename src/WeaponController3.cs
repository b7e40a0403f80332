using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class WeaponController3 : MonoBehaviour
{
	public float damage = 5.0f;							
	public float WeaponSpeed;							//	Speed boost added to player speed while weapon is equiped
	public float range = 100.0f;						//	How far the weapon shoot before limit (yea, yeah, i know, lifetime...)
	public float fireRate = 0.05f;							//	How much must elapse before the weapon can fire again
	public float Recoil = 0.1f;							//	The amount of recoil per shot
	
	// some information about our ammo.
	public int bulletsPerClip = 30;						//	How much bullets Per clip
	public int clips = 30;								//	How much clips the player have
	public int MaxClipsAmmo = 30;						//	How much Clips a player can carry at once
	public float reloadTime = 2.0f;						//	How long the reloading goes on.
	
	public Rigidbody projectile;						//	Projectile used by the gun
	public int Bulletspeed = 1000;						//	Projectile speed
	public Transform Gunposition;						//	The Spawn position of the projectile
	
	public int bulletsLeft;								//	Public so AIs can know that if ammo is gone they need to reload first
	private int clipsLeft;
	
	// remembering some stuff from the past, so that we can handle automatic fire
	private float nextFireTime = 0.0f;					//	when can we fire next (in seconds)
	// Shots FireOneShot has started but not yet counted in bulletsLeft.
	private int shotsPending;
	private int m_LastFrameShot = -1;
	
	public FirstPersonControl Player;
	public spritesweaponselect SpriteWeapons;		//	The animation manager
	public camRecoil CameraRecoil;					//	The Camera Recoil script
	public bool Reloading;							//	Are we reloading?
	
	public float explosionRadius = 25f;
	public float explosionDamage = 100f;
	public float explosionTimeout = 2.0f;
	
	GameManager manager;							//	The Game Manager
	
	public PackedSprite BulletsBar;						//	The Ammo Bar
	public int DeathAnimation;
	public int HeadDeathAnimation;	
	public int AllBullets = 0;							//  Total bullets
	public int AllMaxBullets = 0;					//	Maximum bullets
	
	private AudioSource myAudio;
	private AudioClip ShotSound;									//	The sound that is played when the player fires
	public AudioClip BreakSound;
	
	public AudioClip NoAmmoSound;
	public int SFX;
	public bool Cake;

	private Transform myTransform;				// cache our transform
	
	public TextMesh BulletsText ;
	public int bulletsLeftText;
	public TextMesh BulletsTextShadow ;
	public int WeaponUpgradeStage; // We need this to know which stage of power the gun is in

	// CODE ACTUALLY HAPPENING BEGINS HERE | GOOD LUCK!

	public virtual void AmmoBarDrain()
	{
		bulletsLeftText = bulletsLeft;
		// The text never shows a negative count, even when bulletsLeft has gone below zero.
		if(bulletsLeftText <= 0)
			bulletsLeftText = 0;
		BulletsText.text = bulletsLeftText.ToString();
		BulletsTextShadow.text = bulletsLeftText.ToString();

		float current = AllBullets; 
		float max = AllMaxBullets; 
		// AllMaxBullets is bulletsPerClip * MaxClipsAmmo, so with the defaults 30 * 30 = 900 and
		// 450 bullets left gives a bar height of 0.5. This ratio is total ammo, not the clip count
		// shown in the text.
		float fraction = current/max;
	    
		var scale = BulletsBar.transform.localScale;
		scale.y = fraction;
	    BulletsBar.transform.localScale = scale;
	    
	    
	    // The ratio can leave the 0..1 range, for example when AllBullets keeps dropping below
	    // zero, so the bar height is clamped to 0..1 here.
	    if(BulletsBar.transform.localScale.y > 1){
			scale = BulletsBar.transform.localScale;
			scale.y=1;
			BulletsBar.transform.localScale = scale;
		}
	    if(BulletsBar.transform.localScale.y < 0){
			scale = BulletsBar.transform.localScale;
			scale.y=0;
			BulletsBar.transform.localScale = scale;
		}  
	    // Running this on every ammo update also reapplies the weapon's move speeds; backward and
	    // sideways speed are always 2 below forward speed.
	    Player.forwardSpeed = WeaponSpeed;
		Player.backwardSpeed = WeaponSpeed-2;
		Player.sidestepSpeed = WeaponSpeed-2;
	}

	public virtual void Awake()
	{
		
	}

	// A switch away deactivates the weapon and stops FireOneShot before it counts its shot.
	public virtual void OnDisable()
	{
		if (!gameObject.active)
			shotsPending = 0;
	}

	public virtual void Start()
	{

		//responsible for getting our upgrade stage and what not;
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
		bulletsLeft = bulletsPerClip;
		clipsLeft = clips;		
		// The starting total assumes MaxClipsAmmo full clips, and AmmoFill resets back to this
		// same total.
		AllMaxBullets = bulletsPerClip*MaxClipsAmmo;	
		AllBullets = AllMaxBullets;
		
		if (this.gameObject.active)
		{
			ShotSound = (AudioClip)Resources.Load("sound/15ShotSound", typeof(AudioClip));
			// Stage values 0 to 3 replace the inspector values for damage, speed, range and fire
			// rate; any other stored value leaves the inspector values as they are.
			WeaponUpgradeStage =PlayerPrefs.GetInt("UpgradeStage15");
			if (WeaponUpgradeStage == 0 )
			{
				damage = 200;
				WeaponSpeed = 10;
				range = 8;
				fireRate = 1.50f;
			}
			if (WeaponUpgradeStage == 1 )
			{
				damage =400;
				WeaponSpeed = 12;
				range = 10;
				fireRate = 1.0f;
			}
			if (WeaponUpgradeStage == 2 )
			{
				damage =600;
				WeaponSpeed = 15;
				range = 15;
				fireRate = 0.8f;
			}
			if (WeaponUpgradeStage == 3 )
			{
				damage =1000;
				WeaponSpeed = 19;
				range = 25;
				fireRate = 0.4f;
			}

			// The game manager is given the stage this weapon loaded with.
			manager.WeaponIndexGrenade = WeaponUpgradeStage;
		}


		myTransform = transform;		
		myAudio = audio;	// cache our audio source
		// Other scripts can read SFX through its public field; it comes from the saved setting.
		SFX = PlayerPrefs.GetInt("SFXOn");	//Are we in the mood to hear sounds
		// This runs after the upgrade stage is applied, so the stage's WeaponSpeed reaches the
		// player on start.
		AmmoBarDrain();
	}

	
	public virtual void OneFire ()
	{
		Player.StartCoroutine(Player.WeaponFireTime(fireRate));
		// Check if we can actually fire.		
		if (Time.time - fireRate > nextFireTime)
			nextFireTime = Time.time - Time.deltaTime;
		
		// Ammo is only spent after FireOneShot's wind-up, so bulletsLeft is still above zero here
		// and the reload check right after this rarely fires; FireOneShot handles the reload
		// itself.
		if( nextFireTime < Time.time && bulletsLeft > shotsPending && clips > 0)
		{	
			//fire one shot
			StartCoroutine(FireOneShot());
			nextFireTime += fireRate;		// update when the next shoot can take place
			// see if we got more ammo in the clip, if not, reload it.
			if ( bulletsLeft <= 0 )
				StartCoroutine(Reload());
		}
		// An empty reserve plays the no-ammo sound on every fire attempt and forces the bar and
		// text to zero.
		if ( clips <= 0 )
		{
			AudioSource.PlayClipAtPoint(NoAmmoSound, myTransform.position, 1.0f);
			AmmoBarDrain();
			BulletsText.text = "0";
			BulletsTextShadow.text = "0";
			var empty = BulletsBar.transform.localScale;
			empty.y = 0;
	    	BulletsBar.transform.localScale = empty;
		}
	}
	
	
	
	//Actual code that fires our bullet
	public virtual IEnumerator FireOneShot ()
	{
		shotsPending++;
		//Play the shot sound
		myAudio.clip = ShotSound;
		myAudio.loop = false;
		myAudio.Play ();	

		SpriteWeapons.Fire ();

		// The projectile spawns one second after the throw animation starts, plus half a second
		// more when Cake is set.
		yield return new WaitForSeconds( 1 );
		
		if(Cake)
			yield return new WaitForSeconds(0.5f);
		
		//Spawn a projectile
		Rigidbody instantiatedProjectile = (Rigidbody)Instantiate(projectile, Gunposition.position, Gunposition.rotation);
		
		// The launch velocity is a fixed local vector of 5 up and 25 forward, so Bulletspeed and
		// range do not change how far the projectile flies.
		instantiatedProjectile.velocity = transform.TransformDirection(new Vector3(0, 5, 25)); 
		
		CameraRecoil.StartCoroutine(CameraRecoil.CamFireRecoil(Recoil));

		//Wait some more
		yield return new WaitForSeconds(0.5f);
		
		// Use up some ammo
		bulletsLeft--;
		shotsPending--;
		AllBullets--;
		manager.ShotsFired = manager.ShotsFired + 1;

		AmmoBarDrain();
		
		//remember when the last shot occured
		m_LastFrameShot = Time.frameCount;
		this.enabled = true;
		if  (clips <= 1)
			SpriteWeapons.IdleNoAmmo();

		// Reloading is checked so this does not start a second reload while one is already
		// running.
		if ( bulletsLeft == 0 && !Reloading && clips > 0 )
			StartCoroutine(Reload());
		
		yield break;
	}


	//Reaload our Gun
	public virtual IEnumerator Reload ()
	{
		if (clips > 0)
		{
			Player.StartCoroutine(Player.ReloadAuto(reloadTime));
			Reloading = true;
			SpriteWeapons.Reload ();
			yield return new WaitForSeconds( reloadTime );
			Reloading = false;
		}
		// This is checked again after the wait, so the clip count is not taken from the reload's
		// start and may have changed during the reload.
		if( clips > 0 )
		{
			clips--;
		// fill up "magazine" with how much ammo we can have in one clip.
			bulletsLeft = bulletsPerClip;
			AmmoBarDrain();
		}
		// Once no clips remain, the clip is emptied and the bar and text are forced to zero.
		if ( clips <= 0 )
		{
			bulletsLeft = 0;
			AmmoBarDrain();
			BulletsText.text = "0";
			BulletsTextShadow.text = "0";
			var empty = BulletsBar.transform.localScale;
			empty.y = 0;
	    	BulletsBar.transform.localScale = empty;
		}
		
	}
	
	//Returns the bullets left in the clip
	public virtual int GetBulletsLeft ()
	{
		return bulletsLeft;	
	}
	
	//Returns the clips left
	public virtual int Getclips()
	{
		return clips;	
	}
	
	//Refilling our Gun (From CigPack) with Ammo
	public virtual void AmmoFill()
	{
		//updating
		var scale = BulletsBar.transform.localScale;
		scale.y=1;
		BulletsBar.transform.localScale = scale;
        AllBullets = AllMaxBullets; 
        bulletsLeft = AllMaxBullets;
        clips = MaxClipsAmmo;
		// This sets the magazine to a single clip, overwriting the total assigned two lines
		// earlier.
		bulletsLeft = bulletsPerClip;
        SpriteWeapons.IdleYesAmmo();
		AmmoBarDrain();
	}


}
