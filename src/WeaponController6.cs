/*
 * Runs one hitscan firearm. Start applies upgrade-stage stats when MachineGun is set, fills the
 * clip and ammo totals, and draws the HUD through AmmoBarDrain. Each Fire call schedules
 * FireOneShot coroutines against nextFireTime, so shots keep pace with elapsed time at fireRate.
 * Each shot plays its feedback, waits 0.1 s, raycasts into the enemy, wall and two destructible
 * layers, then spends a bullet and starts Reload when the clip is empty. shotsPending links Fire
 * and FireOneShot so Fire starts no more shots than bulletsLeft covers, and AmmoFill restores
 * every counter to its maximum.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WeaponController6 : MonoBehaviour
{
	public float damage = 5;    
	public float WeaponSpeed;
	public float range = 100;   
	/// <summary>
	/// Seconds between shots. Fire adds it to nextFireTime for each shot it starts, so 0.1 allows
	/// at most ten shots per second.
	/// </summary>
	public float fireRate = 0.05f; 
	public float Recoil = 0.1f;  
	public int bulletsPerClip = 30;  
	/// <summary>
	/// Spare clips. Reload uses one for each refill, and Fire starts no shots once this reaches
	/// zero.
	/// </summary>
	public int clips = 30;      
	/// <summary>
	/// Clip count that AmmoFill restores. Start multiplies it by bulletsPerClip to get
	/// AllMaxBullets, for example 30 × 30 = 900 with the field defaults.
	/// </summary>
	public int MaxClipsAmmo = 30;
	public float reloadTime = 2;

	public Transform Gunposition;
	public int bulletsLeft;  
	private int clipsLeft;   //This Wont Be Used
	/// <summary>
	/// Game time at which the next shot is due.
	/// </summary>
	private float nextFireTime;
	// Shots FireOneShot has started but not yet counted in bulletsLeft.
	private int shotsPending;
	/// <summary>
	/// Frame number of the most recently completed shot, set at the end of FireOneShot.
	/// </summary>
	private int m_LastFrameShot = -1;

	public FirstPersonControl Player;
	public spritesweaponselect SpriteWeapons;
	public camRecoil CameraRecoil;
	/// <summary>
	/// True only during Reload's wait. FireOneShot checks it so that emptying the clip during a
	/// reload does not start a second reload.
	/// </summary>
	public bool Reloading;
	
	private GameManager manager;
	public PackedSprite BulletsBar;

	public int DeathAnimation;
	public int HeadDeathAnimation;


	public CentralController WallImpactSpawner;
	public CentralController EnemyHitSpawner;
	public CentralController DestructibleSpawner;
	public CentralController BrownDestructibleSpawner;

	/// <summary>
	/// Rounds left across all clips. Each shot takes one, and AmmoBarDrain uses it to set the bar
	/// height.
	/// </summary>
	public int AllBullets;
	public int AllMaxBullets;
	public bool MachineGun;
	public bool SubMachineGun;
	public bool M60MachineGun;

	private AudioSource myAudio;
	private AudioClip ShotSound;
	private AudioClip ReloadSound;
	public AudioClip BreakSound;
	public AudioClip NoAmmoSound;
	/// <summary>
	/// Read from PlayerPrefs in Start. A value of -1 mutes the break sound in FireOneShot.
	/// </summary>
	public int SFX;

	/// <summary>
	/// Time the break sound last played. FireOneShot keeps these sounds at least 5 seconds apart.
	/// </summary>
	float timeSinceLastPlay;
	Transform myTransform;

	public TextMesh BulletsText;
	public int bulletsLeftText;

	public TextMesh BulletsTextShadow;
	public int WeaponUpgradeStage;

	/// <summary>
	/// Shows bulletsLeft as text, clamped at zero. Sets the bar's y scale to
	/// AllBullets/AllMaxBullets, clamped to 0..1, so 450/900 gives 0.5. Also sets the player's
	/// forward speed to WeaponSpeed, with backward and sideways speed two less.
	/// </summary>
	public virtual void AmmoBarDrain()
	{
		bulletsLeftText = bulletsLeft;
		if (bulletsLeftText <= 0)
		{
			bulletsLeftText = 0;
		}

        BulletsText.text = (bulletsLeftText).ToString();
		BulletsTextShadow.text = (bulletsLeftText).ToString();
		
		Vector3 scale = BulletsBar.transform.localScale;
		// The float cast avoids integer division, which would give 0 for every partial amount.
		scale.y = (float)AllBullets / AllMaxBullets;
		BulletsBar.transform.localScale = scale;
		// This is a negated test, so any value not below 1, including an infinite ratio, is
		// clamped to 1.
		if (!(BulletsBar.transform.localScale.y < 1))
		{
			scale = BulletsBar.transform.localScale;
			scale.y = 1;
			BulletsBar.transform.localScale = scale;
		}
		if (!(BulletsBar.transform.localScale.y > 0))
		{
			scale = BulletsBar.transform.localScale;
			scale.y = 0;
			BulletsBar.transform.localScale = scale;
		}
		Player.forwardSpeed = WeaponSpeed;
		Player.backwardSpeed = WeaponSpeed - 2;
		Player.sidestepSpeed = WeaponSpeed - 2;
	}

	public virtual void Start()
	{
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
		// Stats override the inspector values only for the MachineGun variant. A stage outside 0
		// to 3 keeps the inspector values.
		if(gameObject.active && MachineGun == true)
		{
			ShotSound = (AudioClip)UnityEngine.Resources.Load("sound/newsound/21_Uzi_Fire", typeof(AudioClip));
			ReloadSound = (AudioClip)UnityEngine.Resources.Load("sound/newsound/21_Uzi_Reload", typeof(AudioClip));
			// PlayerPrefs.GetInt returns 0 when the key is missing, so a fresh save gets the stage
			// 0 stats.
			WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage21");
			
			//there are four upgrade stages
			if(WeaponUpgradeStage == 0)
			{
				damage = 6;
				WeaponSpeed = 9;
				range = 55;
				fireRate = 0.2f;
			}
			if(WeaponUpgradeStage == 1)
			{
				damage = 20;
				WeaponSpeed = 11;
				range = 75;
				fireRate = 0.1f;
				// Stage 0 keeps the inspector clip count. Stages 1 to 3 set both clip fields to
				// 10, 12 and 14.
				clips = 10;
				MaxClipsAmmo  = 10;
			}
			if(WeaponUpgradeStage == 2)
			{
				damage = 50;
				WeaponSpeed = 14;
				range = 100;
				fireRate = 0.08f;
				//+2 clips
				clips = 12;
				MaxClipsAmmo  = 12;
			}
			if(WeaponUpgradeStage == 3)
			{
				damage = 100;
				WeaponSpeed = 19;
				range = 150;
				fireRate = 0.06f;
				
				//+2  clips
				clips = 14;
				MaxClipsAmmo = 14;
			}
		}
		myTransform = transform;
		myAudio = audio;
		SFX = PlayerPrefs.GetInt("SFXOn");
		timeSinceLastPlay = Time.time;
		// The loaded clip and the spare clips both start full.
		bulletsLeft = bulletsPerClip;
        clipsLeft = clips;
		
		// Total capacity. At stage 2 with 30 rounds per clip, this is 30 × 12 = 360.
		AllMaxBullets = (				bulletsPerClip * MaxClipsAmmo	);
		AllBullets = AllMaxBullets;
		AmmoBarDrain();
	}

	// A switch away deactivates the weapon and stops FireOneShot before it counts its shot.
	public virtual void OnDisable()
	{
		if (!gameObject.active)
			shotsPending = 0;
	}

	public virtual void Fire()
	{

		// This coroutine is started on Player, so it belongs to that behaviour and not to this
		// weapon.
		Player.StartCoroutine(Player.WeaponFireTime(fireRate));


		// After a pause longer than fireRate, the schedule restarts one frame back so the loop
		// fires one shot now, not a burst for the idle time. For example, with Time.time 10,
		// deltaTime 0.02 and fireRate 0.1, nextFireTime 9.98 fires once and becomes 10.08.
		if (Time.time - fireRate > nextFireTime)
			nextFireTime = Time.time - Time.deltaTime;

		// Each iteration starts a shot coroutine, but bulletsLeft only drops after that
		// coroutine's 0.1s wait, so within one call the loop ends when nextFireTime passes
		// Time.time or shotsPending reaches bulletsLeft.
		while( nextFireTime < Time.time && bulletsLeft > shotsPending && clips > 0) 
		{
			StartCoroutine(FireOneShot());   //thats the coroutine
			
			nextFireTime += fireRate;

			if(bulletsLeft == 0)
			{
				StartCoroutine(Reload());
			}
		}
		// With no clips left, each Fire call plays the empty sound and sets the counter text to
		// zero.
		if(clips <= 0){
		
		AudioSource.PlayClipAtPoint(NoAmmoSound, myTransform.position, 1.0f);
		Vector3 scale = BulletsBar.transform.localScale;
			scale.y = 0;
			BulletsBar.transform.localScale = scale;
		AmmoBarDrain();
		BulletsText.text = "0";
			BulletsTextShadow.text = "0";
		}
	}

	public virtual void OneFire()
	{

	}

	/// <summary>
	/// Gives fire feedback at once, resolves hits 0.1 s later, then does the ammo bookkeeping.
	/// </summary>
	public virtual IEnumerator FireOneShot()
	{
		shotsPending++;
		Vector3 direction = transform.TransformDirection(Vector3.forward);
		RaycastHit hit = new RaycastHit();
        RaycastHit hit01 = new RaycastHit();
		
		// Each mask has a single bit set, so each raycast below tests only layer 11, 12, 13 or 14.
		int EnemylayerMask = 1 << 11;
		int geometrylayerMask = 1 << 12;
		int DestructiblelayerMask = 1 << 13;
		int DestructiblelayerMaskBrown = 1 << 14;

		myAudio.clip = ShotSound;
		myAudio.loop = false;
        myAudio.Play();


		// Muzzle sprite and camera recoil play only while clips remain.
		if(clips > 0){
			SpriteWeapons.Fire();
			CameraRecoil.StartCoroutine(CameraRecoil.CamFireRecoil(Recoil));
		}
		// direction was taken before this wait, but Gunposition is read after it, so rays start
		// from where the gun is now.
		yield return new WaitForSeconds(0.1f);

		// A wall impact needs both rays, set 3 units to each side along world x, to hit geometry.
		// Both effects use the first ray's normal.
		if( Physics.Raycast(Gunposition.position + new Vector3(3, 0,0),direction, out hit, range, geometrylayerMask) && Physics.Raycast(Gunposition.position + new Vector3(-3, 0, 0),direction, out hit01, range, geometrylayerMask))
		{
			Quaternion GeometryImpactupdate = Quaternion.FromToRotation(Vector3.forward, hit.normal);
			
			WallImpactSpawner.StartCoroutine(WallImpactSpawner.SpawnPrefab(hit.point, GeometryImpactupdate));
            WallImpactSpawner.StartCoroutine(WallImpactSpawner.SpawnPrefab(hit01.point, GeometryImpactupdate));
        }

		//Sending Damage
		if(Physics.Raycast(Gunposition.position, direction, out hit, range, EnemylayerMask) || Physics.Raycast(Gunposition.position + new Vector3(2, 0,0), direction, out hit, range, EnemylayerMask) || Physics.Raycast(Gunposition.position + new Vector3(-2, 0, 0), direction, out hit, range, EnemylayerMask))
		{
			// hit holds the first enemy ray that struck, trying centre, then +2, then −2 along x,
			// because || stops at the first success. A world y of 1.7 splits body hits from head
			// hits.
			if(hit.point.y <= 1.7f)
			{
				
			Vector3 HitPositionBody = hit.point + new Vector3(Random.Range(-0.2f, 0.2f), 0,0);
			// Each message is sent with DontRequireReceiver, so a collider whose object and
			// parents handle none of them is ignored without error.
			hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			hit.collider.SendMessageUpwards("HitFromWeapon", DeathAnimation, SendMessageOptions.DontRequireReceiver);
			hit.collider.SendMessageUpwards("GetSmallHit", SendMessageOptions.DontRequireReceiver);

			Quaternion BodyImpactupdate = Quaternion.FromToRotation(Vector3.forward, hit.normal);
			EnemyHitSpawner.StartCoroutine(EnemyHitSpawner.SpawnPrefab(HitPositionBody, BodyImpactupdate));
				
			manager.ShotsHit += 1;
			}
			else if(hit.point.y > 1.7f)
			{
				hit.collider.SendMessageUpwards("HitHeadFromWeapon", HeadDeathAnimation, SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessageUpwards("ApplyHeadDamage", damage, SendMessageOptions.DontRequireReceiver);
			
				manager.ShotsHit += 1;
			
				Quaternion BodyImpactupdate = Quaternion.FromToRotation(Vector3.forward, hit.normal);
				EnemyHitSpawner.StartCoroutine(EnemyHitSpawner.SpawnPrefab(hit.point, BodyImpactupdate));
			}
		}

		// Destructibles are tested with a centre ray whatever the enemy result was, so one shot
		// can affect several layers.
		if( Physics.Raycast(Gunposition.position,direction, out hit,range, DestructiblelayerMask))
		{// Break Destructible
			
			Transform hitTransform = hit.collider.transform;
			// Local x picks the part to break: −0.5 or less is left, 0.5 or more is right,
			// anything between is middle. For example, local x 0.7 sends DestroyRight.
			Vector3 relativePoint = hitTransform.InverseTransformPoint(hit.point);
			
			Quaternion BoxImpactupdate = Quaternion.FromToRotation(Vector3.forward, hit.normal);
			
			Vector3 HitPosition = hit.point + new Vector3(Random.Range(-0.5f, 0.5f), 0,0);
			
			if(relativePoint.x <= -0.5f)
			{
				hit.collider.SendMessageUpwards("DestroyLeft", damage, SendMessageOptions.DontRequireReceiver);
			
				DestructibleSpawner.StartCoroutine(DestructibleSpawner.SpawnPrefab(HitPosition, BoxImpactupdate));
			}
			
			if(relativePoint.x > -0.5f && relativePoint.x < 0.5f)
			{
				hit.collider.SendMessageUpwards("DestroyMid", damage, SendMessageOptions.DontRequireReceiver);
				
				DestructibleSpawner.StartCoroutine(DestructibleSpawner.SpawnPrefab(HitPosition, BoxImpactupdate));
			}
			
			if(relativePoint.x >= 0.5f)
			{
				hit.collider.SendMessageUpwards("DestroyRight", damage, SendMessageOptions.DontRequireReceiver);
				
				DestructibleSpawner.StartCoroutine(DestructibleSpawner.SpawnPrefab(HitPosition, BoxImpactupdate));
			}
			
			int MinimumTimeBetweenPlays;
			MinimumTimeBetweenPlays = 5;
			// The break sound has a 70% chance to play, and only if at least 5 s have passed since
			// the last one and SFX is not −1.
			if (Random.value < 0.7f)
			{
				if (Time.time > MinimumTimeBetweenPlays + timeSinceLastPlay && SFX != -1) 
				{
					AudioSource.PlayClipAtPoint(BreakSound,HitPosition, 0.5f);
					timeSinceLastPlay = Time.time;
				}
			}
		}
		if( Physics.Raycast(Gunposition.position, direction, out hit,range, DestructiblelayerMaskBrown))
		{ //Break Destructible 01

			Transform hitTransform01 = hit.collider.transform;
			Vector3 relativePoint = hitTransform01.InverseTransformPoint(hit.point);

			Quaternion BoxImpactupdate = Quaternion.FromToRotation(Vector3.forward, hit.normal);
			// The effect is raised 1 unit and moved randomly up to ±0.5 along x.
			Vector3 HitPosition = hit.point + new Vector3(Random.Range(-0.5f, 0.5f), 1,0);

			// For this variant the side parts also need local y above 1.2. A low hit at either
			// side breaks nothing and spawns no effect, while the middle has no height condition.
			if(relativePoint.x <= -0.5f  && relativePoint.y > 1.2f)
			{
				hit.collider.SendMessageUpwards("DestroyLeft", damage, SendMessageOptions.DontRequireReceiver);
				
				BrownDestructibleSpawner.StartCoroutine(BrownDestructibleSpawner.SpawnPrefab(HitPosition, BoxImpactupdate));
			}
			
			if(relativePoint.x > -0.5f && relativePoint.x < 0.5f)
			{
				hit.collider.SendMessageUpwards("DestroyMid", damage, SendMessageOptions.DontRequireReceiver);
				
				BrownDestructibleSpawner.StartCoroutine(BrownDestructibleSpawner.SpawnPrefab(HitPosition, BoxImpactupdate));
			}
			
			if(relativePoint.x >= 0.5f && relativePoint.y > 1.2f)
			{
				hit.collider.SendMessageUpwards("DestroyRight", damage, SendMessageOptions.DontRequireReceiver);
				
				BrownDestructibleSpawner.StartCoroutine(BrownDestructibleSpawner.SpawnPrefab(HitPosition, BoxImpactupdate));
			}
	
			int MinimumTimeBetweenPlays;
			MinimumTimeBetweenPlays = 5;
			// Same 5 s spacing and SFX check as above, but with a 50% chance.
			if (Random.value < 0.5f && Time.time > MinimumTimeBetweenPlays + timeSinceLastPlay && SFX != -1) 
			{
				AudioSource.PlayClipAtPoint(BreakSound,HitPosition, 0.5f);
				timeSinceLastPlay = Time.time;
			}
		}

		// Ammo is spent after the raycasts and the 0.1s delay, so the reload below starts only
		// when the clip's last shot lands.
		AllBullets -= 1;
		bulletsLeft -= 1;
		shotsPending--;
		// ShotsFired counts every completed shot, while ShotsHit counts only enemy hits.
		manager.ShotsFired += 1;
		AmmoBarDrain();

			m_LastFrameShot = Time.frameCount;
			enabled = true;
			// Only the shot that empties the clip starts Reload, and not while a reload is already
			// running.
			if (bulletsLeft == 0 && !Reloading)
			{
				StartCoroutine(Reload());
			}    
	}

	/// <summary>
	/// Waits reloadTime with animation and sound, then uses one spare clip to refill bulletsLeft.
	/// clips is read again after the wait, so a change made during it, such as by AmmoFill, is
	/// taken into account.
	/// </summary>
	public virtual IEnumerator Reload()
	{
		if (clips > 0)
		{
			Player.StartCoroutine(Player.ReloadAuto(reloadTime));
			Reloading = true;
			SpriteWeapons.Reload();
			myAudio.clip = ReloadSound;
			myAudio.loop = false;
			myAudio.Play();

			yield return new WaitForSeconds(reloadTime);
			Reloading = false;
		}
		if (clips > 0)
		{
			clips -= 1;
			bulletsLeft = bulletsPerClip;
			AmmoBarDrain();
		}
		// Empty state: the counter, the text and the bar go to zero.
		if (clips <= 0)
		{
			bulletsLeft = 0;
			AmmoBarDrain();
			BulletsText.text = "0";
			BulletsTextShadow.text = "0";
			
			Vector3 scale = BulletsBar.transform.localScale;
			scale.y = 0;
			BulletsBar.transform.localScale = scale;
		}
	}

	public virtual int GetBulletsLeft()
	{
		return bulletsLeft;
	}

	public virtual int Getclips()
	{
		return clips;
	}

	/// <summary>
	/// Restores the loaded clip, spare clips and total rounds to their maxima and redraws the HUD.
	/// Reloading is left unchanged, so a Reload already waiting still finishes and uses one clip.
	/// </summary>
	public virtual void AmmoFill()
	{
		Vector3 scale = BulletsBar.transform.localScale;
		scale.y = 1;
		BulletsBar.transform.localScale = scale;
		AllBullets = AllMaxBullets;
		clips = MaxClipsAmmo;
		bulletsLeft = bulletsPerClip;
		AmmoBarDrain();
	}
}
