/*
 * Drives one of three player weapons, chosen by the MiniGun, ChainSaw and Blower flags. Start
 * loads that mode's audio, takes damage, speed, range, fire rate and capacity from a saved upgrade
 * stage, and fills the clip. Each Fire call turns elapsed time into FireOneShot coroutines. Each
 * shot waits briefly, raycasts four layers one by one, messages what it hits and only then takes a
 * bullet. Every change to bulletsLeft goes through AmmoBarDrain, which redraws the bar and text,
 * and Reload spends one clip while Reloading blocks new charges and regeneration.
 */
using UnityEngine;
using System.Collections;

public class Vulcangun : MonoBehaviour 
{
	/// <summary>
	/// Inspector defaults. When the saved stage is 0 to 3, Start overwrites damage, WeaponSpeed,
	/// range and fireRate, plus bulletsPerClip except for MiniGun; any other stage keeps these
	/// values.
	/// </summary>
	public float damage = 5;
	public float WeaponSpeed;
	public float range = 100.0f;
	public float fireRate = 0.05f;
	public float BeforeFTime = 1.0f;
	public float Recoil = 0.1f;
	public float bulletsPerClip = 30;
	/// <summary>
	/// Counts remaining reloads, not bullets. Reload takes one, and Fire, OneFire and Reload each
	/// need it above zero.
	/// </summary>
	public int clips = 30;
	public int MaxClipsAmmo = 30;
	public float reloadTime = 2.0f;
	public int Bulletspeed = 1000;
	public Transform Gunposition;

	/// <summary>
	/// A float so AmmoRise02 can add fractional amounts each frame; AmmoBarDrain truncates it for
	/// the text.
	/// </summary>
	public float bulletsLeft;

	int clipsLeft;
	/// <summary>
	/// Time the next shot is due; Fire advances it by fireRate per shot started.
	/// </summary>
	float nextFireTime;
	// Shots FireOneShot has started but not yet counted in bulletsLeft.
	int shotsPending;
    int m_LastFrameShot = -1;
	public FirstPersonControl Player;
	public spritesweaponselect SpriteWeapons;
	public camRecoil CameraRecoil;
	public bool Reloading;
	GameManager manager;
	public bool YesFire;
	public bool NotFire;
	public PackedSprite BulletsBar; 
	public int DeathAnimation;
	public int HeadDeathAnimation;
	public CentralController geometryEffects;
	public CentralController enemyHitEffects;
	public CentralController destructibleEffects;
	public CentralController brownDestructibleEffects;
	public bool MiniGun;
	public bool ChainSaw;
	public bool StartSoundPlaying = false;
	public bool ShotSoundPlaying= false;	
	AudioSource myAudio;
	AudioClip ShotSound;
	AudioClip ReloadSound;
	AudioClip StartSound;
	AudioClip IdleSound;
	AudioClip EndSound;
	public AudioClip BreakSound;	
	/// <summary>
	/// -1 turns off the sounds that check it: Fire's start clip, ChainSaw looping in LoopSound and
	/// the break sounds.
	/// </summary>
	public int SFX;	
	/// <summary>
	/// Time of the last break sound, shared by both destructible layers so one 5-second gap covers
	/// both.
	/// </summary>
	float timeSinceLastPlay= 0.0f;	
    Transform myTransform;
	public TextMesh BulletsText;
	public int bulletsLeftText;
	public TextMesh BulletsTextShadow;
	public bool ChargeBegan;
	public bool AfterFire;
	public bool Blower;
	public bool AmmoRise;
	public int WeaponUpgradeStage;
	public float Charge;
	/// <summary>
	/// Callers run this after every bulletsLeft change. Bar height is bulletsLeft / bulletsPerClip
	/// clamped to 0..1, so 12.5 of 25 gives 0.5. The count text is shown only for MiniGun and never
	/// goes below 0.
	/// </summary>
	public void AmmoBarDrain () {
		bulletsLeftText = (int)(bulletsLeft);
		
		if (bulletsLeftText <= 0) {
						bulletsLeftText = 0;
				}
		if (ChainSaw || Blower) {
						BulletsText.text = " ";
						BulletsTextShadow.text = " ";
				}
		if (MiniGun) {
						BulletsText.text = bulletsLeftText.ToString ();
						BulletsTextShadow.text = bulletsLeftText.ToString ();
				}
		Vector3 barLocalScale = BulletsBar.transform.localScale;
		barLocalScale.y = bulletsLeft / bulletsPerClip;
		BulletsBar.transform.localScale = barLocalScale;
		if(BulletsBar.transform.localScale.y >= 1)
			BulletsBar.transform.localScale = new Vector3 (BulletsBar.transform.localScale.x,1,BulletsBar.transform.localScale.z);
		if(BulletsBar.transform.localScale.y <= 0)
			BulletsBar.transform.localScale = new Vector3 (BulletsBar.transform.localScale.x,0,BulletsBar.transform.localScale.z);
				
		// Also reapplies movement: WeaponSpeed 7 gives forward 7, backward and sidestep 5.
		Player.forwardSpeed = WeaponSpeed;
		Player.backwardSpeed = WeaponSpeed-2;
		Player.sidestepSpeed = WeaponSpeed-2;
	}
	public void Awake ()
	{
		audio.Stop();
	}
	// A switch away deactivates the weapon and stops FireOneShot before it counts its shot.
	public void OnDisable ()
	{
		// Only deactivating the GameObject clears the count, because disabling just this component
		// leaves its coroutines running.
		if (!gameObject.active)
			shotsPending = 0;
	}
	public void Start ()
	{
		// FireOneShot updates the ShotsHit and ShotsFired counters on this.
		manager = (GameManager)FindObjectOfType( typeof( GameManager ) );
		if(gameObject.active){
			if (MiniGun) {
				ShotSound= (AudioClip)Resources.Load ("sound/05ShotSound", typeof(AudioClip));	
				StartSound= (AudioClip)Resources.Load ("sound/05StartSound", typeof(AudioClip));	
				ReloadSound= (AudioClip)Resources.Load ("sound/05ReloadSound", typeof(AudioClip));
			// PlayerPrefs returns 0 for a missing key, so a fresh profile gets stage 0 stats.
			WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage5");
			if( WeaponUpgradeStage == 0 ){
						damage = 150;
						WeaponSpeed = 6;
						range = 65;
						fireRate = 0.5f;
				}
			if( WeaponUpgradeStage == 1 ){
					damage = 400;
					WeaponSpeed = 7;
					range = 95;
					fireRate = 0.3f;
			}
			if( WeaponUpgradeStage == 2 ){
					damage = 800;    
					WeaponSpeed = 10;
					range = 125;
					fireRate = 0.1f;        
			}
			if( WeaponUpgradeStage == 3 ){
					damage = 1500;
					WeaponSpeed = 12;
					range = 200;
					fireRate = 0.09f;        
			}	
			}
			
			if (ChainSaw) {
				ShotSound= (AudioClip)Resources.Load ("sound/11ShotSound", typeof(AudioClip));	
				ReloadSound= (AudioClip)Resources.Load ("sound/11ReloadSound", typeof(AudioClip));	
				StartSound= (AudioClip)Resources.Load ("sound/11StartSound", typeof(AudioClip));	
				IdleSound= (AudioClip)Resources.Load ("sound/11IdleSound", typeof(AudioClip));
				WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage11");
				if( WeaponUpgradeStage == 0 ){
						damage = 75;
						WeaponSpeed = 7;
						range = 5;
						fireRate = 0.1f;
						bulletsPerClip = 25;
				}
				if( WeaponUpgradeStage == 1 ){
						damage = 125;
						WeaponSpeed = 8;
						range = 6;
						fireRate = 0.08f;
						bulletsPerClip = 50;
				}
				if( WeaponUpgradeStage == 2 ){
						damage = 200;    
						WeaponSpeed = 12;
						range = 8;
						fireRate = 0.06f;
						bulletsPerClip = 95;        
				}
				if( WeaponUpgradeStage == 3 ){
						damage = 400;
						WeaponSpeed = 16;
						range = 15;
						fireRate = 0.03f;
						bulletsPerClip = 140;        
				}	          
			}
			// Blower has no ReloadSound; Reload and ChargeEnded play EndSound for it, and
			// PlaySound handles its looping ShotSound.
			if (Blower) {
				ShotSound= (AudioClip)Resources.Load ("sound/newsound/25_Blower_FireLoop", typeof(AudioClip));
				EndSound= (AudioClip)Resources.Load ("sound/newsound/25_Blower_Finish", typeof(AudioClip));	
				StartSound= (AudioClip)Resources.Load ("sound/newsound/25_Blower_Start", typeof(AudioClip));	
				IdleSound= (AudioClip)Resources.Load ("sound/11IdleSound", typeof(AudioClip));			
				WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage25");
				if( WeaponUpgradeStage == 0 ){
						damage = 100;
						WeaponSpeed = 9;
						range = 8;
						fireRate = 0.5f;
						bulletsPerClip = 15;
				}
				if( WeaponUpgradeStage == 1 ){
						damage = 200;
						WeaponSpeed = 11;
						range = 12;
						fireRate = 0.08f;
						bulletsPerClip = 40;
				}
				if( WeaponUpgradeStage == 2 ){
						damage = 300;    
						WeaponSpeed = 14;
						range = 20;
						fireRate = 0.05f;
						bulletsPerClip = 60;        
				}
				if( WeaponUpgradeStage == 3 ){
						damage = 400;
						WeaponSpeed = 16;
						range = 65;
						fireRate = 0.02f;
						bulletsPerClip = 75;        
				}	       
			}
		}
		// Must come after the stage blocks so a stage's bulletsPerClip sets the starting clip.
		bulletsLeft = bulletsPerClip;
		clipsLeft = clips;
		AmmoBarDrain ();
        // Fire, FireOneShot and the sound methods read these cached references, so they must not
        // run before Start.
        myTransform = transform;
		myAudio = audio;
		// Starts the break-sound cooldown, so no break sound plays in the first 5 seconds.
		timeSinceLastPlay = Time.time;
		LoopSound();
	}
	/// <summary>
	/// Stops the AudioSource. For ChainSaw with sound on and nothing flagged, it also sets looping
	/// and StartSoundPlaying, which keeps Fire from playing the start clip until FireTrue clears
	/// the flag. It assigns no clip and does not call Play.
	/// </summary>
	public void LoopSound ()
	{
		
		if(gameObject.active){
			myAudio.Stop();
			if (ChainSaw) {
				if( SFX != -1 && StartSoundPlaying == false  && ShotSoundPlaying == false){
						StartSoundPlaying = true;
						myAudio.loop = true;
				}
			}
		}			
	}
	/// <summary>
	/// Plays StartSound once and waits its length. It then loops ShotSound only if the charge is
	/// still held; if ChargeEnded ran meanwhile, its EndSound keeps playing.
	/// </summary>
	public IEnumerator PlaySound ()
	{
		if (Blower) {
						myAudio.clip = StartSound;
						myAudio.loop = false;
						myAudio.Play ();
						yield return new WaitForSeconds (myAudio.clip.length);
						if (ChargeBegan) {
								myAudio.clip = ShotSound;
								myAudio.loop = true;
								myAudio.Play ();
						}
				}
	}
	public void Fire () 
	{
		Player.StartCoroutine(Player.BeforeFireTime());
		
		
		// The start clip plays once per firing run and stays blocked until FireTrue resets the
		// flag. Blower skips it because PlaySound handles its audio.
		if( SFX != -1 && StartSoundPlaying == false && ShotSoundPlaying== false && Blower == false){
			AudioSource.PlayClipAtPoint(StartSound, myTransform.position, 1.0f);
			StartSoundPlaying = true;
		}
		Player.StartCoroutine(Player.WeaponFireTime(fireRate));
		NotFire = false;

		// A nextFireTime more than one fireRate in the past is moved to the start of this frame,
		// so a pause in firing releases no burst of catch-up shots.
		if (Time.time - fireRate > nextFireTime)
			nextFireTime = Time.time - Time.deltaTime;
		
		// StartCoroutine runs FireOneShot up to its first yield at once, so shotsPending rises
		// before the next check: with bulletsLeft 2, two shots start and the loop stops. With
		// fireRate 0.02 and a 0.05 s frame, shots start at -0.05, -0.03 and -0.01 relative to now,
		// three in one call.
		while (nextFireTime < Time.time && bulletsLeft > shotsPending && clips > 0)
		{
			StartCoroutine(FireOneShot());
			YesFire = true;
			nextFireTime += fireRate;

			if (bulletsLeft <= 0)
				StartCoroutine(Reload());
		}
	}
	public IEnumerator FireOneShot ()
	{
		shotsPending++;
		// Direction is read before the 0.1 s wait but Gunposition after it, so the shot keeps the
		// aim held when it started.
		Vector3 direction = transform.TransformDirection(Vector3.forward);
		RaycastHit hit;
		Quaternion rotation;
		Vector3 relativePoint ;
		Vector3 HitPosition;
		int minTimeBetweenPlays = 5;
		// Single-bit masks, so each raycast sees only its own layer. A geometry hit therefore does
		// not stop the enemy or destructible rays.
		int EnemylayerMask = 1 << 11;
		int geometrylayerMask = 1 << 12;
		int DestructiblelayerMask = 1 << 13;
		int DestructiblelayerMaskBrown = 1 << 14;
		
		
		
		if (clips > 0)
			CameraRecoil.StartCoroutine(CameraRecoil.CamFireRecoil(Recoil));
		yield return new WaitForSeconds(0.100f);
		if (MiniGun) {
						// MiniGun and ChainSaw play the clip loaded into ReloadSound as their
						// per-shot sound, MiniGun at 0.7 volume.
						AudioSource.PlayClipAtPoint (ReloadSound, myTransform.position, 0.7f);
						ShotSoundPlaying = true;
				} else if (ChainSaw) {
						AudioSource.PlayClipAtPoint (ReloadSound, myTransform.position, 1.0f);
						ShotSoundPlaying = true;
				}
		if (Physics.Raycast(Gunposition.position, direction, out hit, range, geometrylayerMask))
		{
			rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
			if (!Blower)
				geometryEffects.StartCoroutine(geometryEffects.SpawnPrefab(hit.point, rotation));
		}
		if (Physics.Raycast(Gunposition.position, direction, out hit, range, EnemylayerMask))
		{
			// The split is by world height: a hit at y 1.7 or below is body, above is head. Head
			// hits send the head variants with HeadDeathAnimation and skip GetSmallHit.
			if (hit.point.y <= 1.7f)
			{
				if (ChainSaw || Blower)
					hit.collider.SendMessageUpwards("HitFromMelee",SendMessageOptions.DontRequireReceiver);								
				hit.collider.SendMessageUpwards("ApplyDamage",damage,SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessageUpwards("HitFromWeapon",DeathAnimation,SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessageUpwards("GetSmallHit",SendMessageOptions.DontRequireReceiver);
				manager.ShotsHit++;
				rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
				enemyHitEffects.StartCoroutine(enemyHitEffects.SpawnPrefab(hit.point, rotation));
			}
			else if (hit.point.y > 1.7f)
			{
				if (ChainSaw || Blower)
					hit.collider.SendMessageUpwards("HitFromMelee",SendMessageOptions.DontRequireReceiver);		
				hit.collider.SendMessageUpwards("ApplyHeadDamage",damage,SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessageUpwards("HitHeadFromWeapon",HeadDeathAnimation,SendMessageOptions.DontRequireReceiver);
				rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
				enemyHitEffects.StartCoroutine(enemyHitEffects.SpawnPrefab(hit.point, rotation));
				manager.ShotsHit++;
			}
		}
	
		if (Physics.Raycast(Gunposition.position, direction, out hit, range, DestructiblelayerMask))
		{
			Transform hitTransform = hit.collider.transform;
			// The hit point in the collider's local space picks one section. Local x of -0.5 or
			// less is left, 0.5 or more is right, anything between is mid; x 0.2 sends DestroyMid.
			relativePoint = hitTransform.InverseTransformPoint(hit.point);
			rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
			// The effect lands up to 0.5 to either side and 0.3 above the hit.
			HitPosition = hit.point  + new Vector3(Random.Range(-0.5f,0.5f), 0.3f, 0);
			if (relativePoint.x <= -0.5)
			{
				hit.collider.SendMessageUpwards("DestroyLeft",damage,SendMessageOptions.DontRequireReceiver);
				destructibleEffects.StartCoroutine(destructibleEffects.SpawnPrefab(HitPosition, rotation));
			}		  
			if (relativePoint.x > -0.5f && relativePoint.x < 0.5f)
			{
				hit.collider.SendMessageUpwards("DestroyMid",damage, SendMessageOptions.DontRequireReceiver);
				destructibleEffects.StartCoroutine(destructibleEffects.SpawnPrefab(HitPosition, rotation));
			}
			if (relativePoint.x >= 0.5f)
			{
				hit.collider.SendMessageUpwards("DestroyRight",damage, SendMessageOptions.DontRequireReceiver);
				destructibleEffects.StartCoroutine(destructibleEffects.SpawnPrefab(HitPosition, rotation));
			}
			
			
			minTimeBetweenPlays = 5;
			// 70 percent chance, and only if 5 seconds have passed since the last break sound on
			// either layer.
			if( Random.value < 0.7f && Time.time > minTimeBetweenPlays+timeSinceLastPlay &&  SFX!=-1){						
				AudioSource.PlayClipAtPoint(BreakSound, HitPosition,0.5f);
				timeSinceLastPlay = Time.time;
			}	
		}
		
		if (Physics.Raycast(Gunposition.position, direction, out hit, range, DestructiblelayerMaskBrown))
		{
			Transform hitTransform = hit.collider.transform;
			Vector3 relativePoint01 = hitTransform.InverseTransformPoint(hit.point);
			Quaternion rotation01 = Quaternion.FromToRotation(Vector3.forward, hit.normal);
			Vector3 HitPosition01 = hit.point  + new Vector3(Random.Range(-0.5f,0.5f), 1.0f, 0);
			
			// Here left and right also need local y above 1.2. A side hit at or below that sends
			// nothing and spawns no effect, while mid ignores height.
			if (relativePoint01.x <= -0.5 && relativePoint01.y > 1.200f)
			{
				hit.collider.SendMessageUpwards("DestroyLeft",damage,SendMessageOptions.DontRequireReceiver);
				brownDestructibleEffects.StartCoroutine(brownDestructibleEffects.SpawnPrefab(HitPosition01, rotation01));
			}		  
			if (relativePoint01.x > -0.5f && relativePoint01.x < 0.5f)
			{
				hit.collider.SendMessageUpwards("DestroyMid",damage, SendMessageOptions.DontRequireReceiver);
				brownDestructibleEffects.StartCoroutine(brownDestructibleEffects.SpawnPrefab(HitPosition01, rotation01));
			}
			if (relativePoint01.x >= 0.5f && relativePoint01.y > 1.200f)
			{
				hit.collider.SendMessageUpwards("DestroyRight",damage, SendMessageOptions.DontRequireReceiver);
				brownDestructibleEffects.StartCoroutine(brownDestructibleEffects.SpawnPrefab(HitPosition01, rotation01));
			}
			// 50 percent chance, with the same 5-second gap.
			if( Random.value < 0.5f && Time.time > minTimeBetweenPlays+timeSinceLastPlay &&  SFX!=-1){						
				AudioSource.PlayClipAtPoint(BreakSound, HitPosition01,0.5f);
				timeSinceLastPlay = Time.time;
			}	
		}
		// The bullet is taken only now; until here shotsPending kept Fire from spending it twice.
		bulletsLeft -= 1;
		shotsPending--;
		manager.ShotsFired++;
		AmmoBarDrain ();
		StartCoroutine(NotFireTime());
        m_LastFrameShot = Time.frameCount;
		enabled = true;
		// The Reloading check keeps two shots finishing on one empty clip from starting two
		// reloads.
		if (bulletsLeft <= 0 && !Reloading)
			StartCoroutine(Reload());
	}
	/// <summary>
	/// Two seconds after a shot, sets NotFire unless YesFire is still true.
	/// </summary>
	public IEnumerator NotFireTime ()
	{	
		
		yield return new WaitForSeconds(2);
		if (YesFire == false)
		    NotFire = true;
	}
	/// <summary>
	/// ChargeBegan stays true until ChargeEnded or a Blower reload clears it; PlaySound and
	/// AmmoRise02 check it. Animation and Blower audio start only with a clip, bullets and no
	/// reload running.
	/// </summary>
	public void OneFire ()
	{
		ChargeBegan = true;
		if (ChargeBegan == true && clips > 0 && bulletsLeft > 0 && Reloading == false) {
			SpriteWeapons.Fire ();
			if(Blower)StartCoroutine(PlaySound());
		}
	}
	
	public void ChargeEnded()
	{
		ChargeBegan = false;
		AmmoBarDrain ();
		StartCoroutine(AmmoRise02());
		SpriteWeapons.Idle();
		if (Blower) {
				myAudio.clip = EndSound;
				myAudio.loop = false;
				myAudio.Play();
		}
	}
	/// <summary>
	/// After 2 s, refills 10 bullets per second until full, a new charge or a reload; from 5 of 25
	/// that takes 2 more seconds. The 0.001 s wait resumes next frame, so deltaTime is the step.
	/// Each ChargeEnded starts its own copy, and copies running together each add.
	/// </summary>
	public IEnumerator AmmoRise02()
	{	
		yield return new WaitForSeconds(2);
		while( ChargeBegan == false && bulletsLeft < bulletsPerClip  && Reloading == false)
		{			
			bulletsLeft += 10 * Time.deltaTime;
			AmmoRise = true;
			AmmoBarDrain();
			
			if( bulletsLeft >= bulletsPerClip){
				bulletsLeft = bulletsPerClip;
				AmmoRise = false;
			}
			yield return new WaitForSeconds(0.001f);
		}	
	}
	/// <summary>
	/// Does nothing while NotFire is set. Otherwise, 2 s later it clears YesFire, lets Fire play
	/// the start clip again and sets Charge to 1.
	/// </summary>
	public IEnumerator FireTrue()
	{		
		
		if( NotFire == false ){
			yield return new WaitForSeconds(2);
			YesFire = false;
			StartSoundPlaying = false;
			Charge = 1;
		}
	}

	/// <summary>
	/// Holds Reloading for reloadTime, then spends one clip and refills bulletsLeft. The second
	/// clips check runs after the wait, since clips can change meanwhile, for example through
	/// AmmoFill.
	/// </summary>
	public IEnumerator Reload()
	{		
		
		if (clips >0)
		{
			Player.StartCoroutine(Player.ReloadAuto(reloadTime));
			Reloading = true;
			SpriteWeapons.Idle();
			SpriteWeapons.ColorChange();
			SpriteWeapons.Reload();
			if( Blower == false)
						AudioSource.PlayClipAtPoint(ReloadSound, myTransform.position, 1.0f);
				else if(Blower){
					// Ending the charge keeps PlaySound from starting its loop.
					ChargeBegan = false;
					myAudio.clip = EndSound;
					myAudio.loop = false;
					myAudio.Play();
				}
			yield return new WaitForSeconds(reloadTime);
			Reloading =false;
			// The bar is set full before bulletsLeft is refilled below, and AmmoBarDrain then
			// redraws it from the value.
			BulletsBar.transform.localScale = new Vector3 (BulletsBar.transform.localScale.x,1,BulletsBar.transform.localScale.z);
		}
		
		if (clips > 0)
		{
			clips--;

			bulletsLeft = bulletsPerClip;
			AmmoBarDrain ();

		}
	}
	public float GetBulletsLeft ()
	{
		return bulletsLeft;
	}
	public int Getclips ()
	{
		return clips;
	}
    /// <summary>
    /// Restores a full clip and MaxClipsAmmo reloads. A Reload already waiting still spends one
    /// clip when its wait ends.
    /// </summary>
    public void AmmoFill()
    {
        BulletsBar.transform.localScale = new Vector3(BulletsBar.transform.localScale.x, 1, BulletsBar.transform.localScale.z);
        bulletsLeft = bulletsPerClip;
        clips = MaxClipsAmmo;
        AmmoBarDrain();
    }

}
