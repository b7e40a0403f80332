/*
 * Drives a charge-style flame weapon. OneFire starts the flame, sprite and start sound while the
 * trigger is held. Fire paces shots by fireRate and launches one FireOneShot coroutine per shot.
 * ChargeEnded stops the flame and starts a slow ammo refill. Each shot waits, damages enemies in a
 * forward cone within DamageRadius and raycasts at two destructible-wall layers, then decrements
 * bulletsLeft and refreshes the bar and player speeds through AmmoBarDrain. These coroutines share
 * flags (ChargeBegan, AfterFire, Reloading, YesFire, NotFire) and the shotsPending count, and
 * Start must run first to set the upgrade stats, fill the clip and cache myAudio and myTransform.
 */
using System.Collections;
using UnityEngine; 

[System.Serializable]
public class FlameThrower : MonoBehaviour {

	public float damage = 5.0f;
	public float WeaponSpeed; // Each Weapon Has Different Movement Speed

	public float range = 100.0f;
	public float fireRate = 0.05f;		// Rate of fire

	public float BeforeFTime = 1.0f;

	public float Recoil = 0.1f;
	
	public float bulletsPerClip = 30;		// Bullets per clip
	
	public int clips = 30;					// Starting clips
	public int MaxClipsAmmo = 30;

	public float reloadTime = 2.0f;			// Reloading takes 2 seconds

	public int Bulletspeed = 1000;			// Tracer bullet speed

	public Transform Gunposition;			// Assign this E.g. to a point in front of the camera
	
	/// <summary>
	/// Kept as a float because AmmoRise02 refills it in fractional steps; AmmoBarDrain truncates it
	/// for display.
	/// </summary>
	public float bulletsLeft; 				// Bullets left in the clip
	int clipsLeft;							// Clips left to use
	/// <summary>
	/// Time the next shot is due; Fire advances it by fireRate per shot and pulls it forward when
	/// it has fallen behind.
	/// </summary>
	float nextFireTime = 0.0f;				
	// Shots FireOneShot has started but not yet counted in bulletsLeft.
	int shotsPending;
	
	int m_LastFrameShot = -1;

	public FirstPersonControl	Player;
	public spritesweaponselect SpriteWeapons;
	public camRecoil CameraRecoil;

	public bool Reloading; // Are we currently reloading?

	GameManager manager;	

	public bool YesFire;
	public bool NotFire;
	
	public PackedSprite BulletsBar;
	
	public int DeathAnimation;
	public int HeadDeathAnimation;
	public CentralController SpawnerOne;
	public CentralController SpawnerTwo;
	public CentralController DestructibleSpawner;
	public CentralController BrownDestructibleSpawner;


	public bool MiniGun;
	public bool  UsesUpgrades;
	
	public bool StartSoundPlaying;
    public bool ShotSoundPlaying;
	
	private AudioSource myAudio;
	
	private AudioClip ShotSound;
	private AudioClip ReloadSound;
	private AudioClip StartSound;
	private AudioClip IdleSound;
	private AudioClip EndSound;
	
	public AudioClip BreakSound;
	public int SFX;
	
	private float timeSinceLastPlay;
	private Transform myTransform;
	
	public TextMesh BulletsText;
	public int bulletsLeftText;
	public TextMesh BulletsTextShadow;
	
	public FlameThrowerParticle Flame;
	
	public bool ChargeBegan;
	
	/// <summary>
	/// Start overwrites this with range, so the enemy sphere and the wall raycasts reach the same
	/// distance.
	/// </summary>
	public float DamageRadius = 25f;
	/// <summary>
	/// Bounds on the dot product tested in FireOneShot; an enemy counts only when its dot lies
	/// strictly between FrontAngle and SideAngle.
	/// </summary>
	public float FrontAngle = -1;
	public float SideAngle = -0.8f;
	
	public bool HitEnemy;
	
	/// <summary>
	/// Set by ChargeEnded for fireRate seconds, during which OneFire will not start the flame and
	/// PlaySound will not start the loop sound.
	/// </summary>
	public bool AfterFire;
	
	public int WeaponUpgradeStage;
	
	public float Charge;
	
	
	// Updates the text on the ammo bar
	public virtual void AmmoBarDrain()
	{

		// The cast truncates, so a regenerating 7.9 shows as 7; negative counts show as 0.
		bulletsLeftText = (int)bulletsLeft;
		if(bulletsLeftText <= 0)
			bulletsLeftText = 0;

		if(UsesUpgrades)
		{
			BulletsText.text =" ";
			BulletsTextShadow.text =" ";
		}
		// When both flags are set this branch runs last, so the number wins over the blank text.
		if(MiniGun)
		{
			BulletsText.text = bulletsLeftText.ToString();
			BulletsTextShadow.text = bulletsLeftText.ToString();
		}

		var scale = BulletsBar.transform.localScale;
		// Bar height is the fraction of the clip left, e.g. 7.5 of 15 gives 0.5. It is clamped to
		// 0..1 below because AmmoRise02 calls this before its own clamp.
		scale.y = bulletsLeft/bulletsPerClip;
		BulletsBar.transform.localScale = scale;
		
		if(BulletsBar.transform.localScale.y > 1)
		{
		scale = BulletsBar.transform.localScale;
		scale.y = 1;
		BulletsBar.transform.localScale = scale;
		}			
        		
		if(BulletsBar.transform.localScale.y < 0)
		{
		scale = BulletsBar.transform.localScale;
		scale.y = 0;
		BulletsBar.transform.localScale = scale;
		}	

		// Runs on every bar update, so speeds follow the current stage: stage 2 gives 14 forward
		// and 12 backward and sideways.
		Player.forwardSpeed = WeaponSpeed;
		Player.backwardSpeed = WeaponSpeed -2;
		Player.sidestepSpeed = WeaponSpeed -2;
	}

	public virtual void Awake()
	{
		audio.Stop();
	}
	
	// A switch away deactivates the weapon and stops FireOneShot before it counts its shot.
	public virtual void OnDisable()
	{
		// Only a deactivated GameObject stops coroutines. If just this component is disabled,
		// pending FireOneShot coroutines keep running and decrement the count themselves, so it is
		// left alone.
		if (!gameObject.active)
			shotsPending = 0;
	}
	
	public virtual void Start ()
	{
		manager = (GameManager)FindObjectOfType(typeof(GameManager));

		if(this.gameObject.active == true)
		{
			if(MiniGun)
			{
				ShotSound = (AudioClip)Resources.Load("sound/05ShotSound", typeof(AudioClip));
				StartSound = (AudioClip)Resources.Load("sound/05StartSound", typeof(AudioClip));
				ReloadSound = (AudioClip)Resources.Load("sound/05ReloadSound", typeof(AudioClip));	
			}	
			
			if(UsesUpgrades)
			{
				ShotSound = (AudioClip)Resources.Load("sound/newsound/18_FlameThrower_FlamesLoop02", typeof(AudioClip));
				EndSound = (AudioClip)Resources.Load("sound/newsound/18_FlameThrower_End", typeof(AudioClip));
				StartSound = (AudioClip)Resources.Load("sound/newsound/18_FlameThrower_Start", typeof(AudioClip));	
				IdleSound = (AudioClip)Resources.Load("sound/11IdleSound", typeof(AudioClip));
				
				// A missing key reads as 0 and gives the stage 0 stats; a stage outside 0..3 keeps
				// the inspector values.
				WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage18");

				if(WeaponUpgradeStage == 0)
				{
					damage = 35;
					WeaponSpeed = 8;
					range = 10;
					fireRate = 0.4f;
					bulletsPerClip = 15;
				}
				
				if(WeaponUpgradeStage == 1)
				{
					damage = 55;
					WeaponSpeed = 10;
					range = 15;
					fireRate = 0.08f;
					bulletsPerClip = 40;
				}
				
				if(WeaponUpgradeStage == 2)
				{
					damage = 100;
					WeaponSpeed = 14;
					range = 25;
					fireRate = 0.05f;
					bulletsPerClip = 75;
				}
				
				if(WeaponUpgradeStage == 3)
				{
					damage = 200;
					WeaponSpeed = 17;
					range = 45;
					fireRate = 0.02f;
					bulletsPerClip = 60;
				}
			}
		
		}
		
		
		DamageRadius = range;
		
		bulletsLeft = bulletsPerClip;
		clipsLeft = clips;
		
		AmmoBarDrain();
		
		myTransform = transform;
		myAudio = audio; 
		
		// The break-sound throttle in FireOneShot measures from here, so no wall-break sound plays
		// in the first 5 seconds.
		timeSinceLastPlay = Time.time;
		
		
	}
	
	public virtual void LoopSound()
	{
		if(this.gameObject.active == true)
		{
			// Stops whatever is playing and only arms the flags; nothing is played here.
			// StartSoundPlaying stays set until a FireTrue timer clears it, so a second call
			// before then only stops the audio.
			myAudio.Stop();
			if(UsesUpgrades == true && SFX != -1)
			{
				if(StartSoundPlaying == false && ShotSoundPlaying == false)
				{
				StartSoundPlaying = true;
				myAudio.loop = true;
				}
			}
		}	
	}
	
	public virtual void Fire ()
	{
			// These player coroutines start on every call, even when no shot is due this frame.
			Player.StartCoroutine(Player.BeforeFireTime());
			Player.StartCoroutine(Player.WeaponFireTime(fireRate));
		
		// After a pause, nextFireTime below is pulled up to one frame ago so shots do not pile up.
		// With Time.time 10, deltaTime 0.1 and fireRate 0.02, the loop fires at 9.9, 9.92, 9.94,
		// 9.96 and 9.98: five shots this frame.
		NotFire = false;
		// Check if we are firing too fast
		if (Time.time - fireRate > nextFireTime)
			nextFireTime = Time.time - Time.deltaTime;


		// Fire bullets according to the fireRate
		while (nextFireTime < Time.time && bulletsLeft > shotsPending && clips > 0 ) {
			// The loop test bulletsLeft > shotsPending keeps shots that have started but are not
			// yet counted within the clip: with 2 bullets and 2 shots still waiting, no third shot
			// starts.
			StartCoroutine(FireOneShot());
			
			YesFire = true;
			Charge = 0;
			StartCoroutine(FireTrue());
			
			
			nextFireTime += fireRate;
			
			if(bulletsLeft <= 0)
			StartCoroutine(Reload());
		}
	}
	public virtual IEnumerator PlaySound()
	{
		myAudio.clip = StartSound;
		myAudio.loop = false;
		myAudio.Play();
		
		// Waits for the whole start clip. If the trigger was released meanwhile, ChargeEnded has
		// cleared ChargeBegan and the loop never starts.
		yield return new WaitForSeconds(myAudio.clip.length);
		
		if(AfterFire == false && ChargeBegan == true)
		{
		myAudio.clip = ShotSound;
		myAudio.loop = true;
		myAudio.Play();
		}
	}	
	
	public virtual void OneFire ()
	{
	// Set even when the checks below fail, which also halts any AmmoRise02 refill while the
	// trigger is down.
	ChargeBegan = true;
		if(AfterFire == false && ChargeBegan == true && bulletsLeft > 0 && Reloading == false)
		{
			SpriteWeapons.Fire();

			StartCoroutine(PlaySound());
			
			Flame.StartFlame();
		}
	}

	public virtual IEnumerator FireOneShot ()
	{
		// Counted before the first yield, so Fire sees it in the same frame it starts the shot.
		shotsPending++;
		// Calculate a vector pointing from our location to the point we hit.
		Vector3 direction = transform.TransformDirection(Vector3.forward);
		RaycastHit hit = new RaycastHit();

		// Each mask selects a single layer: enemies, destructible walls and brown destructible
		// walls.
		int EnemylayerMask = 1 << 11;
		int DestructiblelayerMask = 1 << 13;
		int DestructiblelayerMaskBrown = 1 << 14;
		
		if (clips > 0)
		CameraRecoil.StartCoroutine(CameraRecoil.CamFireRecoil(Recoil));
		
		// Direction was fixed above, before this wait, but positions are read after it, so the
		// wall raycasts use the aim from trigger time.
		yield return new WaitForSeconds(0.1f);

	

		Vector3 explosionPosition = myTransform.position;
		Collider[] colliders = Physics.OverlapSphere (explosionPosition, DamageRadius, EnemylayerMask);
		foreach (Collider hit2 in colliders) {
			// check if the hit is directly in front of the player
			Vector3 heading = (myTransform.position - hit2.collider.transform.position).normalized;
			Vector3 sightView = myTransform.TransformDirection (Vector3.forward);
			// The heading points from the enemy to the player, so an enemy straight ahead gives a
			// dot near -1. With SideAngle -0.8, only enemies within about 37 degrees of forward
			// pass: 30 degrees off gives about -0.87, and 45 degrees about -0.71.
			float dot = Vector3.Dot(sightView, heading);
			if(dot < SideAngle &&  dot > FrontAngle)
			{
			HitEnemy = true;
			// The wait sits inside the loop, so each enemy hit adds 0.2 s before the next one is
			// handled and before the shot is counted; three enemies delay the decrement by 0.6 s.
			yield return new WaitForSeconds(0.2f);
			hit2.collider.SendMessageUpwards("HitFromMelee", SendMessageOptions.DontRequireReceiver);
			hit2.collider.SendMessageUpwards("HitFromWeapon", DeathAnimation, SendMessageOptions.DontRequireReceiver);
			hit2.collider.SendMessageUpwards("FlameThrowerColor", DeathAnimation, SendMessageOptions.DontRequireReceiver);
			hit2.collider.SendMessageUpwards("GetSmallHit", SendMessageOptions.DontRequireReceiver);
			hit2.collider.SendMessageUpwards("HitHeadFromWeapon", HeadDeathAnimation, SendMessageOptions.DontRequireReceiver);
			hit2.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			
			 manager.ShotsHit++;		
			}
	
		}

		// Break sounds from both wall layers share timeSinceLastPlay, so one sound blocks both for
		// 5 seconds.
		int minTimeBetweenPlays = 5;

		if (Physics.Raycast (Gunposition.position, direction, out hit, range, DestructiblelayerMask)) {
			Transform hitTransform = hit.collider.transform;
			// The hit point in the wall's local space picks the section: x of -0.5 or less is
			// left, 0.5 or more is right, and anything between is mid.
			Vector3 relativePoint = hitTransform.InverseTransformPoint(hit.point);
			
			Quaternion rotation01 = Quaternion.FromToRotation (Vector3.forward, hit.normal);
			
			// Debris spawns up to half a unit to either side of the hit and 0.3 above it.
			Vector3 HitPosition = hit.point + new Vector3(Random.Range(-0.5f, 0.5f),0.3f,0);
			
			
			if(relativePoint.x <= -0.5f) {
			hit.collider.SendMessageUpwards("DestroyLeft", damage, SendMessageOptions.DontRequireReceiver);
			DestructibleSpawner.StartCoroutine(DestructibleSpawner.SpawnPrefab(HitPosition,rotation01));
			}
			
			if(relativePoint.x > -0.5f && relativePoint.x < 0.5f) {
			hit.collider.SendMessageUpwards("DestroyMid", damage, SendMessageOptions.DontRequireReceiver);
			DestructibleSpawner.StartCoroutine(DestructibleSpawner.SpawnPrefab(HitPosition,rotation01));
			}

			if(relativePoint.x >= 0.5f) {
			hit.collider.SendMessageUpwards("DestroyRight", damage, SendMessageOptions.DontRequireReceiver);
			DestructibleSpawner.StartCoroutine(DestructibleSpawner.SpawnPrefab(HitPosition,rotation01));
			}
			
				
				// Plays with a 70% chance, and only when 5 seconds have passed since the last
				// break sound and SFX is not -1.
				if(Random.value < 0.7f && Time.time > minTimeBetweenPlays + timeSinceLastPlay && SFX != -1)
				{
					AudioSource.PlayClipAtPoint(BreakSound, HitPosition, 0.5f);
					timeSinceLastPlay = Time.time;
				}
						
			
		}
		
		
		// Reuses hit, so the result of the raycast above is overwritten here.
		if (Physics.Raycast (Gunposition.position, direction, out hit, range, DestructiblelayerMaskBrown)) {
			Transform hitTransform01 = hit.collider.transform;
			Vector3 relativePoint01 = hitTransform01.InverseTransformPoint(hit.point);
			
			Quaternion rotation01 = Quaternion.FromToRotation (Vector3.forward, hit.normal);
			
			Vector3 HitPosition01 = hit.point + new Vector3(Random.Range(-0.5f, 0.5f),1,0);
		
			
			// Side sections of brown walls break only when hit above local y 1.2; the middle
			// breaks at any height.
			if(relativePoint01.x <= -0.5f && relativePoint01.y > 1.2f) {
			hit.collider.SendMessageUpwards("DestroyLeft", damage, SendMessageOptions.DontRequireReceiver);
			BrownDestructibleSpawner.StartCoroutine(BrownDestructibleSpawner.SpawnPrefab(HitPosition01,rotation01));
			}
			
			if(relativePoint01.x > -0.5f && relativePoint01.x < 0.5f) {
			hit.collider.SendMessageUpwards("DestroyMid", damage, SendMessageOptions.DontRequireReceiver);
			BrownDestructibleSpawner.StartCoroutine(BrownDestructibleSpawner.SpawnPrefab(HitPosition01,rotation01));
			}

			if(relativePoint01.x >= 0.5f  && relativePoint01.y > 1.2f) {
			hit.collider.SendMessageUpwards("DestroyRight", damage, SendMessageOptions.DontRequireReceiver);
			BrownDestructibleSpawner.StartCoroutine(BrownDestructibleSpawner.SpawnPrefab(HitPosition01,rotation01));
			}
			
				if(Random.value < 0.5f && Time.time > minTimeBetweenPlays + timeSinceLastPlay && SFX != -1)
				{
					AudioSource.PlayClipAtPoint(BreakSound, HitPosition01, 0.5f);
					timeSinceLastPlay = Time.time;
				}			
			
		}
		
		
		// Counted only after all the waits, which is why Fire compares bulletsLeft with
		// shotsPending.
		bulletsLeft--;
		shotsPending--;
		
		manager.ShotsFired++;		
		
		AmmoBarDrain();
		StartCoroutine(NotFireTime());
		m_LastFrameShot = Time.frameCount;
		// Reload sets Reloading before its first yield, so another shot finishing during the
		// reload wait sees it and does not start a second reload.
		enabled = true;
		
		// Reload gun in reload Time
		if (bulletsLeft <= 0 && Reloading == false)
			StartCoroutine(Reload());
	}
	
	public virtual IEnumerator ChargeEnded()
	{
	AfterFire = true;
	
	Flame.EndFlame();
	
	ChargeBegan = false;
	AmmoBarDrain();
	
	StartCoroutine(AmmoRise02());
			SpriteWeapons.Idle();
	myAudio.clip = EndSound;
	myAudio.loop = false;
	myAudio.Play();
	
	Player.beforeTime = 0.5f;
	Player.StartCoroutine(Player.BeforeFireTime());
	
	yield return new WaitForSeconds(fireRate);
	
	AfterFire = false;
	}
	
	public virtual IEnumerator NotFireTime() // Timer that checks if there has been firing for 2 seconds
	{
	yield return new WaitForSeconds(2);
		// A FireTrue timer clears YesFire 2 s after a shot, and each new shot sets it again, so
		// NotFire turns on only after about 2 s without firing.
		if(YesFire == false)
		{
		NotFire = true;
		}
	}
	
	public virtual IEnumerator FireTrue()
	{
		// Arms the timer only when the weapon is not already marked idle. After 2 s it clears
		// YesFire, releases the LoopSound latch and sets Charge back to 1.
		if(NotFire == false)
		{
		yield return new WaitForSeconds(2);
		YesFire = false;
		
		StartSoundPlaying = false;
		
		Charge = 1;
		
		}
	}

		public virtual IEnumerator AmmoRise02()
	{
			yield return new WaitForSeconds(2);

			// Stops as soon as the trigger is pressed again, the clip is full or a reload starts.
			while(ChargeBegan == false && bulletsLeft < bulletsPerClip && Reloading == false)
			{
				// A 0.001 s wait resumes on the next frame, so adding 5 * deltaTime refills about
				// 5 bullets per second. An empty 15-bullet stage 0 clip is full about 3 s after
				// the 2 s delay.
				bulletsLeft += 5 * Time.deltaTime;
				AmmoBarDrain();
				if(bulletsLeft > bulletsPerClip)
				{
				bulletsLeft = bulletsPerClip;
				}
				yield return new WaitForSeconds(0.001f);
			}
	}


	// Has to be done with a coroutine, 
	// or the player would not see it, because it is reloaded instantly.
	public virtual IEnumerator Reload ()
	{
		// The flame is stopped even when no clips remain, and in that case this is all the method
		// does.
		Flame.EndFlame();
	
	
	if(clips > 0) {
		Player.StartCoroutine(Player.ReloadAuto(reloadTime));
		Reloading = true;
		
		SpriteWeapons.Idle();
		SpriteWeapons.ColorChange();
		SpriteWeapons.Reload();
		
		if(EndSound != null)
		AudioSource.PlayClipAtPoint(EndSound, myTransform.position, 1.0f);
		
		yield return new WaitForSeconds(reloadTime);
		
		Reloading = false;
		
		var scale = BulletsBar.transform.localScale;
		scale.y = 1;
		BulletsBar.transform.localScale = scale;
	}
		
		// Checked again after the wait. Each finished reload uses one of clips, and Fire stops
		// firing once clips reaches 0.
		if(clips > 0) {
			clips--;
			bulletsLeft = bulletsPerClip;
			AmmoBarDrain();
		}
	}

	public virtual float GetBulletsLeft () {
		return bulletsLeft; 
	}

	
	public virtual int Getclips () {
		return clips; 
	}
	
	public virtual void AmmoFill()
	{
	
	var scale = BulletsBar.transform.localScale;
	scale.y = 1;
	BulletsBar.transform.localScale = scale;
	
	bulletsLeft = bulletsPerClip;
	// Restores clips to MaxClipsAmmo rather than to the starting clips value.
	clips = MaxClipsAmmo;
	AmmoBarDrain();
	}

}
