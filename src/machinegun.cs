/*
 * Runs a hitscan automatic weapon. Start picks a variant from the four weapon flags, loads its
 * sounds and sets damage, movement speed, range and fire rate from a saved upgrade stage, then
 * fills the magazine and ammo counts. Fire starts one FireOneShot coroutine for each fireRate
 * interval that has passed, as long as unspent rounds remain. Each FireOneShot plays the shot,
 * waits 0.1 s, casts rays against four separate layers, then lowers the counters and calls
 * AmmoBarDrain to refresh the HUD and the player's speeds. Reload refills the magazine from clips.
 * These coroutines share bulletsLeft, AllBullets, clips, shotsPending and Reloading.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class machinegun : MonoBehaviour
{
	/// <summary>
	/// Start replaces this default, along with WeaponSpeed, range and fireRate, only when the
	/// object is active, a weapon flag is set and the stored stage is 0 to 3.
	/// </summary>
	public float damage = 5f;

	/// <summary>
	/// AmmoBarDrain copies this into the player's forward speed and gives backward and sidestep
	/// speed 2 less, so 10 gives 8.
	/// </summary>
	public float WeaponSpeed;

	public float range = 100f;

	/// <summary>
	/// Seconds between shots in Fire, also passed to Player.WeaponFireTime.
	/// </summary>
	public float fireRate = 0.05f;

	public float Recoil = 0.1f;

	public int bulletsPerClip = 30;

	/// <summary>
	/// Reserve magazines: each completed Reload uses one, and while it is 0 Fire starts no shots.
	/// </summary>
	public int clips = 30;

	/// <summary>
	/// Sets the size of the bar total and is the clips value AmmoFill restores.
	/// </summary>
	public int MaxClipsAmmo = 30;

	public float reloadTime = 2f;

	public Transform Gunposition;

	/// <summary>
	/// Rounds in the current magazine, lowered at the end of each FireOneShot rather than when the
	/// shot starts.
	/// </summary>
	public int bulletsLeft;

	private int clipsLeft;

	/// <summary>
	/// Game time at which the next shot is due; it advances by fireRate for each shot started.
	/// </summary>
	private float nextFireTime;

	// Shots FireOneShot has started but not yet counted in bulletsLeft.
	private int shotsPending;

	/// <summary>
	/// Holds the frame count of the last shot that finished.
	/// </summary>
	private int m_LastFrameShot = -1;

	public FirstPersonControl Player;

	public spritesweaponselect SpriteWeapons;

	public camRecoil CameraRecoil;

	public bool Reloading;

	private GameManager manager;

	public PackedSprite BulletsBar;

	public int DeathAnimation;

	public int HeadDeathAnimation;

	public CentralController WallImpactSpawner;

	public CentralController EnemyHitSpawner;

	public CentralController DestructibleHitSpawner;

	public CentralController BrownDestructibleHitSpawner;

	/// <summary>
	/// Total rounds behind the bar height; it starts at bulletsPerClip*MaxClipsAmmo, e.g. 30*30 =
	/// 900.
	/// </summary>
	public int AllBullets;

	public int AllMaxBullets;

	/// <summary>
	/// Start checks these flags in order, so if several are true, the later blocks overwrite the
	/// values the earlier ones set.
	/// </summary>
	public bool MachineGun;

	public bool SubMachineGun;

	public bool M60MachineGun;

	public bool AK47;

	private AudioSource myAudio;

	private AudioClip ShotSound;

	private AudioClip ReloadSound;

	public AudioClip BreakSound;

	public AudioClip NoAmmoSound;

	/// <summary>
	/// Read from PlayerPrefs "SFXOn"; a value of -1 stops break sounds.
	/// </summary>
	public int SFX;

	/// <summary>
	/// Holds the time of the last break sound, used for its 5 s spacing.
	/// </summary>
	private float timeSinceLastPlay;

	private Transform myTransform;

	public TextMesh BulletsText;

	public int bulletsLeftText;

	public TextMesh BulletsTextShadow;

	public int WeaponUpgradeStage;

	/// <summary>
	/// Shows bulletsLeft as text, clamped at 0, and sets the bar height to AllBullets/AllMaxBullets
	/// clamped to 0..1, so 450/900 gives 0.5. It also re-applies the movement speeds, which is how
	/// Start's stats reach the player.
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
		Vector3 localScale = BulletsBar.transform.localScale;
		// The float cast avoids integer division, which would give 0 for every count below the
		// maximum.
		localScale.y = (float)AllBullets / AllMaxBullets;
		BulletsBar.transform.localScale = localScale;
		// Because the test is negated, NaN (0/0 when AllMaxBullets is 0) also fails "< 1" and is
		// clamped to 1.
		if (!(BulletsBar.transform.localScale.y < 1f))
		{
			localScale = BulletsBar.transform.localScale;
			localScale.y = 1;
			BulletsBar.transform.localScale = localScale;
		}
		if (!(BulletsBar.transform.localScale.y > 0f))
		{
			localScale = BulletsBar.transform.localScale;
			localScale.y = 0;
			BulletsBar.transform.localScale = localScale;
		}
		Player.forwardSpeed = WeaponSpeed;
		Player.backwardSpeed = WeaponSpeed - 2f;
		Player.sidestepSpeed = WeaponSpeed - 2f;
	}

	public virtual void Start()
	{
		// The manager's ShotsHit and ShotsFired counters are raised by FireOneShot.
		manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
		bulletsLeft = bulletsPerClip;
		clipsLeft = clips;
		AllMaxBullets = bulletsPerClip*MaxClipsAmmo;
		AllBullets = AllMaxBullets;
		// If the object is inactive, the inspector stats stay in place and no sounds are loaded.
		if (gameObject.active == true)
		{
			if (MachineGun)
			{
                ShotSound = (AudioClip)Resources.Load("sound/00ShotSound", typeof(AudioClip));
                ReloadSound = (AudioClip)Resources.Load("sound/00ReloadSound", typeof(AudioClip));
                // GetInt returns 0 for a missing key, so a fresh save gets stage 0. Stages outside
                // 0 to 3 keep the current stats.
                WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage0");
				if (WeaponUpgradeStage == 0)
				{
					damage = 15f;
					WeaponSpeed = 8f;
					range = 75f;
					fireRate = 0.3f;
				}
				if (WeaponUpgradeStage == 1)
				{
					damage = 30f;
					WeaponSpeed = 10f;
					range = 90f;
					fireRate = 0.1f;
				}
				if (WeaponUpgradeStage == 2)
				{
					damage = 60f;
					WeaponSpeed = 12f;
					range = 125f;
					fireRate = 0.08f;
				}
				if (WeaponUpgradeStage == 3)
				{
					damage = 125f;
					WeaponSpeed = 14f;
					range = 200f;
					fireRate = 0.06f;
				}
			}
			if (SubMachineGun)
			{
                ShotSound = (AudioClip)Resources.Load("sound/02ShotSound", typeof(AudioClip));
                ReloadSound = (AudioClip)Resources.Load("sound/02ReloadSound", typeof(AudioClip));
                WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage2");
				if (WeaponUpgradeStage == 0)
				{
					damage = 15f;
					WeaponSpeed = 9f;
					range = 55f;
					fireRate = 0.3f;
				}
				if (WeaponUpgradeStage == 1)
				{
					damage = 25f;
					WeaponSpeed = 11f;
					range = 90f;
					fireRate = 0.1f;
				}
				if (WeaponUpgradeStage == 2)
				{
					damage = 50f;
					WeaponSpeed = 14f;
					range = 125f;
					fireRate = 0.09f;
				}
				if (WeaponUpgradeStage == 3)
				{
					damage = 80f;
					WeaponSpeed = 18f;
					range = 200f;
					fireRate = 0.06f;
				}
			}
			if (M60MachineGun)
			{
                ShotSound = (AudioClip)Resources.Load("sound/04ShotSound", typeof(AudioClip));
                ReloadSound = (AudioClip)Resources.Load("sound/04ReloadSound", typeof(AudioClip));
                WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage4");
				if (WeaponUpgradeStage == 0)
				{
					damage = 55f;
					WeaponSpeed = 7f;
					range = 50f;
					fireRate = 0.3f;
				}
				if (WeaponUpgradeStage == 1)
				{
					damage = 100f;
					WeaponSpeed = 8f;
					range = 85f;
					fireRate = 0.1f;
				}
				if (WeaponUpgradeStage == 2)
				{
					damage = 175f;
					WeaponSpeed = 10f;
					range = 125f;
					fireRate = 0.09f;
				}
				if (WeaponUpgradeStage == 3)
				{
					damage = 250f;
					WeaponSpeed = 14f;
					range = 200f;
					fireRate = 0.08f;
				}
			}
            if (AK47)
            {
                ShotSound = (AudioClip)Resources.Load("sound/newsound/20_AK47_Fire01", typeof(AudioClip));
                ReloadSound = (AudioClip)Resources.Load("sound/00ReloadSound", typeof(AudioClip));
                WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage20");
                if (WeaponUpgradeStage == 0)
                {
                    damage = 15f;
                    WeaponSpeed = 9f;
                    range = 75f;
                    fireRate = 0.2f;
                }
                if (WeaponUpgradeStage == 1)
                {
                    damage = 30f;
                    WeaponSpeed = 10f;
                    range = 90f;
                    fireRate = 0.09f;
                }
                if (WeaponUpgradeStage == 2)
                {
                    damage = 65f;
                    WeaponSpeed = 13f;
                    range = 125f;
                    fireRate = 0.06f;
                }
                if (WeaponUpgradeStage == 3)
                {
                    damage = 150f;
                    WeaponSpeed = 16f;
                    range = 200f;
                    fireRate = 0.04f;
                }
            }
		}
		myTransform = transform;
		myAudio = audio;
		SFX = PlayerPrefs.GetInt("SFXOn");
		// Starting this at Start's time means no break sound can play in the first 5 s.
		timeSinceLastPlay = Time.time;
		AmmoBarDrain();
	}

	// A switch away deactivates the weapon and stops FireOneShot before it counts its shot.
	public virtual void OnDisable()
	{
		// Deactivating the GameObject stops its running coroutines, which then never decrement
		// shotsPending. Disabling only the component does not stop them, so the reset is limited
		// to the inactive case.
		if (!gameObject.active)
			shotsPending = 0;
	}

	public virtual IEnumerator FireOneShot()
	{
		// Counted at once, so a Fire loop in the same frame treats this round as spent before
		// bulletsLeft drops.
		shotsPending++;
		Quaternion rotation = default(Quaternion);
		myAudio.clip = ShotSound;
		myAudio.loop = false;
		myAudio.Play();
		Vector3 direction = transform.TransformDirection(Vector3.forward);
		RaycastHit hit = default(RaycastHit);
		// Single-bit layer masks (2048 = 1<<11 through 16384 = 1<<14). Each ray tests only its own
		// layer, so a wall does not block the enemy ray.
		int EnemylayerMask = 2048;
		int geometrylayerMask = 4096;
		int DestructiblelayerMask = 8192;
		int DestructiblelayerMaskBrown = 16384;
		// Fire animation and camera recoil happen only while reserve magazines remain.
		if (clips > 0)
		{
			SpriteWeapons.Fire();
			CameraRecoil.StartCoroutine(CameraRecoil.CamFireRecoil(Recoil));
		}
		// The direction is captured before this wait, but Gunposition.position is read after it.
		yield return new WaitForSeconds(0.1f);
		if (Physics.Raycast(Gunposition.position, direction, out hit, range, geometrylayerMask))
		{
			rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
			WallImpactSpawner.StartCoroutine(WallImpactSpawner.SpawnPrefab(hit.point, rotation));
		}
		if (Physics.Raycast(Gunposition.position, direction, out hit, range, EnemylayerMask))
		{
			// The hit is split by world height: 1.7 or less counts as body, anything above it
			// counts as head.
			if (!(hit.point.y > 1.7f))
			{
				// The ±0.2 jitter on x only moves the effect; the damage messages go to the
				// collider.
				Vector3 HitPositionBody = hit.point + new Vector3(UnityEngine.Random.Range(-0.2f, 0.2f), 0f, 0f);
	            hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
	            hit.collider.SendMessageUpwards("HitFromWeapon", DeathAnimation, SendMessageOptions.DontRequireReceiver);
	            hit.collider.SendMessageUpwards("GetSmallHit", SendMessageOptions.DontRequireReceiver);
				rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
				EnemyHitSpawner.StartCoroutine(EnemyHitSpawner.SpawnPrefab(HitPositionBody, rotation));
				manager.ShotsHit++;
			}
			else if (hit.point.y > 1.7f)
			{
	            hit.collider.SendMessageUpwards("HitHeadFromWeapon", HeadDeathAnimation, SendMessageOptions.DontRequireReceiver);
	            hit.collider.SendMessageUpwards("ApplyHeadDamage", damage, SendMessageOptions.DontRequireReceiver);
				manager.ShotsHit++;
				EnemyHitSpawner.StartCoroutine(EnemyHitSpawner.SpawnPrefab(hit.point, rotation));
			}
		}
		if (Physics.Raycast(Gunposition.position, direction, out hit, range, DestructiblelayerMask))
		{
			Transform hitTransform = hit.collider.transform;
			// Local x splits the target into thirds: x ≤ -0.5 is left, -0.5 < x < 0.5 is middle
			// and x ≥ 0.5 is right, so 0.2 sends DestroyMid.
			Vector3 relativePoint = hitTransform.InverseTransformPoint(hit.point);
			Quaternion rotation2 = Quaternion.FromToRotation(Vector3.forward, hit.normal);
			Vector3 HitPosition = hit.point + new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), 0f, 0f);
			if (!(relativePoint.x > -0.5f))
			{
                hit.collider.SendMessageUpwards("DestroyLeft", damage, SendMessageOptions.DontRequireReceiver);
				DestructibleHitSpawner.StartCoroutine(DestructibleHitSpawner.SpawnPrefab(HitPosition, rotation2));
			}
			if (!(relativePoint.x <= -0.5f) && !(relativePoint.x >= 0.5f))
			{
                hit.collider.SendMessageUpwards("DestroyMid", damage, SendMessageOptions.DontRequireReceiver);
				DestructibleHitSpawner.StartCoroutine(DestructibleHitSpawner.SpawnPrefab(HitPosition, rotation2));
			}
			if (!(relativePoint.x < 0.5f))
			{
                hit.collider.SendMessageUpwards("DestroyRight", damage, SendMessageOptions.DontRequireReceiver);
				DestructibleHitSpawner.StartCoroutine(DestructibleHitSpawner.SpawnPrefab(HitPosition, rotation2));
			}
			int minTimeBetweenPlays = 5;
			// Plays when Random.value < 0.7, more than 5 s have passed since the last play, and
			// SFX is not -1.
			if (!(UnityEngine.Random.value >= 0.7f) && !(Time.time <= minTimeBetweenPlays + timeSinceLastPlay) && SFX != -1)
			{
				AudioSource.PlayClipAtPoint(BreakSound, HitPosition, 0.5f);
				timeSinceLastPlay = Time.time;
			}
		}
		if (Physics.Raycast(Gunposition.position, direction, out hit, range, DestructiblelayerMaskBrown))
		{
			Transform hitTransform2 = hit.collider.transform;
			Vector3 relativePoint2 = hitTransform2.InverseTransformPoint(hit.point);
			Quaternion rotation2 = Quaternion.FromToRotation(Vector3.forward, hit.normal);
			// The brown effect is raised 1 unit above the hit.
			Vector3 HitPosition = hit.point + new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), 1f, 0f);
			// Left and right hits count only when local y is above 1.2, so a low side hit sends
			// nothing.
			if (!(relativePoint2.x > -0.5f) && !(relativePoint2.y <= 1.2f))
			{
                hit.collider.SendMessageUpwards("DestroyLeft", damage, SendMessageOptions.DontRequireReceiver);
				BrownDestructibleHitSpawner.StartCoroutine(BrownDestructibleHitSpawner.SpawnPrefab(HitPosition, rotation2));
			}
			if (!(relativePoint2.x <= -0.5f) && !(relativePoint2.x >= 0.5f))
			{
                hit.collider.SendMessageUpwards("DestroyMid", damage, SendMessageOptions.DontRequireReceiver);
				BrownDestructibleHitSpawner.StartCoroutine(BrownDestructibleHitSpawner.SpawnPrefab(HitPosition, rotation2));
			}
			if (!(relativePoint2.x < 0.5f) && !(relativePoint2.y <= 1.2f))
			{
                hit.collider.SendMessageUpwards("DestroyRight", damage, SendMessageOptions.DontRequireReceiver);
				BrownDestructibleHitSpawner.StartCoroutine(BrownDestructibleHitSpawner.SpawnPrefab(HitPosition, rotation2));
			}
			int minTimeBetweenPlays = 5;
			// The brown target has a 50% chance, against 70% for the other destructible.
			if (!(UnityEngine.Random.value >= 0.5f) && !(Time.time <= minTimeBetweenPlays + timeSinceLastPlay) && SFX != -1)
			{
				AudioSource.PlayClipAtPoint(BreakSound, HitPosition, 0.5f);
				timeSinceLastPlay = Time.time;
			}
		}
		// The counters drop only after the delay and raycasts; this shotsPending decrement
		// balances the one at the start.
		AllBullets--;
		bulletsLeft--;
		shotsPending--;
		manager.ShotsFired++;
		AmmoBarDrain();
		m_LastFrameShot = Time.frameCount;
		enabled = true;
		// A reload starts automatically when the magazine reaches exactly 0; Reloading stops a
		// second one from starting.
		if (bulletsLeft == 0 && !Reloading)
		{
			StartCoroutine(Reload());
		}
	}

	public virtual void OneFire()
	{
	}

	/// <summary>
	/// If nextFireTime lags more than fireRate behind now, it is reset to one frame ago so a pause
	/// cannot build up a burst. Example: now 10, fireRate 0.04, nextFireTime 9.93, deltaTime 0.033
	/// gives a reset to 9.967, one shot, and a next time of 10.007.
	/// </summary>
	public virtual void Fire()
	{
        Player.StartCoroutine(Player.WeaponFireTime(fireRate));
		if (!(Time.time - fireRate <= nextFireTime))
		{
			nextFireTime = Time.time - Time.deltaTime;
		}
		// Capping shots at bulletsLeft > shotsPending keeps shots in flight from using more rounds
		// than the magazine holds.
		while (!(nextFireTime >= Time.time) && bulletsLeft > shotsPending && clips > 0)
		{
			StartCoroutine(FireOneShot());
			nextFireTime += fireRate;
			if (bulletsLeft == 0)
			{
				StartCoroutine(Reload());
			}
		}
		// With no reserve left, every call plays the empty sound and zeroes the HUD.
		if (clips <= 0)
		{
			AudioSource.PlayClipAtPoint(NoAmmoSound, myTransform.position, 1f);
			Vector3 localScale = BulletsBar.transform.localScale;
			localScale.y = 0;
			BulletsBar.transform.localScale = localScale;
			AmmoBarDrain();
			BulletsText.text = "0";
			BulletsTextShadow.text = "0";
		}
	}

	/// <summary>
	/// Sets Reloading, waits 0.3 s before the sound and reloadTime after it, then spends one clip
	/// to refill bulletsLeft. AllBullets is not touched, since each shot already lowered it. If
	/// this leaves clips at 0, the last block sets bulletsLeft back to 0.
	/// </summary>
	public virtual IEnumerator Reload()
	{
		if (clips > 0)
		{
			Player.StartCoroutine(Player.ReloadAuto(reloadTime));
			Reloading = true;
			SpriteWeapons.Reload();
			yield return new WaitForSeconds(0.3f);
			AudioSource.PlayClipAtPoint(ReloadSound, myTransform.position, 1f);
			yield return new WaitForSeconds(reloadTime);
			Reloading = false;
		}
		if (clips > 0)
		{
			clips--;
			bulletsLeft = bulletsPerClip;
			AmmoBarDrain();
		}
		if (clips <= 0)
		{
			bulletsLeft = 0;
			AmmoBarDrain();
			BulletsText.text = "0";
			BulletsTextShadow.text = "0";
			Vector3 localScale = BulletsBar.transform.localScale;
			localScale.y = 0;
			BulletsBar.transform.localScale = localScale;
		}
		yield break;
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
	/// Resets the bar, AllBullets, clips (to MaxClipsAmmo) and the magazine to full, then redraws
	/// the HUD.
	/// </summary>
	public virtual void AmmoFill()
	{
		Vector3 localScale = BulletsBar.transform.localScale;
		localScale.y = 1;
		BulletsBar.transform.localScale = localScale;
		AllBullets = AllMaxBullets;
		clips = MaxClipsAmmo;
		bulletsLeft = bulletsPerClip;
		AmmoBarDrain();
	}

	public virtual void Main()
	{
	}
}


/// <summary>
/// The explicit values fix the integer that each member serializes as.
/// </summary>
[Serializable]
public enum PickupType
{
	Health = 0,
	Ammo = 1,
	Money = 2
}
