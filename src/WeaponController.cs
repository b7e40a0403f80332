/*
 * Runs a melee-style player weapon. Start picks sounds and stats from the weapon flag and the
 * stored upgrade stage. OneFire gates each attack by fireRate and ammo, and FireOneShot plays the
 * swing, waits, damages enemies in a cone in front and, for some weapons, raycasts for
 * destructibles. bulletsLeft and shotsPending are shared: OneFire launches a shot only while
 * bulletsLeft exceeds the pending count, and FireOneShot lowers both when it ends. Start must run
 * before firing because it caches the transform, audio source and GameManager that later methods
 * use.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class WeaponController : MonoBehaviour
{
	public float damage = 5f;
	
	public float WeaponSpeed;

	public float range = 100f;
	
	/// <summary>
	/// Seconds between shots; OneFire advances nextFireTime by this much per shot.
	/// </summary>
	public float fireRate = 0.05f;
	public float Recoil = 0.1f;
	
	public int bulletsPerClip = 30;
	public int clips = 30;
	public int MaxClipsAmmo = 30;
	public float reloadTime = 2f;
	public int Bulletspeed = 1000;
	
	public Transform Gunposition;
	public int bulletsLeft;
	
	private int clipsLeft;
	
	private float nextFireTime;
	
	// Shots FireOneShot has started but not yet counted in bulletsLeft.
	private int shotsPending;
	
	/// <summary>
	/// Set to Time.frameCount at the end of every completed shot.
	/// </summary>
	private int m_LastFrameShot = -1;
	
	public FirstPersonControl Player;
	
	public spritesweaponselect SpriteWeapons;
	
	public camRecoil CameraRecoil;
	
	public bool Reloading;
	
	private GameManager manager;
	
	public GameObject BulletsBar;
	
	public int DeathAnimation;
	public int HeadDeathAnimation;
	
	public bool Mop;
	public bool Bat;
	public bool Katana;
	public bool Axe;
	public bool BoxingGloves;
	public bool Taser;
	public int BoxCount;
	
	public CentralController SecondaryController;
	public CentralController DecalSpawner;
	
	AudioSource myAudio;
	AudioClip ShotSound;
	AudioClip HitNothingSound;
	AudioClip ShotSound02;
	
	public AudioClip BreakSound;
	
	public int SFX;
	
	Transform myTransform;
	
	public TextMesh BulletsText;
	public int bulletsLeftText;
	public TextMesh BulletsTextShadow;
	
	public float DamageRadius = 25f;
	
	/// <summary>
	/// FireOneShot hits an enemy only when the dot product lies strictly between FrontAngle and
	/// SideAngle.
	/// </summary>
	public float FrontAngle = -1;
	public float SideAngle = -0.8f;

	public bool HitEnemy;
	
	public bool AmmoRise;
	public float AmmoBarBullets;
	public float AmmoBarMaxBullets;
	public float AmmoBar;
	
	public int WeaponUpgradeStage;
	
	public bool ChargeBegan;
	
	/// <summary>
	/// Refreshes the HUD and movement speeds. The shown count is clamped at zero and written to the
	/// text only for the Taser; other weapons get a blank. The bar's y scale is forced to 1.
	/// Backward and sidestep speeds are WeaponSpeed minus 2, so WeaponSpeed 11 gives forward 11 and
	/// backward 9.
	/// </summary>
	public void AmmoBarDrain()
	{
		bulletsLeftText = bulletsLeft;
		if (bulletsLeftText <= 0)
		{
			bulletsLeftText = 0;
		}
		
		BulletsText.text = " ";
		BulletsTextShadow.text = " ";
		
		if (Taser)
		{
			BulletsText.text = bulletsLeftText.ToString();
			BulletsTextShadow.text = bulletsLeftText.ToString();
			AmmoBar = 1;
		}
		
		if (BoxingGloves)
		{
			// Boxing gloves get a full clip again whenever this runs, which is from Start and
			// after each Reload.
			bulletsLeft = bulletsPerClip;
		}
		
		AmmoBar = 1;
		Vector3 barScale = BulletsBar.transform.localScale;
		barScale.y = 1;
		BulletsBar.transform.localScale = barScale;
		if (BulletsBar.transform.localScale.y > 1)
		{
			barScale = BulletsBar.transform.localScale;
			barScale.y = 1;
			BulletsBar.transform.localScale = barScale;
		}
		
		if (BulletsBar.transform.localScale.y < 1)
		{
			barScale = BulletsBar.transform.localScale;
			barScale.y = 1;
			BulletsBar.transform.localScale = barScale;
		}
		
		Player.forwardSpeed = WeaponSpeed;
		Player.backwardSpeed = WeaponSpeed - 2;
		Player.sidestepSpeed = WeaponSpeed - 2;
	}
	
	public void Awake()
	{
	}
	
	// A switch away deactivates the weapon and stops FireOneShot before it counts its shot.
	public void OnDisable()
	{
		if (!gameObject.active)
			shotsPending = 0;
	}
	
	public void Start()
	{
		manager = (GameManager) UnityEngine.Object.FindObjectOfType(typeof(GameManager));
		
		// On an inactive object the inspector values stay. The flag blocks are independent ifs, so
		// if several flags are set, the later block wins.
		if (gameObject.active)
		{
		if (Mop)
		{
			ShotSound = (AudioClip)Resources.Load("sound/07ShotSound", typeof(AudioClip));
			HitNothingSound = (AudioClip)Resources.Load("sound/07ReloadSound", typeof(AudioClip));
			
			
			// A lower SideAngle narrows the hit cone: -0.9 is about 26 degrees off centre, while
			// -0.8 is about 37 degrees.
			SideAngle = -0.9f;
			
			// PlayerPrefs.GetInt returns 0 for a missing key, so a weapon never upgraded uses
			// stage 0. Stages outside 0–3 keep the inspector stats.
			WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage7");
			
			if (WeaponUpgradeStage == 0)
			{
				damage = 50;
				WeaponSpeed = 9;
				range = 5;
				fireRate = 0.6f;
			}
			
			if (WeaponUpgradeStage == 1)
			{
				damage = 75;
				WeaponSpeed = 11;
				range = 7;
				fireRate = 0.4f;
			}
			
			if (WeaponUpgradeStage == 2)
			{
				damage = 100;
				WeaponSpeed = 13;
				range = 9;
				fireRate = 0.3f;
			}
			
			if (WeaponUpgradeStage == 3)
			{
				damage = 150;
				WeaponSpeed = 18;
				range = 11;
				fireRate = 0.2f;
			}
		}
		
		if (Bat)
		{
			ShotSound = (AudioClip)Resources.Load("sound/08ShotSound", typeof(AudioClip));
			HitNothingSound = (AudioClip)Resources.Load("sound/08ReloadSound", typeof(AudioClip));
			
			
			SideAngle = -0.8f;
			
			WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage8");
			
			if (WeaponUpgradeStage == 0)
			{
				damage = 60;
				WeaponSpeed = 10;
				range = 5;
				fireRate = 0.8f;
			}
			
			if (WeaponUpgradeStage == 1)
			{
				damage = 80;
				WeaponSpeed = 13;
				range = 7;
				fireRate = 0.6f;
			}
			
			if (WeaponUpgradeStage == 2)
			{
				damage = 125;
				WeaponSpeed = 16;
				range = 9;
				fireRate = 0.4f;
			}
			
			if (WeaponUpgradeStage == 3)
			{
				damage = 200;
				WeaponSpeed = 19;
				range = 12;
				fireRate = 0.2f;
			}
		}
		
		if (Katana)
		{
			ShotSound = (AudioClip)Resources.Load("sound/09ShotSound", typeof(AudioClip));
			HitNothingSound = (AudioClip)Resources.Load("sound/09ReloadSound", typeof(AudioClip));
			
			
			SideAngle = -0.8f;
			
			WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage9");
			
			if (WeaponUpgradeStage == 0)
			{
				damage = 100;
				WeaponSpeed = 11;
				range = 6;
				fireRate = 1;
			}
			
			if (WeaponUpgradeStage == 1)
			{
				damage = 150;
				WeaponSpeed = 13;
				range = 7;
				fireRate = 0.8f;
			}
			
			if (WeaponUpgradeStage == 2)
			{
				damage = 200;
				WeaponSpeed = 16;
				range = 9;
				fireRate = 0.6f;
			}
			
			if (WeaponUpgradeStage == 3)
			{
				damage = 300;
				WeaponSpeed = 20;
				range = 13;
				fireRate = 0.4f;
			}
		}
		
		if (Axe)
		{
			ShotSound = (AudioClip)Resources.Load("sound/10ShotSound", typeof(AudioClip));
			HitNothingSound = (AudioClip)Resources.Load("sound/10ReloadSound", typeof(AudioClip));
			
			
			SideAngle = -0.9f;
			
			WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage10");
			
			if (WeaponUpgradeStage == 0)
			{
				damage = 200;
				WeaponSpeed = 10;
				range = 6;
				fireRate = 1;
			}
			
			if (WeaponUpgradeStage == 1)
			{
				damage = 300;
				WeaponSpeed = 12;
				range = 7;
				fireRate = 0.8f;
			}
			
			if (WeaponUpgradeStage == 2)
			{
				damage = 500;
				WeaponSpeed = 15;
				range = 9;
				fireRate = 0.6f;
			}
			
			if (WeaponUpgradeStage == 3)
			{
				damage = 800;
				WeaponSpeed = 18;
				range = 13;
				fireRate = 0.4f;
			}
		}
		
		if (BoxingGloves)
		{
			ShotSound = (AudioClip)Resources.Load("sound/newsound/23_Box01", typeof(AudioClip));
			ShotSound02 = (AudioClip)Resources.Load("sound/newsound/23_Box02", typeof(AudioClip));
			HitNothingSound = (AudioClip)Resources.Load("sound/08ReloadSound", typeof(AudioClip));
			
			
			SideAngle = -0.8f;
			
			WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage23");
			
			if (WeaponUpgradeStage == 0)
			{
				damage = 30;
				WeaponSpeed = 10;
				range = 5;
				fireRate = 0.5f;
				
				// For gloves and Taser the clip size also grows with the stage.
				bulletsPerClip = 10;
			}
			
			if (WeaponUpgradeStage == 1)
			{
				damage = 50;
				WeaponSpeed = 13;
				range = 6;
				fireRate = 0.3f;
				
				bulletsPerClip = 15;
			}
			
			if (WeaponUpgradeStage == 2)
			{
				damage = 75;
				WeaponSpeed = 15;
				range = 8;
				fireRate = 0.2f;
				
				bulletsPerClip = 20;
			}
			
			if (WeaponUpgradeStage == 3)
			{
				damage = 150;
				WeaponSpeed = 18;
				range = 10;
				fireRate = 0.1f;
				
				bulletsPerClip = 25;
			}
			
			// A reserve this large means Reload is almost never blocked by clips reaching zero.
			clips = 300000;
			MaxClipsAmmo = 300000;
			reloadTime = 4;
		}
			
		if (Taser)
		{
			ShotSound = (AudioClip)Resources.Load("sound/newsound/24_TaserHit", typeof(AudioClip));
			HitNothingSound = (AudioClip)Resources.Load("sound/newsound/24_Taser_NoHit", typeof(AudioClip));
			
			
			
			SideAngle = -0.8f;
			
			WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage24");
			
			if (WeaponUpgradeStage == 0)
			{
				damage = 100;
				WeaponSpeed = 10;
				range = 6;
				fireRate = 0.8f;
				
				bulletsPerClip = 10;
			}
			
			if (WeaponUpgradeStage == 1)
			{
				damage = 200;
				WeaponSpeed = 13;
				range = 7;
				fireRate = 0.5f;
				
				bulletsPerClip = 12;
			}
			
			if (WeaponUpgradeStage == 2)
			{
				damage = 300;
				WeaponSpeed = 16;
				range = 9;
				fireRate = 0.3f;
				
				bulletsPerClip = 15;
			}
			
			if (WeaponUpgradeStage == 3)
			{
				damage = 400;
				WeaponSpeed = 20;
				range = 11;
				fireRate = 0.1f;
				
				bulletsPerClip = 20;
			}
			
			clips = 300000;
			MaxClipsAmmo = 300000;
			reloadTime = 2;
			}
		}
		
		// The enemy search radius follows range, so an Axe at stage 2 searches 9 units.
		DamageRadius = range;
		
		myTransform = transform;
		
		myAudio = audio;
		
		SFX = PlayerPrefs.GetInt("SFXOn");
		
		// Each life of the weapon starts with a full clip and a full reserve.
		bulletsLeft = bulletsPerClip;
		
		clipsLeft = clips;
		
		BoxCount = 0;
		
		AmmoBarDrain();
	}
	
	/// <summary>
	/// Called per attack input. The player's fire-time coroutine starts even when the shot is then
	/// refused. If more than fireRate has passed since nextFireTime, the timer snaps to just before
	/// now so the shot fires at once. Example with fireRate 0.6 and nextFireTime 5.0: at 5.3 the
	/// shot fires and the timer becomes 5.6. At 5.4 the call returns. At 10.0 the timer snaps to 10
	/// minus deltaTime and the shot fires.
	/// </summary>
	public void OneFire()
	{
		Vector3 barScale = BulletsBar.transform.localScale;
		barScale.y = 1;
		BulletsBar.transform.localScale = barScale;
		Player.StartCoroutine_Auto(Player.WeaponFireTime(fireRate));
		
		if (Time.time - fireRate > nextFireTime)
		{
			nextFireTime = Time.time - Time.deltaTime;
		}
		if (nextFireTime >= Time.time)
		{
			return;
		}
		// Shots still running count against the clip, so rapid presses can't start more swings
		// than bullets. A shot also needs clips above zero.
		if (bulletsLeft > shotsPending && clips > 0)
		{
			StartCoroutine_Auto(FireOneShot());

			nextFireTime += fireRate;
			
		}
	}

	/// <summary>
	/// Coroutine for one attack. The direction is captured before any wait, so the destructible
	/// raycast uses the aim at swing start. The enemy sphere uses the transform as it is after the
	/// waits.
	/// </summary>
	public IEnumerator FireOneShot()
	{
		shotsPending++;
		Vector3 direction = myTransform.TransformDirection(Vector3.forward);
		
		HitEnemy = false;
		
		
			RaycastHit hit = new RaycastHit();
			
			// Bit masks that select physics layers 11 and 13.
			int EnemylayerMask = 1 << 11;
			int DestructiblelayerMask = 1 << 13;
			
			if (BoxingGloves == false)
			{
				SpriteWeapons.Fire();
			}
			
			else if (BoxingGloves == true)
			{
				// Punches alternate sides. The first call after a reset swings right and the
				// second swings left, then the count resets. Each side has an even chance of jab
				// or uppercut, which sets the death animation (15 or 16) later sent to enemies.
				BoxCount += 1;
				if (BoxCount <= 1)
				{
					
					if (UnityEngine.Random.value >= 0.5f)
					{
						SpriteWeapons.Fire();
						DeathAnimation = 15;
						HeadDeathAnimation = 15;
					}
					
					else
					{
						SpriteWeapons.FireUpperCut();
						DeathAnimation = 16;
						HeadDeathAnimation = 16;
					}
				}
				
				if (BoxCount > 1)
				{
					
					if (UnityEngine.Random.value >= 0.5f)
					{
						SpriteWeapons.FireLeft();
						DeathAnimation = 15;
						HeadDeathAnimation = 15;
					}
					
					else
					{
						SpriteWeapons.FireLeftUpperCut();
						DeathAnimation = 16;
						HeadDeathAnimation = 16;
					}
					
					BoxCount = 0;
				}
			}
			
			CameraRecoil.StartCoroutine_Auto(CameraRecoil.CamFireRecoil(Recoil));
			
			// The damage check lands 0.1 s after the swing animation starts.
			yield return new WaitForSeconds(0.1f);
			
			
			
			Vector3 explosionPosition = myTransform.position;
			Collider[] colliders = Physics.OverlapSphere(explosionPosition, DamageRadius, EnemylayerMask);
			foreach(Collider hitenemy in colliders)
			{
				
				// heading points from the enemy to the player, so an enemy straight ahead gives a
				// dot near -1.
				Vector3 heading = (myTransform.position - hitenemy.collider.transform.position).normalized;
				Vector3 sightView = myTransform.TransformDirection(Vector3.forward);
				float dot = Vector3.Dot(sightView, heading);
				
				
				

				if (dot < SideAngle)
				{
					if (dot <= FrontAngle )
					{
						continue;
					}
					// Marks the swing as a hit, so the miss sound below is skipped. The hit sound
					// restarts for each enemy.
					HitEnemy = true;
					myAudio.clip = ShotSound;
					if (BoxingGloves == true)
					{
						if (UnityEngine.Random.value > 0.5f)
						{
							myAudio.clip = ShotSound;
						}
						
						else
						{
							myAudio.clip = ShotSound02;
						}
						
					}
					myAudio.loop = false;
					myAudio.Play();
					
					if (Taser == true)
					{
						// These waits sit inside the loop, so each extra enemy adds its delay. A
						// bat hitting three enemies takes 0.6 s longer before the shot is counted.
						yield return new WaitForSeconds(0.1f);
						SpriteWeapons.ElectricBall();
					}
					
					if (BoxingGloves == false)
					{
						yield return new WaitForSeconds(0.2f);
					}
					
					// DontRequireReceiver lets enemies without a given handler ignore that
					// message. The messages arrive in this order, with ApplyDamage last.
					hitenemy.collider.SendMessageUpwards("HitFromMelee",SendMessageOptions.DontRequireReceiver);
					hitenemy.collider.SendMessageUpwards("HitFromWeapon", DeathAnimation,SendMessageOptions.DontRequireReceiver);
					
					if (BoxingGloves == false && Taser == false)
					{
						hitenemy.collider.SendMessageUpwards("HitFromMeleeWait",SendMessageOptions.DontRequireReceiver);
					}
					
					hitenemy.collider.SendMessageUpwards("GetSmallHit",SendMessageOptions.DontRequireReceiver);
					hitenemy.collider.SendMessageUpwards("HitHeadFromWeapon", HeadDeathAnimation,SendMessageOptions.DontRequireReceiver);
					
					hitenemy.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
					// Counted per enemy, so one swing can add several hits.
					manager.ShotsHit = manager.ShotsHit + 1;
				}
			}
			
			if (HitEnemy == false)
			{
				myAudio.clip = HitNothingSound;
				myAudio.loop = false;
				myAudio.Play();
			}
			
			// Only weapons other than mop, bat and gloves also check destructibles, along the
			// start-of-swing direction out to range.
			if (Mop == false && Bat == false && BoxingGloves == false)
			{
				if (Physics.Raycast(Gunposition.position, direction, out hit, range, DestructiblelayerMask))
				{
					myAudio.clip = ShotSound;
					myAudio.loop = false;
					myAudio.Play();
					
					Transform hitTransform = hit.collider.transform;
			        // The hit point in the object's local space picks a third by x. For example,
			        // 0.2 falls between -0.5 and 0.5 and sends DestroyMid.
			        Vector3 relativePoint = hitTransform.InverseTransformPoint(hit.point);
					
					Quaternion rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
					
					yield return new WaitForSeconds(0.2f);
					
					if (relativePoint.x <= -0.5f)
					{
						hit.collider.SendMessageUpwards("DestroyLeft", damage, SendMessageOptions.DontRequireReceiver);
					}
					DecalSpawner.StartCoroutine_Auto(DecalSpawner.SpawnPrefab(hit.point, rotation));
					
					if (relativePoint.x > -0.5f)
					{
						if (relativePoint.x < 0.5f)
						{
							hit.collider.SendMessageUpwards("DestroyMid", damage, SendMessageOptions.DontRequireReceiver);
						}
					}
					DecalSpawner.StartCoroutine_Auto(DecalSpawner.SpawnPrefab(hit.point, rotation));
					
					if (relativePoint.x >= 0.5f)
					{
						hit.collider.SendMessageUpwards("DestroyRight", damage, SendMessageOptions.DontRequireReceiver);
					}
					DecalSpawner.StartCoroutine_Auto(DecalSpawner.SpawnPrefab(hit.point, rotation));
				}
				
				else
				{
					myAudio.clip = HitNothingSound;
					myAudio.loop = false;
					myAudio.Play();
					
				}
			}
			
			// The shot is counted only here, after all waits, and the pending count drops at the
			// same moment.
			bulletsLeft--;
			shotsPending--;
			manager.ShotsFired = manager.ShotsFired + 1;
			
			m_LastFrameShot = Time.frameCount;
			
			enabled = true;
			
			if (Taser == true)
			{
				AmmoBarDrain();
			}
			
			
			// Auto-reload on an empty clip. Reloading stops a second reload from starting while
			// one is running.
			if (bulletsLeft == 0 && Reloading == false)
			{
				if (clips > 0)
				{
					
					StartCoroutine_Auto(Reload());
				}
			}
		}
		
		/// <summary>
		/// Sets Reloading for reloadTime. Clips are checked again after the wait, so a clip is
		/// spent only if one is still left. Whatever was in the clip is replaced, not added to.
		/// </summary>
		public IEnumerator Reload()
		{
			if (clips > 0)
			{
				Player.StartCoroutine_Auto(Player.ReloadAuto(reloadTime));
				Reloading = true;
				SpriteWeapons.ColorChange();
				
				yield return new WaitForSeconds(reloadTime);
				Reloading = false;
				
				if (clips > 0)
				{
					clips--;
					bulletsLeft = bulletsPerClip;
					AmmoBarDrain();
				}
			}
		}
		
	public int GetBulletsLeft()
	{
		return bulletsLeft;
	}
	
	public int Getclips()
	{
		return clips;
	}
	
	/// <summary>
	/// Refills the reserve clips only. bulletsLeft stays as it is until the next reload.
	/// </summary>
	public void AmmoFill()
	{
		clips = MaxClipsAmmo;
	}
}
