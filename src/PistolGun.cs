/*
 * Runs a pistol for a first-person player: it loads upgrade-dependent stats from PlayerPrefs,
 * fires hitscan shots on four physics layers, manages magazines and reloads, and keeps the ammo
 * text, ammo bar and player move speed in sync. OneFire gates the fire rate and starts the
 * FireOneShot coroutine, which casts the rays, sends damage messages to whatever it hits, spends
 * one bullet and starts Reload when the magazine empties. Reload and AmmoFill refill bulletsLeft,
 * clips and AllBullets. Every change ends with AmmoBarDrain, which redraws the HUD from those
 * shared counters.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class PistolGun : MonoBehaviour {
	public float damage = 5f;
	public float WeaponSpeed;
	public float range = 100f;
	public float fireRate = 0.05f;
	public float Recoil = 0.1f;
	public int bulletsPerClip = 30;
	public int clips = 30;
	public int MaxClipsAmmo = 30;
	public float reloadTime = 2.0f;
	public int Bulletspeed = 1000;
	public Transform Gunposition;
	public int bulletsLeft;
	private int clipsLeft;
	private float nextFireTime;
	private int m_LastFrameShot = -1;
    public FirstPersonControl Player;
    public spritesweaponselect  SpriteWeapons;
    public camRecoil CameraRecoil;
    public bool Reloading;
    GameManager manager;
    public PackedSprite BulletsBar;
    public int DeathAnimation;
    public int HeadDeathAnimation;
	public CentralController GroundImpactSpawner;
	public CentralController EnemyImpactSpawner;
	public CentralController WallBreakSpawner;
	public CentralController BrownWallBreakSpawner;
    /// <summary>
    /// Total rounds across all magazines; AmmoBarDrain divides it by AllMaxBullets to size the bar.
    /// </summary>
    public int AllBullets;
    public int AllMaxBullets;
    private AudioSource myAudio;
    AudioClip ShotSound;
    AudioClip ReloadSound;
    public AudioClip BreakSound;
    public AudioClip NoAmmoSound;
    public int SFX;
    /// <summary>
    /// Time of the last wall-break sound, used to space those sounds apart.
    /// </summary>
    float timeSinceLastPlay;
    private Transform myTransform;
   public TextMesh BulletsText;
    public int bulletsLeftText;
    public TextMesh BulletsTextShadow;
    public int WeaponUpgradeStage;
  

    /// <summary>
    /// Redraws the HUD from the counters. It shows bulletsLeft, never below 0, and scales the bar's
    /// y to AllBullets / AllMaxBullets clamped to 0..1 (e.g. 120 / 240 gives 0.5). It also sets the
    /// player's speeds from WeaponSpeed.
    /// </summary>
    public virtual void AmmoBarDrain()
    {

        bulletsLeftText = bulletsLeft;
        if (bulletsLeftText <= 0)
        {
            bulletsLeftText = 0;
        }
        BulletsText.text = bulletsLeftText.ToString();
        BulletsTextShadow.text = bulletsLeftText.ToString();
   


        float current= AllBullets;
        float max= AllMaxBullets;
        float fraction = current / max;
	
        BulletsBar.transform.localScale = new Vector3(BulletsBar.transform.localScale.x, fraction, BulletsBar.transform.localScale.z);
        if(!(BulletsBar.transform.localScale.y<1)){
            BulletsBar.transform.localScale =  new Vector3(BulletsBar.transform.localScale.x, 1, BulletsBar.transform.localScale.z);
        }
        if (!(BulletsBar.transform.localScale.y > 0))
        {
            BulletsBar.transform.localScale = new Vector3(BulletsBar.transform.localScale.x, 0, BulletsBar.transform.localScale.z);
        }
        Player.forwardSpeed = WeaponSpeed;

        // Backward and sidestep speeds are 2 less than forward, e.g. 10 at upgrade stage 1.
        Player.backwardSpeed = WeaponSpeed-2;
        Player.sidestepSpeed = WeaponSpeed-2;
    }
	public virtual void Start () {
		
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
        
        // The magazine count is reset to 8 here, so the inspector values of clips and MaxClipsAmmo
        // are replaced; stages 2 and 3 raise it to 10 and 12.
        MaxClipsAmmo =8;
        clips =8 ;
        if (gameObject.active == true)
        {
            ShotSound = (AudioClip)Resources.Load("sound/01ShotSound", typeof(AudioClip));
            ReloadSound = (AudioClip)Resources.Load("sound/01ReloadSound", typeof(AudioClip));
        }

        WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage1");

        // Stages 0 to 3 overwrite damage, speed, range and fire rate. Any other stored value keeps
        // the field defaults, which leaves WeaponSpeed at 0.
        if (WeaponUpgradeStage == 0)
        {
            damage = 35;
            WeaponSpeed=10;
            range = 35;
            fireRate = 0.7f;
            

        }
        if (WeaponUpgradeStage == 1)
        {
            damage = 50;
            WeaponSpeed = 12;
            range = 50;
            fireRate = 0.5f;
           
        }
        if (WeaponUpgradeStage == 2)
        {
            damage = 100;
            WeaponSpeed = 14;
            range = 85;
            fireRate = 0.2f;
            MaxClipsAmmo = 10;
			clips = 10;            
        }
        if (WeaponUpgradeStage == 3)
        {

            damage= 300;
            WeaponSpeed = 18;
            range = 150;
            fireRate = 0.1f;
            MaxClipsAmmo = 12;
            clips = 12;


        }
        myTransform = transform;
        myAudio = audio;
        SFX = PlayerPrefs.GetInt("SFXOn");
        timeSinceLastPlay = Time.time;

        
        
        bulletsLeft = bulletsPerClip;
        clipsLeft = clips;
		
        // For example, 30 bullets per magazine times 8 magazines gives 240. AllBullets starts
        // full, so the bar starts at 1.
        AllMaxBullets = bulletsPerClip * MaxClipsAmmo;

        AllBullets = AllMaxBullets;
		
        AmmoBarDrain();
	}
	
	/// <summary>
	/// Called for each trigger press. The player's WeaponFireTime coroutine is started every time,
	/// even when no shot is fired.
	/// </summary>
	public virtual void OneFire () {
    
        Player.StartCoroutine(Player.WeaponFireTime(fireRate));
		
		// If the last scheduled shot time is more than one fireRate in the past, it is pulled up
		// to just before now. Idle time therefore cannot bank extra shots. With fireRate 0.5,
		// nextFireTime 2.0 and a call at 10.0, nextFireTime becomes 10.0 minus deltaTime, so a
		// shot fires and the next is allowed at about 10.48. A call at 10.2 fires nothing.
		if (!(Time.time - fireRate <= nextFireTime))
		{
			nextFireTime = Time.time - Time.deltaTime;
		}
		
		if (nextFireTime < Time.time) {
            if ( bulletsLeft > 0 && clips > 0)
            {
				StartCoroutine(FireOneShot());
				nextFireTime += fireRate;
                if (bulletsLeft == 0)
               StartCoroutine(Reload());
            }
		}
        // With no magazines left, each press plays the empty sound and forces the HUD to zero.
        if (clips <= 0){
            
            myAudio.clip = NoAmmoSound;
            myAudio.loop = false;
            myAudio.Play();
            AmmoBarDrain();

            BulletsText.text = "0";
            BulletsTextShadow.text = "0";

            BulletsBar.transform.localScale = new Vector3(BulletsBar.transform.localScale.x, 0, BulletsBar.transform.localScale.z);
        }
		
	}
	
	/// <summary>
	/// Coroutine for one shot. The aim direction is taken before the 0.1 s wait, so the shot uses
	/// the aim at trigger time, while Gunposition is read after the wait.
	/// </summary>
	public virtual IEnumerator FireOneShot () {
		myAudio.clip=ShotSound;
		myAudio.loop=false;
		myAudio.Play();
		
		Vector3 direction = transform.TransformDirection(Vector3.forward);

        RaycastHit hit = new RaycastHit();
        Quaternion rotation = new Quaternion();
        int minTimeBetweenPlays = 0;
		// Each mask selects a single layer (11 to 14). Each layer gets its own raycast, so one
		// shot can hit geometry, an enemy and both wall types at once, and none of them blocks the
		// others.
		int EnemylayerMask = 1<<11;
		int geometrylayerMask = 1<<12;

        int DestructiblelayerMask = 1 << 13;
        int DestructiblelayerMaskBrown = 1 << 14;

        SpriteWeapons.Fire();
        CameraRecoil.StartCoroutine(CameraRecoil.CamFireRecoil(Recoil));
		yield return new WaitForSeconds(0.1f);
		if (Physics.Raycast(Gunposition.position, direction, out hit, range, geometrylayerMask)) {
			
            //instances bullet impact
            rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
			GroundImpactSpawner.StartCoroutine(GroundImpactSpawner.SpawnPrefab(hit.point, rotation));
		}


        // Enemy hits are split by the world height of the hit point. At 1.7 or below the target
        // gets body damage and DeathAnimation; above 1.7 it gets head damage and
        // HeadDeathAnimation. DontRequireReceiver means a target without a handler is skipped
        // without an error.
        if (Physics.Raycast(Gunposition.position, direction, out hit, range, EnemylayerMask))
        {
            if (hit.point.y <= 1.7f)
            {
                hit.collider.SendMessageUpwards("GetSmallHit", SendMessageOptions.DontRequireReceiver);
                hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
                hit.collider.SendMessageUpwards("HitFromWeapon", DeathAnimation, SendMessageOptions.DontRequireReceiver);
                manager.ShotsHit += 1;


                rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
                EnemyImpactSpawner.StartCoroutine(EnemyImpactSpawner.SpawnPrefab(hit.point, rotation));
		 	}
            else

            if (hit.point.y > 1.7f)
            {
                // Head hits send no GetSmallHit message.
                hit.collider.SendMessageUpwards("ApplyHeadDamage", damage, SendMessageOptions.DontRequireReceiver);
                hit.collider.SendMessageUpwards("HitHeadFromWeapon", HeadDeathAnimation, SendMessageOptions.DontRequireReceiver);
                manager.ShotsHit += 1;

                //instances pretty blood hit
                    

                EnemyImpactSpawner.StartCoroutine(EnemyImpactSpawner.SpawnPrefab(hit.point, rotation));
            }

        }
        
            
        
           
        
			
			
			
			


        // Wall sections are chosen by the hit's x in the wall's local space. x up to -0.5 is left,
        // strictly between -0.5 and 0.5 is middle, and 0.5 or more is right, so exactly one
        // section gets the message.
        if (Physics.Raycast(Gunposition.position, direction, out hit, range, DestructiblelayerMask))
        {
            Transform hitTransform = hit.collider.transform;
            Vector3 localHitPoint = hitTransform.InverseTransformPoint(hit.point);
           

            rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
            // The break effect spawns 0.2 units above the hit point.
            Vector3 HitPosition = hit.point + new Vector3(0, 0.2f, 0);

            //effect:
            
                
                if (localHitPoint.x <= -0.5f && localHitPoint.x <= 0.5f)
                {
                    hit.collider.SendMessageUpwards("DestroyLeft", damage, SendMessageOptions.DontRequireReceiver);
                    WallBreakSpawner.StartCoroutine(WallBreakSpawner.SpawnPrefab(HitPosition, rotation));
                }

                if (localHitPoint.x > -0.5f && localHitPoint.x < 0.5f)
                {
                    hit.collider.SendMessageUpwards("DestroyMid", damage, SendMessageOptions.DontRequireReceiver);
                    WallBreakSpawner.StartCoroutine(WallBreakSpawner.SpawnPrefab(HitPosition, rotation));
                }

                if (localHitPoint.x >= 0.5f)
                {
                    hit.collider.SendMessageUpwards("DestroyRight", damage, SendMessageOptions.DontRequireReceiver);
                    WallBreakSpawner.StartCoroutine(WallBreakSpawner.SpawnPrefab(HitPosition, rotation));
                }


                minTimeBetweenPlays = 5;
                // The break sound has a 70% chance. It needs at least 5 s since the last one and
                // SFX not equal to -1.
                if (UnityEngine.Random.value < 0.7f && !(Time.time <= (minTimeBetweenPlays + timeSinceLastPlay)) && SFX!=-1)
                {
                    AudioSource.PlayClipAtPoint(BreakSound, HitPosition, 0.5f);
                    timeSinceLastPlay = Time.time;

                }

        
            
        }
        // On the brown wall layer, left and right sections break only when the local y is above
        // 1.2. Lower side hits send nothing, while middle hits count at any height. The effect
        // spawns 1 unit above the hit.
        if (Physics.Raycast(Gunposition.position, direction, out hit, range, DestructiblelayerMaskBrown))
        {
            Transform hitTransform = hit.collider.transform;
            Vector3 localHitPoint = hitTransform.InverseTransformPoint(hit.point);


            rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);


            Vector3 HitPosition = hit.point + new Vector3(0, 1, 0);
            //effect:
            
            
                    if (localHitPoint.x <= -0.5f && localHitPoint.y > 1.2f)
                    {
                        hit.collider.SendMessageUpwards("DestroyLeft", damage, SendMessageOptions.DontRequireReceiver);
                        BrownWallBreakSpawner.StartCoroutine(BrownWallBreakSpawner.SpawnPrefab(HitPosition, rotation));
                    }

                    if (localHitPoint.x > -0.5f && localHitPoint.x < 0.5f)
                    {
                        hit.collider.SendMessageUpwards("DestroyMid", damage, SendMessageOptions.DontRequireReceiver);
                        BrownWallBreakSpawner.StartCoroutine(BrownWallBreakSpawner.SpawnPrefab(HitPosition, rotation));
                    }

                    if (localHitPoint.x >= 0.5f && localHitPoint.y > 1.2f)
                    {
                        hit.collider.SendMessageUpwards("DestroyRight", damage, SendMessageOptions.DontRequireReceiver);
                        BrownWallBreakSpawner.StartCoroutine(BrownWallBreakSpawner.SpawnPrefab(HitPosition, rotation));
                    }
            

                if (UnityEngine.Random.value < 0.5f && !(Time.time <= (minTimeBetweenPlays + timeSinceLastPlay)) && SFX!=-1)
                {
                    AudioSource.PlayClipAtPoint(BreakSound, HitPosition, 0.5f);
                    timeSinceLastPlay = Time.time;

                }

        }    

        // Ammo is spent only after the rays, that is, 0.1 s after OneFire started this coroutine.
        bulletsLeft -= 1;
        AllBullets -= 1;
        manager.ShotsFired += 1;
        AmmoBarDrain();
        
        
		
		m_LastFrameShot = Time.frameCount;


        // An empty magazine reloads automatically, unless a reload is already running or no
        // magazines remain.
        if (bulletsLeft == 0 && !Reloading)
		{
            if (clips > 0)
            {
                StartCoroutine(Reload());
            }
		}


	}
	
	/// <summary>
	/// The player's reload animation and the reload sound start 0.2 s apart. Reloading stays true
	/// for reloadTime plus 0.2 s, which stops FireOneShot from starting a second reload.
	/// </summary>
	public virtual IEnumerator Reload () {

        if (clips > 0)
        {
           
            Player.StartCoroutine(Player.ReloadAuto(reloadTime));
            Reloading = true;
            SpriteWeapons.Reload();


            yield return new WaitForSeconds(0.2f);
            AudioSource.PlayClipAtPoint(ReloadSound, myTransform.position, 1);
            yield return new WaitForSeconds(reloadTime);
            
            Reloading = false;
           

        }
        // clips is checked again after the waits; the refill takes one magazine and fills
        // bulletsLeft to bulletsPerClip.
        if (clips > 0)
        {
            
			clips -= 1;
            bulletsLeft = bulletsPerClip;
            AmmoBarDrain();
        }

        // Once no magazines remain, the magazine is emptied and the HUD is forced to zero.
        if (clips <= 0){
			
			
            
            
            bulletsLeft = 0;
            AmmoBarDrain();
            
            BulletsText.text = "0";
            BulletsTextShadow.text = "0";
		
			BulletsBar.transform.localScale = new Vector3(BulletsBar.transform.localScale.x, 0, BulletsBar.transform.localScale.z);
			
			
        }
	}
	public virtual int GetBulletsLeft () {
		return bulletsLeft;
	}
	
	
	public virtual int Getclips() {
		return clips;
	}
    /// <summary>
    /// Restores full ammo: all magazines, a full magazine and a full bar. AmmoBarDrain then redraws
    /// the text and reapplies the clamped bar fraction.
    /// </summary>
    public virtual void AmmoFill()
    {
        BulletsBar.transform.localScale = new Vector3(BulletsBar.transform.localScale.x, 1, BulletsBar.transform.localScale.z);
        AllBullets = AllMaxBullets;
        clips = MaxClipsAmmo;
        bulletsLeft = bulletsPerClip;
        AmmoBarDrain();
    }
}
