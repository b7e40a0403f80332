/*
 * Runs a charge-and-release laser weapon. bulletsLeft acts as a charge meter that drains while the
 * trigger is held and refills afterwards, and AmmoBarDrain turns the drained fraction into damage.
 * OneFire starts the charge and runs PlaySound and FireOneShot01 as coroutines. ChargeEnded
 * releases it and, when the fire-rate window and clips allow, LaserShot raycasts and sends damage
 * messages to the hit object. Each shot uses one clip, starts the AmmoRise02 refill, and starts
 * Reload when the meter or clips run out.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Lasergun : MonoBehaviour
{
	/// <summary>
	/// Recomputed by AmmoBarDrain while charging and reset to MinDamage after every shot.
	/// </summary>
	public float damage;

	public float MinDamage;

	public float MaxDamage;

	public float WeaponSpeed;

	public float range;

	public float fireRate;

	public float BeforeFTime;

	public float Recoil;

	public float bulletsPerClip;

	/// <summary>
	/// Shots left before a reload; LaserShot uses one per shot and Reload restores MaxClipsAmmo.
	/// </summary>
	public int clips;

	public int MaxClipsAmmo;

	public float reloadTime;

	public int Bulletspeed;

	public Transform Gunposition;

	/// <summary>
	/// Charge meter, kept between 0 and bulletsPerClip by the drain and refill loops.
	/// </summary>
	public float bulletsLeft;

	private int clipsLeft;

	public float nextFireTime;

	private int m_LastFrameShot;

	public FirstPersonControl Player;

	public spritesweaponselect SpriteWeapons;

	public camRecoil CameraRecoil;

	public bool Reloading;

	private GameManager manager;

	public bool YesFire;

	public bool NotFire;

	public PackedSprite BulletsBar;

	public int DeathAnimation;

	public int HeadDeathAnimation;

	public CentralController SpawnerOne;

	public CentralController SpawnerTwo;

	public CentralController LowerImpactSpawner;

	public CentralController UpperImpactSpawner;

	public CentralController ccThrown;

	public bool MiniGun;

	public bool ChainSaw;

	public bool StartSoundPlaying;

	public bool ShotSoundPlaying;

	private AudioSource myAudio;

	private AudioClip ShotSound;

	private AudioClip ReloadSound;

	private AudioClip StartSound;

	private AudioClip IdleSound;

	private AudioClip LoopSound;

	public AudioClip BreakSound;

	public int SFX;

	private float timeSinceLastPlay;

	private Transform myTransform;

	public TextMesh BulletsText;

	public int bulletsLeftText;

	public TextMesh BulletsTextShadow;

	public float AmmoBar;

	public bool ChargeBegan;

	/// <summary>
	/// Meter level captured when a charge starts, so damage scales with the charge that was
	/// available.
	/// </summary>
	public float ChargeForce;

	public float DamageForce;

	public float Charge;

	public bool AfterFire;

	/// <summary>
	/// True while AmmoRise02 refills, which freezes damage so that refilling doesn't change it.
	/// </summary>
	public bool AmmoRise;

	public int WeaponUpgradeStage;

	/// <summary>
	/// Defaults here are later overwritten by Awake and, for the ChainSaw variant, by Start.
	/// </summary>
	public Lasergun()
	{
		damage = 5f;
		range = 100f;
		fireRate = 0.6f;
		BeforeFTime = 1f;
		Recoil = 0.1f;
		bulletsPerClip = 30f;
		clips = 30;
		MaxClipsAmmo = 30;
		reloadTime = 2f;
		Bulletspeed = 1000;
		m_LastFrameShot = -1;
	}

	/// <summary>
	/// Example: bulletsPerClip 30, charge started full (ChargeForce 30, DamageForce 1), drained to
	/// 15 gives AmmoBar 0.5 and damage 0.5 × 300 × 1 = 150, which lies inside 75–300.
	/// </summary>
	public virtual void AmmoBarDrain()
	{
		bulletsLeftText = (int)bulletsLeft;
		if (bulletsLeftText <= 0)
		{
			bulletsLeftText = 0;
		}
		if (ChainSaw)
		{
			BulletsText.text = clips.ToString();
			BulletsTextShadow.text = clips.ToString();
		}
		if (MiniGun)
		{
			BulletsText.text = bulletsLeftText.ToString();
			BulletsTextShadow.text = bulletsLeftText.ToString();
		}
		// Only the bar's y scale is clamped to 0–1 below; AmmoBar itself is used unclamped for
		// damage.
		AmmoBar = bulletsLeft / bulletsPerClip;
		Vector3 localScale = BulletsBar.transform.localScale;
		localScale.y = AmmoBar;
		BulletsBar.transform.localScale = localScale;
		if (!(BulletsBar.transform.localScale.y <= 1f))
		{
			localScale = BulletsBar.transform.localScale;
			localScale.y = 1;
			BulletsBar.transform.localScale = localScale;
		}
		if (!(BulletsBar.transform.localScale.y >= 0f))
		{
			localScale = BulletsBar.transform.localScale;
			localScale.y = 0;
			BulletsBar.transform.localScale = localScale;
		}
		// Movement speeds are reapplied on every call; backward and sideways are 2 slower.
		Player.forwardSpeed = WeaponSpeed;
		Player.backwardSpeed = WeaponSpeed - 2f;
		Player.sidestepSpeed = WeaponSpeed - 2f;
		DamageForce = ChargeForce / bulletsPerClip;
		if (!AmmoRise)
		{
			damage = (1f - AmmoBar) * MaxDamage * DamageForce;
		}
		// Damage always ends up inside MinDamage..MaxDamage, whatever the charge math gave.
		if (!(damage >= MinDamage))
		{
			damage = MinDamage;
		}
		if (!(damage <= MaxDamage))
		{
			damage = MaxDamage;
		}
	}

	/// <summary>
	/// Sets the stage-0 stats before Start, so a non-ChainSaw instance keeps these.
	/// </summary>
	public virtual void Awake()
	{
		this.audio.Stop();
		MinDamage = 75f;
		MaxDamage = 300f;
		WeaponSpeed = 10f;
		range = 75f;
		fireRate = 0.8f;
	}

	public virtual void Start()
	{
		// Needed by LaserShot to count shots fired.
		manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
		bulletsLeft = bulletsPerClip;
		clipsLeft = clips;
		// Only an active ChainSaw instance loads sounds and reads its saved upgrade stage; a
		// missing key reads as 0, and stages outside 0–3 keep the earlier values.
		if (this.gameObject.active && ChainSaw)
		{
			LoopSound = (AudioClip)Resources.Load("sound/newsound/17_Laser_Charge_Loop06", typeof(AudioClip));
			StartSound = (AudioClip)Resources.Load("sound/newsound/17_Laser_Charge_Start", typeof(AudioClip));
			ShotSound = (AudioClip)Resources.Load("sound/newsound/17_Laser_Shoot01", typeof(AudioClip));
			IdleSound = (AudioClip)Resources.Load("sound/12IdleSound", typeof(AudioClip));
			WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage17");
			if (WeaponUpgradeStage == 0)
			{
				MinDamage = 75f;
				MaxDamage = 300f;
				WeaponSpeed = 10f;
				range = 75f;
				fireRate = 0.8f;
				MaxClipsAmmo = 15;
				clips = MaxClipsAmmo;
			}
			if (WeaponUpgradeStage == 1)
			{
				MinDamage = 100f;
				MaxDamage = 500f;
				WeaponSpeed = 12f;
				range = 100f;
				fireRate = 0.6f;
				MaxClipsAmmo = 15;
				clips = MaxClipsAmmo;
			}
			if (WeaponUpgradeStage == 2)
			{
				MinDamage = 200f;
				MaxDamage = 700f;
				WeaponSpeed = 15f;
				range = 125f;
				fireRate = 0.4f;
				MaxClipsAmmo = 15;
				clips = MaxClipsAmmo;
			}
			if (WeaponUpgradeStage == 3)
			{
				MinDamage = 400f;
				MaxDamage = 1000f;
				WeaponSpeed = 19f;
				range = 200f;
				fireRate = 0.2f;
				MaxClipsAmmo = 15;
				clips = MaxClipsAmmo;
			}
			// Reload waits 3 seconds and then reloadTime − 3, so 4 gives one more second.
			reloadTime = 4f;
		}
		AmmoBarDrain();
		myTransform = this.transform;
		myAudio = this.audio;
		timeSinceLastPlay = Time.time;
		Charge = 0f;
	}

	/// <summary>
	/// Stops playback and, when sound is enabled (SFX not −1) and no other sound is flagged, only
	/// sets the flag and loop mode without starting a clip.
	/// </summary>
	public virtual void LoopSound01()
	{
		if (this.gameObject.active)
		{
			myAudio.Stop();
			if (ChainSaw && SFX != -1 && !StartSoundPlaying && !ShotSoundPlaying)
			{
				StartSoundPlaying = true;
				myAudio.loop = true;
			}
		}
	}

	/// <summary>
	/// Plays the start clip once, then switches to the loop clip only if the charge is still held
	/// and no shot cooldown is running.
	/// </summary>
	public virtual IEnumerator PlaySound()
	{
		myAudio.clip = StartSound;
		myAudio.loop = false;
		myAudio.Play();
		yield return new WaitForSeconds(myAudio.clip.length);
		if (!AfterFire && ChargeBegan)
		{
			myAudio.clip = LoopSound;
			myAudio.loop = true;
			myAudio.Play();
		}
	}

	/// <summary>
	/// Setting ChargeBegan also ends any running AmmoRise02 loop, whose condition needs it false.
	/// </summary>
	public virtual void OneFire()
	{
		ChargeForce = bulletsLeft;
		ChargeBegan = true;
		AmmoRise = false;
		StartCoroutine_Auto(PlaySound());
		if (!AfterFire)
		{
			StartCoroutine_Auto(FireOneShot01());
		}
	}

	/// <summary>
	/// Each pass subtracts 5 × frame delta from the meter until the charge ends or a reload starts;
	/// a full 30-unit meter lasts about 6 seconds of frame time.
	/// </summary>
	public virtual IEnumerator FireOneShot01()
	{
		if (ChargeBegan && !AfterFire)
		{
			SpriteWeapons.Fire();
		}
		SpriteWeapons.StartCoroutine_Auto(SpriteWeapons.LaserBallMaxDamage(MaxDamage));
		while (ChargeBegan && !Reloading)
		{
			bulletsLeft -= 5f * Time.deltaTime;
			AmmoBarDrain();
			// The laser ball and recoil show only while clips remain; the +0.1 recoil is undone by
			// −0.1 after each wait.
			if (clips > 0)
			{
				SpriteWeapons.LaserBall(damage);
				CameraRecoil.StartCoroutine_Auto(CameraRecoil.CamFireRecoil(0.1f));
			}
			if (!(bulletsLeft >= 0f))
			{
				bulletsLeft = 0f;
			}
			yield return new WaitForSeconds(0.01f);
			CameraRecoil.StartCoroutine_Auto(CameraRecoil.CamFireRecoil(-0.1f));
		}
		if (!ChargeBegan && AfterFire)
		{
			SpriteWeapons.Idle();
		}
	}

	/// <summary>
	/// AfterFire acts as a lock for fireRate seconds, so calls made during the cooldown do nothing.
	/// </summary>
	public virtual IEnumerator ChargeEnded()
	{
		if (!AfterFire)
		{
			AfterFire = true;
			ChargeBegan = false;
			AmmoBarDrain();
			// A stale nextFireTime is pulled to just before now to avoid a backlog. Example:
			// fireRate 0.8, time 10, nextFireTime 5 becomes about 9.98, the shot fires, and
			// nextFireTime then becomes about 10.78.
			if (!(Time.time - fireRate <= nextFireTime))
			{
				nextFireTime = Time.time - Time.deltaTime;
			}
			if (!(nextFireTime >= Time.time) && clips > 0)
			{
				LaserShot();
				SpriteWeapons.Idle();
				Player.StartCoroutine_Auto(Player.WeaponFireTime(fireRate));
				nextFireTime += fireRate;
			}
			yield return new WaitForSeconds(fireRate);
			AfterFire = false;
		}
	}

	/// <summary>
	/// Casts two independent rays against separate layer masks, so one shot can hit on both.
	/// </summary>
	public virtual void LaserShot()
	{
		CameraRecoil.StartCoroutine_Auto(CameraRecoil.CamFireRecoil(0.6f));
		myAudio.clip = ShotSound;
		myAudio.loop = false;
		myAudio.Play();
		Vector3 direction = this.transform.TransformDirection(Vector3.forward);
		RaycastHit hit = default(RaycastHit);
		int DestructiblelayerMask = 8192;
		int DestructiblelayerMaskBrown = 16384;
		if (!(damage < MinDamage))
		{
			ccThrown.StartCoroutine_Auto(ccThrown.SpawnPrefab(Gunposition.position, Gunposition.rotation));
		}
		if (Physics.Raycast(Gunposition.position, direction, out hit, range, DestructiblelayerMask))
		{
			Transform hitTransform = hit.collider.transform;
			// The hit point's local x chooses the side: x ≤ −0.5 left, −0.5 < x < 0.5 middle, x ≥
			// 0.5 right; exactly one branch runs.
			Vector3 relativePoint = hitTransform.InverseTransformPoint(hit.point);
			Quaternion rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
			Vector3 HitPosition = hit.point + new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), 0.3f, 0f);
			if (!(relativePoint.x > -0.5f))
			{
				hit.collider.SendMessageUpwards("DestroyLeft", damage, SendMessageOptions.DontRequireReceiver);
				LowerImpactSpawner.StartCoroutine_Auto(LowerImpactSpawner.SpawnPrefab(HitPosition, rotation));
			}
			if (!(relativePoint.x <= -0.5f) && !(relativePoint.x >= 0.5f))
			{
				hit.collider.SendMessageUpwards("DestroyMid", damage, SendMessageOptions.DontRequireReceiver);
				LowerImpactSpawner.StartCoroutine_Auto(LowerImpactSpawner.SpawnPrefab(HitPosition, rotation));
			}
			if (!(relativePoint.x < 0.5f))
			{
				hit.collider.SendMessageUpwards("DestroyRight", damage, SendMessageOptions.DontRequireReceiver);
				LowerImpactSpawner.StartCoroutine_Auto(LowerImpactSpawner.SpawnPrefab(HitPosition, rotation));
			}
			int minTimeBetweenPlays = 5;
			// Break sound plays on roughly 70% of hits, at most once per 5 seconds, and never when
			// SFX is −1.
			if (!(UnityEngine.Random.value >= 0.7f) && !(Time.time <= minTimeBetweenPlays + timeSinceLastPlay) && SFX != -1)
			{
				AudioSource.PlayClipAtPoint(BreakSound, HitPosition, 0.5f);
				timeSinceLastPlay = Time.time;
			}
		}
		if (Physics.Raycast(Gunposition.position, direction, out hit, range, DestructiblelayerMaskBrown))
		{
			Transform hitTransform = hit.collider.transform;
			Vector3 relativePoint = hitTransform.InverseTransformPoint(hit.point);
			Quaternion rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
			Vector3 HitPosition = hit.point + new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), 1f, 0f);
			// On this layer, left and right hits also need local y above 1.2; lower side hits send
			// nothing, while middle hits have no height check.
			if (!(relativePoint.x > -0.5f) && !(relativePoint.y <= 1.2f))
			{
				hit.collider.SendMessageUpwards("DestroyLeft", damage, SendMessageOptions.DontRequireReceiver);
				UpperImpactSpawner.StartCoroutine_Auto(UpperImpactSpawner.SpawnPrefab(HitPosition, rotation));
			}
			if (!(relativePoint.x <= -0.5f) && !(relativePoint.x >= 0.5f))
			{
				hit.collider.SendMessageUpwards("DestroyMid", damage, SendMessageOptions.DontRequireReceiver);
				UpperImpactSpawner.StartCoroutine_Auto(UpperImpactSpawner.SpawnPrefab(HitPosition, rotation));
			}
			if (!(relativePoint.x < 0.5f) && !(relativePoint.y <= 1.2f))
			{
				hit.collider.SendMessageUpwards("DestroyRight", damage, SendMessageOptions.DontRequireReceiver);
				UpperImpactSpawner.StartCoroutine_Auto(UpperImpactSpawner.SpawnPrefab(HitPosition, rotation));
			}
			int minTimeBetweenPlays = 5;
			// Here the chance is about 50%, with the same 5-second gap.
			if (!(UnityEngine.Random.value >= 0.5f) && !(Time.time <= minTimeBetweenPlays + timeSinceLastPlay) && SFX != -1)
			{
				AudioSource.PlayClipAtPoint(BreakSound, HitPosition, 0.5f);
				timeSinceLastPlay = Time.time;
			}
		}
		// Reload starts when the meter is empty or the clips are used up; clips is forced to 0
		// first.
		clips--;
		if ((!(bulletsLeft > 0f) && !Reloading) || (clips <= 0 && !Reloading))
		{
			clips = 0;
			AmmoBarDrain();
			StartCoroutine_Auto(Reload());
		}
		manager.ShotsFired = manager.ShotsFired + 1;
		StartCoroutine_Auto(AmmoRise02());
		// Resetting here makes the next charge start from minimum damage.
		damage = MinDamage;
	}

	/// <summary>
	/// After 2 seconds, sets NotFire unless YesFire was set meanwhile.
	/// </summary>
	public virtual IEnumerator NotFireTime()
	{
		yield return new WaitForSeconds(2f);
		if (!YesFire)
		{
			NotFire = true;
		}
	}

	/// <summary>
	/// Skipped when NotFire is set; otherwise clears YesFire and StartSoundPlaying after 2 seconds.
	/// </summary>
	public virtual IEnumerator FireTrue()
	{
		if (!NotFire)
		{
			yield return new WaitForSeconds(2f);
			YesFire = false;
			StartSoundPlaying = false;
		}
	}

	/// <summary>
	/// Waits 2 seconds, then refills by 5 × frame delta per pass until full, until a charge starts
	/// or until a reload begins, snapping to exactly bulletsPerClip.
	/// </summary>
	public virtual IEnumerator AmmoRise02()
	{
		yield return new WaitForSeconds(2f);
		while (!ChargeBegan && (!(bulletsLeft >= bulletsPerClip) && !Reloading))
		{
			bulletsLeft += 5f * Time.deltaTime;
			AmmoRise = true;
			AmmoBarDrain();
			if (!(bulletsLeft < bulletsPerClip))
			{
				bulletsLeft = bulletsPerClip;
				AmmoRise = false;
			}
			yield return new WaitForSeconds(0.001f);
		}
	}

	/// <summary>
	/// The Reloading guard keeps this from overlapping itself, and the drain and refill loops stop
	/// while it is set.
	/// </summary>
	public virtual IEnumerator Reload()
	{
		if (!Reloading)
		{
			Player.StartCoroutine_Auto(Player.ReloadAutoLASER(reloadTime));
			Reloading = true;
			SpriteWeapons.ColorChange();
			yield return new WaitForSeconds(3f);
			SpriteWeapons.Reload();
			AudioSource.PlayClipAtPoint(StartSound, myTransform.position, 1f);
			yield return new WaitForSeconds(reloadTime - 3f);
			Vector3 localScale = BulletsBar.transform.localScale;
			localScale.y = 1;
			BulletsBar.transform.localScale = localScale;
			bulletsLeft = bulletsPerClip;
			clips = MaxClipsAmmo;
			AmmoBarDrain();
			Charge = 0f;
			Reloading = false;
		}
	}

	public virtual float GetBulletsLeft()
	{
		return bulletsLeft;
	}

	public virtual int Getclips()
	{
		return clips;
	}

	/// <summary>
	/// Refills the meter and clips at once, without the reload delay or the Reloading flag.
	/// </summary>
	public virtual void AmmoFill()
	{
		Vector3 localScale = BulletsBar.transform.localScale;
		localScale.y = 1;
		BulletsBar.transform.localScale = localScale;
		bulletsLeft = bulletsPerClip;
		clips = MaxClipsAmmo;
		bulletsLeft = bulletsPerClip;
		AmmoBarDrain();
	}
}
