/*
 * Runs a scoped rifle: Start picks damage, range, fire rate and move speed from a saved upgrade
 * stage, loads sounds and fills the ammo counts. OneFire spaces shots by fireRate and starts the
 * FireOneShot coroutine. That coroutine waits, raycasts for ground, enemy, wall and breakable
 * hits, sends damage messages, then spends a round and may start Reload. Reload moves one clip
 * into the magazine. AmmoBarDrain pushes the shared counts bulletsLeft, clips and AllBullets to
 * the text and bar and sets the player's speeds. WeaponZoom and Reload share ZoomAim and ZoomCount
 * with the player and camera scripts.
 */
using UnityEngine;
using System.Collections;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class SniperRifle : MonoBehaviour{
	public float damage;
	public float WeaponSpeed;
	public float range;
	public float fireRate;
	public float Recoil;
	public int bulletsPerClip;
	/// <summary>
	/// Spare clip count: OneFire fires only while it is above zero, and each Reload takes one.
	/// </summary>
	public int clips;
	public int MaxClipsAmmo;
	public float reloadTime;
	public int Bulletspeed;
	public Transform Gunposition;
	public int bulletsLeft;
	private int clipsLeft;
	/// <summary>
	/// Earliest time the next shot may go; OneFire moves it forward by fireRate per shot.
	/// </summary>
	private float nextFireTime;
	private int m_LastFrameShot;
	public FirstPersonControl Player;
	public spritesweaponselect SpriteWeapons;
	public camRecoil CameraRecoil;
	public bool Reloading;
	private GameManager manager;
	public PackedSprite BulletsBar;
	public int DeathAnimation;
	public int HeadDeathAnimation;
	public CentralController GroundSpawner;
	public CentralController EnemySpawner;
	public CentralController WallSpawner;
	public CentralController UpperWallSpawner;
	/// <summary>
	/// Total rounds left across all clips; only the bar fill reads it, as a share of AllMaxBullets.
	/// </summary>
	public int AllBullets;
	public int AllMaxBullets;
	private AudioSource myAudio01;
	private AudioClip ShotSound;
	private AudioClip ReloadSound;
	public AudioClip BreakSound;
	public AudioClip NoAmmoSound;
	public int SFX;
	/// <summary>
	/// Time the break sound last played; FireOneShot waits five seconds after it before playing the
	/// sound again.
	/// </summary>
	private float timeSinceLastPlay;
	private Transform myTransform;
	public TextMesh BulletsText;
	public int bulletsLeftText;
	public TextMesh BulletsTextShadow;
	public bool ChargeBegan;
	/// <summary>
	/// Calls to WeaponZoom since the scope was last closed: 1 means opening, above 1 means closing.
	/// </summary>
	public int ZoomCount;
	public bool ZoomAim;
	public int WeaponUpgradeStage;
	/// <summary>
	/// Start overrides bulletsPerClip with 10 and, for stages 0 to 3, the stats set here.
	/// </summary>
	public SniperRifle() {
		this.damage=5f;
		this.range=100f;
		this.fireRate=0.05f;
		this.Recoil=0.1f;
		this.bulletsPerClip=30;
		this.clips=30;
		this.MaxClipsAmmo=30;
		this.reloadTime=2f;
		this.Bulletspeed=1000;
		this.m_LastFrameShot=-1;
	}
	public virtual  void AmmoBarDrain() {
		// The text is clamped at zero, but bulletsLeft itself is not changed.
		this.bulletsLeftText=this.bulletsLeft;
		if (this.bulletsLeftText<=0) {
			this.bulletsLeftText=0;
		}
		this.BulletsText.text=this.bulletsLeftText.ToString();
		this.BulletsTextShadow.text=this.bulletsLeftText.ToString();
		float currentAmmo = this.AllBullets;
		float maxAmmo = this.AllMaxBullets;
		// Float division, e.g. 299 of 300 rounds gives a scale of about 0.997. If AllMaxBullets is
		// zero the result is NaN or infinity, and the check below turns either into a full bar.
		float ammoRatio = currentAmmo/maxAmmo;
		Vector3 barScale = this.BulletsBar.transform.localScale;
		barScale.y = ammoRatio;
		this.BulletsBar.transform.localScale = barScale;
		// These two checks keep the bar scale between 0 and 1.
		if (!(this.BulletsBar.transform.localScale.y<1)) {
			Vector3 fullBarScale = this.BulletsBar.transform.localScale;
			fullBarScale.y = 1;
			this.BulletsBar.transform.localScale = fullBarScale;
		}
		if (!(this.BulletsBar.transform.localScale.y>0)) {
			Vector3 emptyBarScale = this.BulletsBar.transform.localScale;
			emptyBarScale.y = 0;
			this.BulletsBar.transform.localScale = emptyBarScale;
		}
		(this.Player).forwardSpeed = this.WeaponSpeed;
		(this.Player).backwardSpeed = this.WeaponSpeed-2;
		(this.Player).sidestepSpeed = this.WeaponSpeed-2;
	}
	public virtual  void Start() {
		this.manager=((GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager)));
		this.bulletsPerClip=10;
		this.bulletsLeft=this.bulletsPerClip;
		this.clipsLeft=this.clips;
		// 10 rounds per clip times MaxClipsAmmo, e.g. 10 × 30 = 300 for a full bar.
		this.AllMaxBullets=this.bulletsPerClip*this.MaxClipsAmmo;
		this.AllBullets=this.AllMaxBullets;
		this.ZoomCount=0;
		// Sounds and upgrade stats load only on an active object; otherwise the constructor or
		// inspector values stay.
		if (this.gameObject.active) {
			this.ShotSound=((AudioClip)Resources.Load("sound/newsound/22_SniperRifle_Fire01",typeof(AudioClip)));
			this.ReloadSound=((AudioClip)Resources.Load("sound/01ReloadSound",typeof(AudioClip)));
			// GetInt returns 0 when the key is missing, so a fresh save uses stage 0. A stage
			// outside 0 to 3 matches no branch and keeps the earlier stats.
			this.WeaponUpgradeStage=PlayerPrefs.GetInt("UpgradeStage22");
			if (this.WeaponUpgradeStage==0) {
				this.damage=150;
				this.WeaponSpeed=8;
				this.range=100;
				this.fireRate=0.8f;
			}
			if (this.WeaponUpgradeStage==1) {
				this.damage=250;
				this.WeaponSpeed=9;
				this.range=125;
				this.fireRate=0.6f;
			}
			if (this.WeaponUpgradeStage==2) {
				this.damage=400;
				this.WeaponSpeed=11;
				this.range=200;
				this.fireRate=0.4f;
			}
			if (this.WeaponUpgradeStage==3) {
				this.damage=800;
				this.WeaponSpeed=16;
				this.range=300;
				this.fireRate=0.2f;
			}
		}
		this.myTransform=this.transform;
		this.myAudio01=this.audio;
		this.SFX=PlayerPrefs.GetInt("SFXOn");
		// Starting the clock at startup means the break sound cannot play in the first five
		// seconds.
		this.timeSinceLastPlay=Time.time;
		this.AmmoBarDrain();
	}
	public virtual  void OnEnable() {
		// Enabling the weapon always starts unscoped, whatever zoom state it was switched away in.
		this.ZoomCount=0;
		this.ZoomAim=false;
		(this.Player).SniperEnable();
	}
	/// <summary>
	/// Alternate calls open and close the scope. On close, ZoomAim is cleared only after 0.4 s, so
	/// OneFire still treats shots in that window as scoped.
	/// </summary>
	public virtual  IEnumerator WeaponZoom() {
		this.ZoomCount++;
		if (this.ZoomCount==1) {
			this.ZoomAim=true;
			(this.Player).ZoomAim=true;
			(this.Player).ScopeStart();
			(this.SpriteWeapons).ScopeStart();
			// The camera zoom comes half a second after the scope overlay starts.
			yield return new WaitForSeconds(0.5f);
			(this.CameraRecoil).CamZoom();
		}
		if (this.ZoomCount>1) {
			(this.Player).StartCoroutine_Auto((this.Player).WeaponFireTime(0.5f));
			(this.CameraRecoil).CamReset();
			(this.Player).ScopeEnd();
			(this.SpriteWeapons).ScopeEnd();
			this.ZoomCount=0;
			yield return new WaitForSeconds(0.4f);
			this.ZoomAim=false;
			(this.Player).ZoomAim=false;
		}
	}
	public virtual  void OneFire() {
		this.ChargeBegan=true;
		(this.Player).StartCoroutine_Auto((this.Player).WeaponFireTime(this.fireRate));
		// Recoil and muzzle visuals play whenever clips remain, even when the fire-rate check
		// below holds the shot back.
		if (!this.ZoomAim&&this.clips>0) {
			(this.SpriteWeapons).Fire();
			(this.CameraRecoil).StartCoroutine_Auto((this.CameraRecoil).CamFireRecoil(this.Recoil));
		}
		if (this.ZoomAim&&this.clips>0) {
			(this.CameraRecoil).StartCoroutine_Auto((this.CameraRecoil).CamAnimRecoil());
		}
		// After an idle gap longer than fireRate, nextFireTime snaps to just before now so the
		// shot fires at once. E.g. fireRate 0.8, nextFireTime 10, now 12: it becomes about 11.98,
		// the shot fires and nextFireTime moves to 12.78, so a call at 12.5 is blocked.
		if (!(Time.time-this.fireRate<=this.nextFireTime)) {
			this.nextFireTime=Time.time-Time.deltaTime;
		}
		if (!(this.nextFireTime>=Time.time)&&this.bulletsLeft>0&&this.clips>0) {
			this.StartCoroutine_Auto(this.FireOneShot());
			this.nextFireTime+=this.fireRate;
			if (this.bulletsLeft==0) {
				this.StartCoroutine_Auto(this.Reload());
			}
		}
		// With no clips left, every trigger pull plays the empty sound and forces the display to
		// zero.
		if (this.clips<=0) {
			this.myAudio01.clip=this.NoAmmoSound;
			this.myAudio01.loop=false;
			(this.myAudio01).Play();
			this.bulletsLeft=0;
			this.AmmoBarDrain();
			this.BulletsText.text="0";
			this.BulletsTextShadow.text="0";
			Vector3 barScale = (this.BulletsBar).transform.localScale;
			barScale.y = 0;
			this.BulletsBar.transform.localScale = barScale;
		}
	}
	public virtual  IEnumerator FireOneShot() {
		myAudio01.clip = ShotSound;
		myAudio01.loop = false;
		myAudio01.Play();
		// Aims along this object's forward axis but casts from Gunposition.
		Vector3 shotDirection = transform.TransformDirection(Vector3.forward);
		RaycastHit hitInfo = default(RaycastHit);
		int enemyMask = 1 << 11;
		int groundMask = 1 << 12;
		int wallMask = 1 << 13;
		int breakableMask = 1 << 14;
		Quaternion hitRotation = default(Quaternion);
		// Hits are tested and ammo is spent 0.1 s after the sound, not on the frame OneFire ran.
		yield return new WaitForSeconds(0.1f);
		if (Physics.Raycast(Gunposition.position, shotDirection, out hitInfo, range, groundMask))
		{
			hitRotation = Quaternion.FromToRotation(Vector3.forward, hitInfo.normal);
			GroundSpawner.StartCoroutine(GroundSpawner.SpawnPrefab(hitInfo.point, hitRotation));
		}
		RaycastHit[] allHits = null;
		// RaycastAll keeps the ray going through enemies, so one shot can damage every enemy on
		// its path within range.
		allHits = Physics.RaycastAll(Gunposition.position, shotDirection, range, enemyMask);
		for (int hitIndex = 0; hitIndex < allHits.Length; hitIndex++)
		{
			RaycastHit currentHit = allHits[hitIndex];
			// The split is on world height: a hit point above y 1.7 counts as a head hit and gets
			// the head messages and HeadDeathAnimation.
			if (!(currentHit.point.y > 1.7f))
			{
				currentHit.collider.SendMessageUpwards("GetSmallHit", SendMessageOptions.DontRequireReceiver);
				currentHit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				currentHit.collider.SendMessageUpwards("HitFromWeapon", DeathAnimation, SendMessageOptions.DontRequireReceiver);
				manager.ShotsHit++;
				hitRotation = Quaternion.FromToRotation(Vector3.forward, hitInfo.normal);
				EnemySpawner.StartCoroutine(EnemySpawner.SpawnPrefab(currentHit.point, hitRotation));
			}
			else if (!(currentHit.point.y <= 1.7f))
			{
				currentHit.collider.SendMessageUpwards("ApplyHeadDamage", damage, SendMessageOptions.DontRequireReceiver);
				currentHit.collider.SendMessageUpwards("HitHeadFromWeapon", HeadDeathAnimation, SendMessageOptions.DontRequireReceiver);
				manager.ShotsHit++;
				EnemySpawner.StartCoroutine(EnemySpawner.SpawnPrefab(currentHit.point, hitRotation));
			}
		}
		int breakSoundDelay = 5;

		if (Physics.Raycast(Gunposition.position, shotDirection, out hitInfo, range, wallMask))
		{
			Transform wallTransform = hitInfo.collider.transform;
			Vector3 localWallHit = wallTransform.InverseTransformPoint(hitInfo.point);
			Quaternion wallRotation = Quaternion.FromToRotation(Vector3.forward, hitInfo.normal);
			Vector3 wallEffectPoint = hitInfo.point + new Vector3(0f, 0.2f, 0f);
		
			// The local x of the hit picks exactly one side, e.g. x 0.7 sends DestroyRight and x 0
			// sends DestroyMid.
			if (localWallHit.x <= -0.5f)
			{
				hitInfo.collider.SendMessageUpwards("DestroyLeft", damage, SendMessageOptions.DontRequireReceiver);
				WallSpawner.StartCoroutine(WallSpawner.SpawnPrefab(wallEffectPoint, wallRotation));
			}
			if (localWallHit.x > -0.5f && localWallHit.x < 0.5f)
			{
				hitInfo.collider.SendMessageUpwards("DestroyMid", damage, SendMessageOptions.DontRequireReceiver);
				WallSpawner.StartCoroutine(WallSpawner.SpawnPrefab(wallEffectPoint, wallRotation));
			}
			if (localWallHit.x >= 0.5f)
			{
				hitInfo.collider.SendMessageUpwards("DestroyRight", damage, SendMessageOptions.DontRequireReceiver);
				WallSpawner.StartCoroutine(WallSpawner.SpawnPrefab(wallEffectPoint, wallRotation));
			}
			// The break sound needs a 70% roll, five seconds since it last played, and SFX not set
			// to -1.
			if (UnityEngine.Random.value < 0.7f && Time.time > breakSoundDelay + timeSinceLastPlay && SFX != -1)
			{
				AudioSource.PlayClipAtPoint(BreakSound, wallEffectPoint, 0.5f);
				timeSinceLastPlay = Time.time;
			}
		}

		if (Physics.Raycast(Gunposition.position, shotDirection, out hitInfo, range, breakableMask))
		{
			Transform breakableTransform = hitInfo.collider.transform;
			Vector3 localBreakableHit = breakableTransform.InverseTransformPoint(hitInfo.point);
			Quaternion wallRotation = Quaternion.FromToRotation(Vector3.forward, hitInfo.normal);
			Vector3 breakableEffectPoint = hitInfo.point + new Vector3(0f, 1f, 0f);
			// Left and right pieces break only above local y 1.2, but the middle breaks at any
			// height. A hit at x -0.8, y 1.0 sends no message, though the sound roll still runs.
			if (localBreakableHit.x <= -0.5f && localBreakableHit.y > 1.2f)
			{
				hitInfo.collider.SendMessageUpwards("DestroyLeft", damage, SendMessageOptions.DontRequireReceiver);
				UpperWallSpawner.StartCoroutine(UpperWallSpawner.SpawnPrefab(breakableEffectPoint, wallRotation));
			}
			if (localBreakableHit.x > -0.5f && localBreakableHit.x < 0.5f)
			{
				hitInfo.collider.SendMessageUpwards("DestroyMid", damage, SendMessageOptions.DontRequireReceiver);
				UpperWallSpawner.StartCoroutine(UpperWallSpawner.SpawnPrefab(breakableEffectPoint, wallRotation));
			}
			if (localBreakableHit.x >= 0.5f && localBreakableHit.y > 1.2f)
			{
				hitInfo.collider.SendMessageUpwards("DestroyRight", damage, SendMessageOptions.DontRequireReceiver);
				UpperWallSpawner.StartCoroutine(UpperWallSpawner.SpawnPrefab(breakableEffectPoint, wallRotation));
			}
			if (UnityEngine.Random.value < 0.5f && Time.time > breakSoundDelay + timeSinceLastPlay && SFX != -1)
			{
				AudioSource.PlayClipAtPoint(BreakSound, breakableEffectPoint, 0.5f);
				timeSinceLastPlay = Time.time;
			}
		}
		// The magazine, the total and the manager's shot count are each reduced once per shot,
		// whatever the rays hit.
		bulletsLeft--;
		AllBullets--;
		manager.ShotsFired++;
		AmmoBarDrain();
		m_LastFrameShot = Time.frameCount;
		// The Reloading check stops a second reload from starting while one is still running.
		if (bulletsLeft == 0 && !Reloading && clips > 0)
		{
			StartCoroutine(Reload());
		}
		if (ZoomAim)
		{
			// Scoped shots reapply the camera zoom, since the scoped fire path in OneFire plays an
			// animated recoil.
			CameraRecoil.CamZoom();
		}
	}
	/// <summary>
	/// Clears the charge flag that OneFire sets and refreshes the display.
	/// </summary>
	public virtual  void ChargeEnded() {
		this.ChargeBegan=false;
		this.AmmoBarDrain();
	}
	/// <summary>
	/// Any open scope closes before the reload wait, so a refilled magazine always starts unscoped.
	/// </summary>
	public virtual  IEnumerator Reload() {
		if (clips > 0)
		{
			Player.StartCoroutine(Player.ReloadAuto(reloadTime));
			Reloading = true;
			Player.ZoomAim = false;
			SpriteWeapons.Reload();
			if (ZoomAim)
			{
				CameraRecoil.CamReset();
				Player.ScopeEnd();
				ZoomAim = false;
				Player.ZoomAim = false;
				ZoomCount = 0;
			}
			yield return new WaitForSeconds(0.2f);
			AudioSource.PlayClipAtPoint(ReloadSound, myTransform.position, 1f);
			// The clip is taken only after the full reloadTime, so bulletsLeft reads 0 during the
			// reload.
			yield return new WaitForSeconds(reloadTime);
			Reloading = false;
		}
		// clips is read again after the waits, so changes made during the reload, such as
		// AmmoFill, apply here.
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
			Vector3 bulletsBarScale = BulletsBar.transform.localScale;
			bulletsBarScale.y = 0;
			BulletsBar.transform.localScale = bulletsBarScale;
		}
	}
	public virtual  int GetBulletsLeft() {
		return this.bulletsLeft;
	}
	public virtual  int Getclips() {
		return this.clips;
	}
	/// <summary>
	/// Restores every count to its maximum, the same starting state as Start: a full magazine,
	/// MaxClipsAmmo spare clips and a full bar.
	/// </summary>
	public virtual  void AmmoFill() {
		Vector3 barScale = (this.BulletsBar).transform.localScale;
		barScale.y = 1;
		this.BulletsBar.transform.localScale = barScale;
		this.AllBullets=this.AllMaxBullets;
		this.clips=this.MaxClipsAmmo;
		this.bulletsLeft=this.bulletsPerClip;
		this.AmmoBarDrain();
	}
	public virtual  void Main() {
	}
}
