/*
 * A melee-style weapon that hits enemies in a cone in front of it and keeps a clip-and-reload ammo
 * count. Start picks damage, range, fire rate and move speed from the saved upgrade stage, then
 * applies the speed to the player. OneFire throttles input by fireRate and starts a FireOneShot
 * coroutine, which plays the swing, waits, damages colliders in the cone, then counts the shot.
 * shotsPending links the two, so rapid presses cannot start more swings than bullets remain.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Firearm : MonoBehaviour
{
	public float damage = 5f;
	public float WeaponSpeed;
	public float range = 100.0f;
	public float fireRate = 0.05f;
	public float Recoil = 0.1f;
	public int bulletsPerClip = 30;
	public int clips = 30;
	public int MaxClipsAmmo = 30;
	public float reloadTime = 2.0f;
	public int Bulletspeed = 1000;
	public Transform Gunposition;
	public int bulletsLeft;
	int clipsLeft;
	float nextFireTime;
	// Shots FireOneShot has started but not yet counted in bulletsLeft.
	int shotsPending;
	int m_LastFrameShot = -1;
	public FirstPersonControl Player;
	public spritesweaponselect SpriteWeapons;
	public camRecoil CameraRecoil;
	public bool Reloading;
	GameManager manager;
	public GameObject BulletsBar;
	public int DeathAnimation;
	public int HeadDeathAnimation;
	AudioSource myAudio;
	AudioClip ShotSound;
	AudioClip HitNothingSound;
	public AudioClip BreakSound;
	public int SFX;
	Transform myTransform;
	public TextMesh BulletsText;
	public int bulletsLeftText;
	public TextMesh BulletsTextShadow;

	public float DamageRadius = 4f;
	public float FrontAngle = -1;
	public float SideAngle = -0.8f;

	public bool HitEnemy;

	public int WeaponUpgradeStage;

	void SetBulletsBarHeight(float height)
	{
		Vector3 scale = BulletsBar.transform.localScale;
		scale.y = height;
		BulletsBar.transform.localScale = scale;
	}

	public virtual void AmmoBarDrain()
	{
		// The clamped count is only stored; both text fields are blanked and the bar is pinned to
		// full height.
		bulletsLeftText = bulletsLeft;
		if (bulletsLeftText <= 0)
			bulletsLeftText = 0;
		BulletsText.text = " ";
		BulletsTextShadow.text = " ";
		SetBulletsBarHeight(1f);
		SetBulletsBarHeight(1f);

		if (BulletsBar.transform.localScale.y > 1)
			SetBulletsBarHeight(1f);
		if (BulletsBar.transform.localScale.y < 1)
			SetBulletsBarHeight(1f);

		// Backward and sidestep run 2 slower, e.g. stage 0 speed 9 gives 9, 7, 7.
		this.Player.forwardSpeed = WeaponSpeed;
		this.Player.backwardSpeed = WeaponSpeed - 2;
		this.Player.sidestepSpeed = WeaponSpeed - 2;
	}

	public virtual void Start()
	{
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
		SideAngle = -0.85f;
		bulletsLeft = bulletsPerClip;
		clipsLeft = clips;
		if (this.gameObject.active == true) {
			ShotSound = (AudioClip)Resources.Load("sound/13ShotSound", typeof(AudioClip));
			HitNothingSound = (AudioClip)Resources.Load("sound/13ReloadSound", typeof(AudioClip));

			// A missing key reads as 0, so a new save gets stage 0; a stage outside 0–3 keeps the
			// Inspector values.
			WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage13");
			if (WeaponUpgradeStage == 0) {
				damage = 100;
				WeaponSpeed = 9;
				range = 6;
				fireRate = 1.5f;
			}
			if (WeaponUpgradeStage == 1) {
				damage = 150;
				WeaponSpeed = 11;
				range = 7;
				fireRate = 1f;
			}
			if (WeaponUpgradeStage == 2) {
				damage = 200;
				WeaponSpeed = 13;
				range = 9;
				fireRate = 0.8f;
			}
			if (WeaponUpgradeStage == 3) {
				damage = 400;
				WeaponSpeed = 18;
				range = 13;
				fireRate = 0.4f;
			}
		}
		myTransform = transform;
		myAudio = this.audio;
		SFX = PlayerPrefs.GetInt("SFXOn");
		AmmoBarDrain();
	}

	// A switch away deactivates the weapon and stops FireOneShot before it counts its shot.
	public virtual void OnDisable()
	{
		if (!gameObject.active)
			shotsPending = 0;
	}

	public virtual void OneFire()
	{
		Player.StartCoroutine(Player.WeaponFireTime(fireRate));
		// After a pause longer than fireRate, nextFireTime is pulled to just before now, so idle
		// time does not build up into a burst. E.g. fireRate 1.5, time 10, nextFireTime 2: it
		// resets to about 9.98, fires, then becomes about 11.48.
		if (Time.time - fireRate > nextFireTime)
		nextFireTime = Time.time - Time.deltaTime;
		
		if (nextFireTime < Time.time) {
			
			// Counts only bullets not already taken by running swings, e.g. bulletsLeft 1 with one
			// swing pending blocks a second one.
			if (bulletsLeft > shotsPending && clips > 0)
				{
					StartCoroutine(FireOneShot());
					nextFireTime += fireRate;
				}
		}
	}

	public virtual IEnumerator FireOneShot()
	{
		shotsPending++;
		HitEnemy = false;
		// Bit 11 only, value 2048.
		int EnemylayerMask = 1<<11;
		
		SpriteWeapons.Fire();
		CameraRecoil.StartCoroutine(CameraRecoil.CamFireRecoil(Recoil));
		// The hit test runs 0.1 s after the swing starts, matching the sprite motion.
		yield return new WaitForSeconds(0.1f);

		Vector3 explosionPosition = myTransform.position;
		Collider[] colliders = Physics.OverlapSphere(explosionPosition, DamageRadius, EnemylayerMask);
		foreach (Collider hit in colliders) 
		{
			// heading points from the target to the weapon, so a target ahead gives a dot near -1;
			// the SideAngle bound keeps about 32° either side of forward.
			Vector3 heading = (myTransform.position - hit.collider.transform.position).normalized;
			Vector3 sightView = myTransform.TransformDirection(Vector3.forward);
			float dot = Vector3.Dot(sightView, heading);
             
			if (dot < SideAngle && dot > FrontAngle) 
			{
				HitEnemy = true;		
				SpriteWeapons.HitNose();
				myAudio.clip = ShotSound;
				myAudio.loop = false;
				myAudio.Play();
				hit.SendMessageUpwards("HitFromMelee", SendMessageOptions.DontRequireReceiver);
				hit.SendMessageUpwards("ApplyHeadDamage", damage, SendMessageOptions.DontRequireReceiver);
				hit.SendMessageUpwards("HitHeadFromWeapon", HeadDeathAnimation, SendMessageOptions.DontRequireReceiver);
				manager.ShotsHit++;
				// Each hit pauses 0.2 s, so several targets are struck one after another and the
				// shot is counted only after all of them.
				yield return new WaitForSeconds(0.2f);
			}
		}

		if (HitEnemy == false) {
			myAudio.clip = HitNothingSound;
			myAudio.loop = false;
			myAudio.Play();
		}
		bulletsLeft--;
		shotsPending--;
		manager.ShotsFired = manager.ShotsFired + 1;
		m_LastFrameShot = Time.frameCount;
		enabled = true;
		// Auto-reload starts only on the swing that empties the clip.
		if (bulletsLeft == 0 && Reloading == false && clips > 0)
			StartCoroutine(Reload());
	}

	public virtual IEnumerator Reload()
	{
		// The clip is used up only after the reload wait, so bulletsLeft stays 0 and OneFire
		// refuses swings meanwhile.
		if (clips > 0) {
			Player.StartCoroutine(Player.ReloadAuto(reloadTime));
			Reloading = true;
			SpriteWeapons.Reload();
			yield return new WaitForSeconds(reloadTime);
			Reloading = false;
		}
		if (clips > 0)
		{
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

	public virtual void AmmoFill()
	{
		clips = MaxClipsAmmo;
	}

	public virtual void Main()
	{
	}
}
