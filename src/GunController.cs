using UnityEngine;
using System.Collections;

[System.Serializable]
public class GunController : MonoBehaviour
{
	public float range = 100.0f; // maximum distance the gun can fire
	public float fireRate = 0.05f; // minimum time between two shots
	public float force = 10.0f; // stength of the push the gun gives when it hits a rigidbody
	public float damage = 5.0f; // amount of damage inflicted on a target

	public float Recoil = 0.1f;

	public int bulletsPerClip = 30; // number of bullets per clip
	public int clips = 30; // number of clips the player has (extra clips)
	public int MaxClipsAmmo = 30;
	public float reloadTime = 2.0f; // time it takes to reload

	public int Bulletspeed = 1000; // speed of the bullets when flying in the air

	public Transform Gunposition; // a transform properly positioned where the gun bullets should spawn

	public int bulletsLeft; // number of bullets left in the current clip
	private int clipsLeft; // number of clips left in the backpack

	private float nextFireTime = 0.0f;
	// Shots FireOneShot has started but not yet counted in bulletsLeft.
	private int shotsPending;
	private int m_LastFrameShot = -1; // makes sure we can't fire more than once per frame

	public FirstPersonControl Player;

	public spritesweaponselect SpriteWeapons;

	public camRecoil CameraRecoil;

	public bool Reloading;

	private GameManager manager;

	public float WeaponSpeed;

	public GameObject BulletsBar;

	public int DeathAnimation;
	public int HeadDeathAnimation;

	public bool Mop;
	public bool Bat;
	public bool Katana;
	public bool Axe;

	public CentralController HitSpawner;
	public CentralController DestructibleSpawner;

	private AudioSource myAudio;
	private AudioClip ShotSound;
	private AudioClip HitNothingSound;
	public AudioClip BreakSound;
	public int SFX;

	private Transform myTransform;

	public TextMesh BulletsText;
	public int bulletsLeftText;

	public TextMesh BulletsTextShadow;

	public void AmmoBarDrain()

	{

		bulletsLeftText = bulletsLeft;
	
		if(bulletsLeftText <= 0)
			bulletsLeftText = 0;

		BulletsText.text = " ";
		BulletsTextShadow.text = " ";

		// Every path here leaves the bar's y scale at 1, whatever the bullet count.
		BulletsBar.transform.localScale = new Vector3(BulletsBar.transform.localScale.x,1,BulletsBar.transform.localScale.z);



		BulletsBar.transform.localScale = new Vector3(BulletsBar.transform.localScale.x,1,BulletsBar.transform.localScale.z);

		if(BulletsBar.transform.localScale.y > 1)
		BulletsBar.transform.localScale = new Vector3(BulletsBar.transform.localScale.x,1,BulletsBar.transform.localScale.z);

		if(BulletsBar.transform.localScale.y < 1)
		BulletsBar.transform.localScale = new Vector3(BulletsBar.transform.localScale.x,1,BulletsBar.transform.localScale.z);

		Player.forwardSpeed = WeaponSpeed;
		// Backward and sidestep speed are 2 below the weapon speed; with WeaponSpeed 6 they become
		// 4.
		Player.backwardSpeed = WeaponSpeed - 2;
		Player.sidestepSpeed = WeaponSpeed - 2;

	}


	public void Awake () {

	}

	// A switch away deactivates the weapon and stops FireOneShot before it counts its shot.
	public void OnDisable () {
		if (!gameObject.active)
			shotsPending = 0;
	}

	public void Start () {




		// initialize the bullets and clips
		manager = (GameManager)FindObjectOfType(typeof(GameManager));



		bulletsLeft = bulletsPerClip;
		clipsLeft = clips;

		// Sounds load only while the object is active. If several weapon flags are set, the last
		// matching one (Axe) decides the clips.
		if(gameObject.active)
		{

		if(Mop)
		{
		ShotSound = Resources.Load("sound/07ShotSound", typeof(AudioClip)) as AudioClip;		// load the shoot audio once
		HitNothingSound = Resources.Load("sound/07ReloadSound", typeof(AudioClip)) as AudioClip;	// load the hit nothing audio once
		}
		if(Bat)
		{
		ShotSound = Resources.Load("sound/08ShotSound", typeof(AudioClip)) as AudioClip;		// load the shoot audio once
		HitNothingSound = Resources.Load("sound/08ReloadSound", typeof(AudioClip)) as AudioClip;	// load the hit nothing audio once
		}
		if(Katana)
		{
		ShotSound = Resources.Load("sound/09ShotSound", typeof(AudioClip)) as AudioClip;		// load the shoot audio once
		HitNothingSound = Resources.Load("sound/09ReloadSound", typeof(AudioClip)) as AudioClip;	// load the hit nothing audio once
		}
		if(Axe)
		{
		ShotSound = Resources.Load("sound/10ShotSound", typeof(AudioClip)) as AudioClip;		// load the shoot audio once
		HitNothingSound = Resources.Load("sound/10ReloadSound", typeof(AudioClip)) as AudioClip;	// load the hit nothing audio once
		}


		}

		// initialize references
		myTransform = transform;
		myAudio = audio;

		// An SFXOn value of -1 mutes all weapon sounds; any other value, including 0 when the key
		// is unset, leaves them on.
		SFX = PlayerPrefs.GetInt("SFXOn");

		// Runs once at start to set the bar and apply this weapon's movement speeds to the player.
		AmmoBarDrain();

	}
	public void OneFire() 
	{
		BulletsBar.transform.localScale = new Vector3(BulletsBar.transform.localScale.x,1,BulletsBar.transform.localScale.z);


		// The player's fire-time coroutine and the bar reset above run on every call, even when
		// the rate or ammo check below blocks the shot.
		Player.StartCoroutine(Player.WeaponFireTime(fireRate));

		// If the weapon has been idle longer than fireRate, the schedule restarts one frame in the
		// past so idle time does not bank extra shots. With fireRate 0.05, Time.time 10 and
		// nextFireTime 2, nextFireTime becomes about 9.98, so one shot fires now and the next is
		// due at about 10.03.
		if(Time.time - fireRate > nextFireTime)
		nextFireTime = Time.time - Time.deltaTime;
	
		// A shot needs bullets in the clip and at least one spare clip; with clips at 0 the
		// remaining bullets cannot be fired.
		if(nextFireTime < Time.time && bulletsLeft > shotsPending && clips > 0) 
		{	
			StartCoroutine(FireOneShot());
			nextFireTime += fireRate;
		}
	}

	public IEnumerator FireOneShot()
		{
		shotsPending++;
		Quaternion rotation = default(Quaternion);

		Vector3 direction = myTransform.TransformDirection(Vector3.forward);		// fire forward

		// Each side ray is offset 0.2 sideways per 1 forward in local space, about 11 degrees off
		// centre.
		Vector3 directionLeft = myTransform.TransformDirection(new Vector3(0.2f,0,1));	// fire ahead but a bit left
		Vector3 directionRight = myTransform.TransformDirection(new Vector3(-0.2f,0,1));	// fire ahead but a bit right


		RaycastHit hit;

		// Layer masks select layers 11 and 13 as single bits, so each ray only tests its own
		// layer.
		int EnemylayerMask = 1 << 11;
		int DestructiblelayerMask = 1 << 13;


		SpriteWeapons.Fire();		// player weapon animations
		CameraRecoil.StartCoroutine(CameraRecoil.CamFireRecoil(Recoil));		// camera recoil

		// Hits are applied 0.1 seconds after the swing animation and recoil start, so damage lands
		// partway through the swing.
		yield return new WaitForSeconds(0.1f);			
			
			if (Physics.Raycast (Gunposition.position, direction, out hit, range, EnemylayerMask)) 
			{
				// Only the centre ray adds to ShotsHit; the side rays can hit without being
				// counted.
				manager.ShotsHit = manager.ShotsHit + 1;
				if(!(SFX == -1))
				{
				// play a gun shot sound
					myAudio.clip = ShotSound;
					myAudio.loop = false;
					myAudio.Play();

				}
				//if our ray hit low on the player collider send done damage
				if(hit.point.y <= 1.7f)
				{
				hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessageUpwards("HitFromWeapon", DeathAnimation, SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessageUpwards("HitFromMelee", DeathAnimation, SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessageUpwards("GetSmallHit", SendMessageOptions.DontRequireReceiver);		// play the flinching from small hits animation

				rotation = Quaternion.FromToRotation (Vector3.forward, hit.normal);
				// Only the centre ray spawns a hit effect; the side rays compute a rotation but
				// spawn nothing.
				HitSpawner.StartCoroutine(HitSpawner.SpawnPrefab(hit.point, rotation));
				}
				else if(hit.point.y >= 1.7f)
				{
				hit.collider.SendMessageUpwards("ApplyHeadDamage", damage, SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessageUpwards("HitFromMelee", DeathAnimation, SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessageUpwards("HitHeadFromWeapon", HeadDeathAnimation, SendMessageOptions.DontRequireReceiver);

				HitSpawner.StartCoroutine(HitSpawner.SpawnPrefab(hit.point, rotation));
				}

			}
			if (Physics.Raycast (Gunposition.position, directionLeft, out hit, range, EnemylayerMask)) 
			{
				if(!(SFX == -1))
				{
				// play a gun shot sound
					myAudio.clip = ShotSound;
					myAudio.loop = false;
					myAudio.Play();

				}
				if(hit.point.y <= 1.7f)
				{
				hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessageUpwards("HitFromMelee", DeathAnimation, SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessageUpwards("HitFromWeapon", DeathAnimation, SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessageUpwards("GetSmallHit", SendMessageOptions.DontRequireReceiver);		// play the flinching from small hits animation

				rotation = Quaternion.FromToRotation (Vector3.forward, hit.normal);

				}
				else if(hit.point.y >= 1.7f)
				{
				hit.collider.SendMessageUpwards("ApplyHeadDamage", damage, SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessageUpwards("HitFromMelee", DeathAnimation, SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessageUpwards("HitHeadFromWeapon", HeadDeathAnimation, SendMessageOptions.DontRequireReceiver);

				}
			}

			if (Physics.Raycast (Gunposition.position, directionRight, out hit, range, EnemylayerMask)) 
			{
				if(!(SFX == -1))
				{
				// play a gun shot sound
					myAudio.clip = ShotSound;
					myAudio.loop = false;
					myAudio.Play();

				}
				if(hit.point.y <= 1.7f)
				{
				hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessageUpwards("HitFromMelee", DeathAnimation, SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessageUpwards("HitFromWeapon", DeathAnimation, SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessageUpwards("GetSmallHit", SendMessageOptions.DontRequireReceiver);		// play the flinching from small hits animation

				rotation = Quaternion.FromToRotation (Vector3.forward, hit.normal);

				}
				else if(hit.point.y >= 1.7f)
				{
				hit.collider.SendMessageUpwards("ApplyHeadDamage", damage, SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessageUpwards("HitFromMelee", DeathAnimation, SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessageUpwards("HitHeadFromWeapon", HeadDeathAnimation, SendMessageOptions.DontRequireReceiver);
				}




			}

			else if(!(SFX == -1))
				AudioSource.PlayClipAtPoint(HitNothingSound, myTransform.position, 1f);



			// Only weapons that are neither Mop nor Bat can break destructible props.
			if(Mop == false && Bat == false)
 
			{

			if (Physics.Raycast (Gunposition.position, direction, out hit, range, DestructiblelayerMask)) 
			{
				if(!(SFX == -1))
				{
				// play a gun shot sound
					myAudio.clip = ShotSound;
					myAudio.loop = false;
					myAudio.Play();

				}

				Transform hitTransform = hit.collider.transform;
				// The hit point is taken into the prop's local space so left, middle and right are
				// judged relative to the prop, not the world.
				Vector3 relativePoint = hitTransform.InverseTransformPoint(hit.point);

				rotation = Quaternion.FromToRotation (Vector3.forward, hit.normal);

					// Breaking waits a further 0.2 seconds, so for these weapons the ammo count
					// and reload below also run 0.2 seconds later.
					yield return new WaitForSeconds(0.2f);
					// Local x up to -0.5 breaks the left part, between -0.5 and 0.5 the middle,
					// and from 0.5 the right; exactly one of the three applies.
					if(relativePoint.x <= -0.5f)
						hit.collider.SendMessageUpwards("DestroyLeft", damage, SendMessageOptions.DontRequireReceiver);
					// The spawn calls sit outside the ifs, so every prop hit starts three spawns
					// at the same point.
					DestructibleSpawner.StartCoroutine(DestructibleSpawner.SpawnPrefab(hit.point, rotation));
					if(relativePoint.x > -0.5f && relativePoint.x < 0.5f)
						hit.collider.SendMessageUpwards("DestroyMid", damage, SendMessageOptions.DontRequireReceiver);
					DestructibleSpawner.StartCoroutine(DestructibleSpawner.SpawnPrefab(hit.point, rotation));
					if(relativePoint.x >= 0.5f)
						hit.collider.SendMessageUpwards("DestroyRight", damage, SendMessageOptions.DontRequireReceiver);
					DestructibleSpawner.StartCoroutine(DestructibleSpawner.SpawnPrefab(hit.point, rotation));



			}

			else if(!(SFX == -1))
				AudioSource.PlayClipAtPoint(HitNothingSound, myTransform.position, 1f);

			}



			

			// decrement the number of bullets left in the current clip
			bulletsLeft--;
			shotsPending--;
			manager.ShotsFired = manager.ShotsFired + 1;

			// this frame we shot
			m_LastFrameShot = Time.frameCount;

			// re-enable script in case the player reloaded and ran out of ammo
			enabled = true;
			// if out of ammo this clip, trigger a reload
			if(bulletsLeft == 0 && !Reloading && clips > 0)
				StartCoroutine(Reload());


	}


	// coroutine that controls the reloading of the weapon
	public IEnumerator Reload()
	{

		// Reloading stays true for the whole wait so the shot code does not start a second reload.
		if(clips > 0)
		{

			Player.StartCoroutine(Player.ReloadAuto(reloadTime));
			Reloading = true;
			SpriteWeapons.Reload();		// player weapon animations
			// wait for reload time first - then add more bullets!
			yield return new WaitForSeconds(reloadTime);
			Reloading = false;
		}

		// if available clips, refill the main clip
		if(clips > 0)
		{
			clips--;				// remove a clip from the backpack
			// The clip is set to full, not topped up, so any bullets left in it are replaced
			// rather than added to.
			bulletsLeft = bulletsPerClip; // refill clip
		}
	}

	public int GetBulletsLeft () 
	{	// returns how many bullets are left in the current clip
		return bulletsLeft;
	}

	public int Getclips () 
	{
		return clips;
	}

	public void AmmoFill ()
	{
 		// Only spare clips are restored; the current clip's bullets are left as they are.
 		clips = MaxClipsAmmo;
	}
}
