/*
 * Fires a delayed projectile using the same clip accounting and rate limit as the firearm weapon.
 * FireOneShot launches a rigidbody and starts camera recoil, but counts the shot three seconds
 * after it started, so shotsPending keeps committed shots within bulletsLeft. LateUpdate shows the
 * muzzle flash only on the frame a shot is counted. It then disables the component until
 * FireOneShot sets enabled again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HitscanWeapon : MonoBehaviour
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
	
	ParticleEmitter hitParticles;
	public Renderer muzzleFlash;
	
	public Rigidbody projectile;
	public GameObject bulletHole;
	public GameObject hitParticlesSprite;

      public int Bulletspeed = 1000;
	public Transform Gunposition;
	
	public int bulletsLeft;
    int clipsLeft;
	float nextFireTime;
	// Shots FireOneShot has started but not yet counted in bulletsLeft.
	int shotsPending;
	int m_LastFrameShot = -1;
    ClipsLeft ScriptClipsLeft;
	public FirstPersonControl Player;
	
	public spritesweaponselect SpriteWeapons;
	public camRecoil CameraRecoil;
	
	public bool Reloading;
	
	public float explosionRadius = 25.0f;
	public float explosionDamage = 100.0f;
	public float explosionTimeout = 2.0f;
	
	public SpriteDestruct DestructObject;
	GameManager manager;

	public virtual void Awake(){

	}
	
	// A switch away deactivates the weapon and stops FireOneShot before it counts its shot.
	public virtual void OnDisable()
	{
		// Clearing the count matters because a leftover count would keep blocking OneFire.
		if (!gameObject.active)
			shotsPending = 0;
	}
	
	public virtual void Start()
	{
		manager = FindObjectOfType(typeof(GameManager)) as GameManager;
		// The child emitter is found once and its emission switched off.
		hitParticles = GetComponentInChildren(typeof(ParticleEmitter)) as ParticleEmitter;
		if (hitParticles)
			hitParticles.emit = false;
			
		bulletsLeft = bulletsPerClip;
		clipsLeft = clips;
	}
	
	public virtual void LateUpdate()
	{
	if (muzzleFlash){	
	// The flash gets a random roll each shot frame, and the audio loops while shots keep landing
	// on consecutive frames.
	if (m_LastFrameShot == Time.frameCount)
		{
			muzzleFlash.transform.localRotation = Quaternion.AngleAxis(Random.value * 360, Vector3.forward);
			muzzleFlash.enabled = true;
            	        
                      
			if (audio)
			{
				if (!audio.isPlaying)
					audio.Play();
				audio.loop = true;
			}        
		}
		else
		{
			muzzleFlash.enabled = false;
			// Disabling the component stops LateUpdate until FireOneShot sets enabled = true. This
			// only happens when a muzzleFlash is assigned.
			enabled = false;
	
			if (audio)
			{
				audio.loop = false;
			}
		}
		}
	}
	
	public virtual void OneFire()
	{		
		Player.StartCoroutine(Player.WeaponFireTime(fireRate));
		// If nextFireTime lags more than one fireRate behind, it resets to just before now, so at
		// most one catch-up shot fires per call.
		if (!(Time.time - fireRate <= nextFireTime))
			nextFireTime = Time.time - Time.deltaTime;

		// Bullets already committed to pending shots are subtracted here, so three quick calls
		// with bulletsLeft 2 start only two shots.
		if (nextFireTime < Time.time && bulletsLeft > shotsPending && clips > 0)
		{
			StartCoroutine(FireOneShot());
			nextFireTime += fireRate;			
		if(bulletsLeft == 0)
		StartCoroutine(Reload());
		}
	}

	
	public virtual IEnumerator FireOneShot()
	{
            shotsPending++;
            SpriteWeapons.Fire();
            
            yield return new WaitForSeconds(1.0f);
            // The projectile is launched after 1 s with local velocity (0, 5, 25), converted to
            // world space by this transform.
            Rigidbody instantiatedProjectile  = Instantiate(projectile, Gunposition.position, Gunposition.rotation)as Rigidbody;
            instantiatedProjectile.velocity = transform.TransformDirection(new Vector3(0, 5, 25));
            CameraRecoil.StartCoroutine(CameraRecoil.CamFireRecoil(Recoil));
            // bulletsLeft changes only after this second wait, 3 s after the shot started.
            yield return new WaitForSeconds(2.0f);
		
		bulletsLeft--;
		shotsPending--;
		
		m_LastFrameShot = Time.frameCount;
		enabled = true;
		if(clips <= 1)
		SpriteWeapons.IdleNoAmmo();
		// This reload starts only when the clip empties and no reload is running.
		if(bulletsLeft == 0 && !Reloading && clips > 0)
		StartCoroutine(Reload());
	}
	


	
	public virtual IEnumerator Reload()
	{
	if(clips > 0){
	Player.StartCoroutine(Player.ReloadAuto(reloadTime));
	Reloading = true;
	SpriteWeapons.Reload();
	yield return new WaitForSeconds(reloadTime);
	Reloading = false;
	}

         // The spare clip is used only after reloadTime, so clips still includes it while
         // Reloading is true.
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



	public virtual void AmmoFill(){
    
    // Only the spare clips are restored. The current clip's bulletsLeft is unchanged.
    clips = MaxClipsAmmo;
    SpriteWeapons.IdleYesAmmo();
    
	}
}
