/*
 * Handles a usable perk item (red button, energy drink or cape) through weapon-style ammo and
 * timing. OneFire throttles requests by fireRate and starts FireOneShot, which plays the perk's
 * sound, waits, fires the perk's effect, spends one bullet and ends the perk switch. Start must
 * run first, since it fills the ammo counts, finds the GameManager and picks the sound. InFire
 * blocks a second use while one is running.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FirearmWeapon2 : MonoBehaviour
{
	// effects, range, damage, fire rate, recoil
	public float range = 100f;
	
	public float fireRate = 0.05f;
	public float damage = 5.0f;
	public float Recoil = 0.1f;
	public int bulletsPerClip = 30;
	public int clips = 30;
	public int MaxClipsAmmo = 30;
	public float reloadTime = 2f;
	public int bulletsLeft; // current bullets left in the clip
	private int clipsLeft; // number of clips left
	private float nextFireTime;
	
	private int m_LastFrameShot = -1;
	
	public FirstPersonControl Player;
	public PlayerWeapons PlayerWeapons;
	public Player PlayerHealth;
	public spritesweaponselect SpriteWeapons;
	public camRecoil CameraRecoil;
	public bool Reloading;
	
	public float explosionRadius = 25f;
	public float explosionDamage = 100f;
	public float explosionTimeout = 2f;
	private GameManager manager;
	public float WeaponSpeed;
	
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
	public bool RedButton;
	public bool EnergyDrink;
	public bool Cape;
	public EnemysWinBroadcast EnemysBroadcast;
	Transform myTransform;
	public float RiseTime;
	public float DrainTime;
	
	public bool InFire;
	
	/// <summary>
	/// Backward and sidestep speeds sit 2 below forward: a WeaponSpeed of 6 gives 6, 4 and 4.
	/// </summary>
	public virtual void AmmoBarDrain()
	{
		Player.forwardSpeed=WeaponSpeed;
		Player.backwardSpeed=WeaponSpeed-2;
		Player.sidestepSpeed=WeaponSpeed-2;
	}
	
	public virtual void Awake()
	{
	
	}
	
	// A switch away during a use stops FireOneShot before it clears InFire.
	public virtual void OnEnable()
	{
		InFire=false;
	}
	
	public virtual void Start()
	{	
		manager = (GameManager) FindObjectOfType(typeof(GameManager));
		bulletsLeft = bulletsPerClip;
		clipsLeft = clips;
		
		// With the defaults this gives 30 × 30 = 900 total bullets.
		AllMaxBullets=bulletsPerClip*MaxClipsAmmo;
		AllBullets=AllMaxBullets;
		
		// The flags are checked in order, so if several are set the last one wins and Cape's sound
		// overrides the others.
		if (gameObject.active==true)
		{
			if(RedButton)
				ShotSound = (AudioClip)Resources.Load("sound/newsound/28_3_RedButton_Press", typeof(AudioClip));
			if(EnergyDrink)
				ShotSound = (AudioClip)Resources.Load("sound/newsound/29_3_EnergyDrink", typeof(AudioClip));
			if(Cape)
				ShotSound = (AudioClip)Resources.Load("sound/newsound/31_3_InvisbleCape01", typeof(AudioClip));
		}
		myTransform = this.transform;
		myAudio = this.audio;
		SFX=PlayerPrefs.GetInt("SFXOn");
		// This overrides any inspector value for the energy drink, while the cape uses DrainTime
		// as set.
		if(EnergyDrink)DrainTime=15;
	}
	
	public virtual void OneFire()
	{
		// This starts even when the throttle below rejects the shot.
		Player.StartCoroutine(Player.WeaponFireTime(fireRate));
		// This keeps idle time from banking extra shots. With fireRate 0.05, Time.time 10 and
		// nextFireTime 3, it resets to just under 10, passes the check and then moves to about
		// 10.05.
		if(Time.time - fireRate > nextFireTime)
            nextFireTime = Time.time - Time.deltaTime;
		if(nextFireTime >= Time.time)
			return;
		if(bulletsLeft > 0 && clips > 0){
            StartCoroutine(FireOneShot());
			// clamp the number of shots that are fired to prevent a back log of shots from firing
			nextFireTime += fireRate;
			// FireOneShot decrements only after at least 0.5 seconds of waiting, so this sees the
			// count from before this use.
			if(bulletsLeft <= 0)
				StartCoroutine(Reload());
		}
	}
	
	public virtual IEnumerator FireOneShot()
	{
		if (!InFire)
		{
		InFire =true;
		myAudio.clip=ShotSound;
		myAudio.loop=false;
		myAudio.Play();
		SpriteWeapons.Fire();
		// Without this wait the red button's effect lands 0.5 seconds after the sound instead of
		// 1.5.
		if(!RedButton)yield return new WaitForSeconds(1);
		CameraRecoil.StartCoroutine(CameraRecoil.CamFireRecoil(Recoil));
		yield return new WaitForSeconds(0.5f);
		
		if(RedButton)
		{
			EnemysBroadcast.StartCoroutine(EnemysBroadcast.AllEnemyDie());
			Player.StartCoroutine(Player.AmmoBarRise(RiseTime));
		}
		if(EnergyDrink)
		{
			PlayerHealth.StartCoroutine(PlayerHealth.EnergyDrink());
			Player.StartCoroutine(Player.AmmoBarDrain(DrainTime));
		}
		if(Cape)
		{
			EnemysBroadcast.StartCoroutine(EnemysBroadcast.Invisible(DrainTime));
			SpriteWeapons.Invisible(DrainTime);
			Player.StartCoroutine(Player.AmmoBarDrain(DrainTime));
		}
		bulletsLeft--;
		AllBullets--;
		manager.ShotsFired = manager.ShotsFired + 1;
		// This holds the perk before ending the switch: 2 seconds for the red button, 1 for the
		// drink and none for the cape.
		if(RedButton)yield return new WaitForSeconds(2);
		if(EnergyDrink)yield return new WaitForSeconds(1);
		SpriteWeapons.EndSwitchToPerk();
		PlayerWeapons.EndSwitchToPerk();
		InFire=false;
		}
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
		// This is checked again after the wait, so the clip is refilled only while clips stays
		// positive.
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
	
	public virtual void Main()
	{
	}
}
