/*
 * Runs a weapon that throws a cake projectile or places a sentry gun. OneFire limits how often the
 * trigger can fire and starts FireOneShot. FireOneShot plays the shot sound, waits, spawns the
 * cake or sentry, and only then counts the shot. Ammo is split between bulletsLeft, which holds
 * the current clip, and clips, which counts spare clips. shotsPending covers the delay before a
 * shot is counted, so OneFire never commits more shots than remain. When a clip empties, Reload
 * waits reloadTime and then loads a new one.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FirearmWeapon : MonoBehaviour
{	
    public float range = 100.0f;
	public float fireRate = 0.05f;
	public float force = 10.0f;
	public float damage = 5.0f;
	public float Recoil = 0.1f;
	public int bulletsPerClip = 30;
	public int clips = 30;
	public int MaxClipsAmmo = 30;
	public float reloadTime = 2.0f;
	
	

    public  Rigidbody projectile;
    public int Bulletspeed = 1000;
	public Transform Gunposition;
	
	public int bulletsLeft;
    int clipsLeft;
	float nextFireTime;
	// Shots FireOneShot has started but not yet counted in bulletsLeft.
	int shotsPending;
	int m_LastFrameShot = -1;
	
	public FirstPersonControl Player;
	public PlayerWeapons PlayerWeapons;
	
	public spritesweaponselect SpriteWeapons;
	public camRecoil CameraRecoil;
	
	public bool Reloading;
	
	public float explosionRadius = 25.0f;
	public float explosionDamage = 100.0f;
	public float explosionTimeout = 2.0f;
	
	GameManager manager;
    public float WeaponSpeed;
	public PackedSprite BulletsBar;
	public int DeathAnimation;
	public int HeadDeathAnimation;
	
	public int AllBullets;
	public int AllMaxBullets;
	
	AudioSource myAudio;
	AudioClip ShotSound;
	public AudioClip BreakSound;
	public AudioClip NoAmmoSound;
	public int SFX;
	
	    public bool Cake;
	public bool Sentry;
		public EnemysWinBroadcast EnemysBroadcast;
		
	Transform myTransform;
	
	public float RiseTime;
	public float DrainTime;
    public bool Corridor;
    public bool Parking;


    public virtual void AmmoBarDrain(){
    
        // Backward and sidestep speeds are 2 below forward, so a WeaponSpeed of 6 gives 6 forward
        // and 4 the other ways.
        Player.forwardSpeed = WeaponSpeed;
        Player.backwardSpeed = WeaponSpeed-2;
        Player.sidestepSpeed= WeaponSpeed-2;
    
    }
    public virtual void Awake(){

    }

    // A switch away deactivates the weapon and stops FireOneShot before it counts its shot.
    public virtual void OnDisable(){
        // Clearing the count matters because a stale pending count would keep bulletsLeft >
        // shotsPending false and block later shots.
        if (!gameObject.active)
            shotsPending = 0;
    }
	
	public virtual void Start()
	{
		manager = FindObjectOfType(typeof(GameManager)) as GameManager;
		bulletsLeft = bulletsPerClip;
		clipsLeft = clips;
		// This is the total across all clips, for example 30 × 30 = 900, and AllBullets counts
		// down from it.
		AllMaxBullets = bulletsPerClip *  MaxClipsAmmo;
		AllBullets = AllMaxBullets;
		if(this.gameObject.active == true){
		    // If both flags are set, the Sentry load runs second and its clip replaces the Cake
		    // clip.
		    if(Cake)ShotSound =  Resources.Load("sound/newsound/27 DynamitCake throw01",typeof(AudioClip)) as AudioClip;
		if(Sentry)ShotSound =  Resources.Load("sound/newsound/30_3_SentryGun_Put",typeof(AudioClip)) as AudioClip;
		}
		
		myTransform = transform;
		myAudio = GetComponent<AudioSource>();
		// PlayerPrefs.GetInt returns 0 when the key has never been saved.
		SFX = PlayerPrefs.GetInt("SFXOn");
	}
	
	public virtual void OneFire()
	{		
		Player.StartCoroutine(Player.WeaponFireTime(fireRate));
		// If nextFireTime has fallen more than one fireRate behind, it is pulled up to just before
		// now so missed shots don't burst out together. With fireRate 0.05, time 10 and a
		// deltaTime of 0.02, it becomes 9.98, the shot fires, and the next allowed time is 10.03.
		if (!(Time.time - fireRate <= nextFireTime))
			nextFireTime = Time.time - Time.deltaTime;

		// Comparing against shotsPending stops firing when every remaining bullet already belongs
		// to a shot still in flight, for example 2 bullets with 2 pending.
		if (nextFireTime < Time.time && bulletsLeft > shotsPending && clips > 0)
		{
			StartCoroutine(FireOneShot());
			nextFireTime += fireRate;			
		if(bulletsLeft <= 0)
		StartCoroutine(Reload());
		}
	}
	
	public virtual IEnumerator FireOneShot()
	{
		shotsPending++;
     myAudio.clip = ShotSound;
		myAudio.loop = false;
        myAudio.Play();
            SpriteWeapons.Fire();
            yield return new WaitForSeconds(1.0f);
        // The cake path waits 1.4 s in total before throwing, and the sentry path waits 1.1 s.
        if(Cake)yield return new WaitForSeconds(0.4f);

        if(Cake){
                    
            Player.StartCoroutine(Player.AmmoBarRise(RiseTime));
                     
            // The offset is in world space, 2 units along world Z. The velocity (0, 5, 25) is
            // local to this transform, so the cake is thrown forward and slightly upward.
            Rigidbody instantiatedProjectile  = Instantiate(projectile, Gunposition.position + new Vector3(0,0,2), Gunposition.rotation)as Rigidbody;
            instantiatedProjectile.velocity = transform.TransformDirection(new Vector3(0, 5, 25));

            CameraRecoil.StartCoroutine(CameraRecoil.CamFireRecoil(Recoil));
            
             yield return new WaitForSeconds(.5f);
             
             EnemysBroadcast.EnemyCake();
            
            }
            
              if(Sentry){
              
              yield return new WaitForSeconds(.1f);
        
        Player.StartCoroutine(Player.AmmoBarDrain(DrainTime));
        
            GameObject instance = null;
             // Corridor is checked before Parking, so the sentry drops 3 units if both are set,
             // 2.7 for Parking alone, and 2.2 otherwise.
             if(!Corridor && !Parking)instance = Instantiate(Resources.Load("WPrefabs/SentryGun",typeof(GameObject)),Gunposition.position + new Vector3(0,-2.2f,0),Gunposition.rotation) as GameObject;
             else if(Corridor)instance = Instantiate(Resources.Load("WPrefabs/SentryGun",typeof(GameObject)),Gunposition.position + new Vector3(0,-3,0),Gunposition.rotation) as GameObject;
             else if(Parking)instance = Instantiate(Resources.Load("WPrefabs/SentryGun",typeof(GameObject)),Gunposition.position + new Vector3(0,-2.7f,0),Gunposition.rotation) as GameObject;
             	// The sentry faces along Gunposition's local −X axis.
             	Vector3 Gunforward = Gunposition.TransformDirection(new Vector3 (-1,0,0));
		instance.transform.forward = Gunforward;
		
		
	float y = 1.25f;
		
		// Only the Y scale is forced to 1.25, and the prefab's X and Z scale are kept.
		instance.transform.localScale = new Vector3(instance.transform.localScale.x, y, instance.transform.localScale.z);
		
		}
		
		
		// The shot is counted only after the delays above, which is why shotsPending is
		// decremented here as well.
		bulletsLeft--;
		shotsPending--;
		AllBullets--;
		manager.ShotsFired++;
		
		m_LastFrameShot = Time.frameCount;
		enabled = true;
		// The no-ammo idle sprite appears once one spare clip or fewer remains.
		if(clips <= 1)
		SpriteWeapons.IdleNoAmmo();
		// The !Reloading check stops a second reload from overlapping one already running.
		if(bulletsLeft == 0 && !Reloading && clips > 0)
		StartCoroutine(Reload());
		
		SpriteWeapons.EndSwitchToPerk();
		PlayerWeapons.EndSwitchToPerk();
	}
	

	
	public virtual IEnumerator Reload()
	{
	// With no spare clips, Reload does nothing and bulletsLeft stays at 0.
	if(clips > 0){
	Player.StartCoroutine(Player.ReloadAuto(reloadTime));
	Reloading = true;
	SpriteWeapons.Reload();
	yield return new WaitForSeconds(reloadTime);
	Reloading = false;
	}

         // The clip is used up only after the wait. For example, clips 3 and bulletsLeft 0 become
         // clips 2 and bulletsLeft 30 after reloadTime.
         if(clips > 0){
         clips--;
         bulletsLeft = bulletsPerClip;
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
}
