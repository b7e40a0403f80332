/*
 * A Unity weapon component that strikes everything inside a sphere around its holder, counts clip
 * and reserve ammo, and keeps an ammo text and a vertical bar up to date. Start loads sounds,
 * takes damage, move speed, range and fire rate from a saved upgrade stage, and then draws the
 * HUD. OneFire limits shots by fireRate and ammo and starts FireOneShot. After 0.3 seconds
 * FireOneShot messages colliders on the enemy and destructible layers, spends a round and starts
 * Reload once the clip is empty.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FiringWeapon : MonoBehaviour {
	public float damage = 5.0f;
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
	private int clipsLeft;
	private float nextFireTime = 0.0f;
	private int m_LastFrameShot = -1;
	public SpritesSwordchange swordlight;
	public FirstPersonControl Player;
	public spritesweaponselect SpriteWeapons;
	public camRecoil CameraRecoil;
	public bool Reloading;
	public float explosionRadius = 25.0f;
	public float explosionDamage = 100.0f;
	public float explosionTimeout = 2.0f;
	private GameManager manager;
	public PackedSprite BulletsBar;
	public int DeathAnimation;
	public int HeadDeathAnimation;
	public CentralController CentralControl;
	public int AllBullets;
	public int AllMaxBullets;
	private AudioSource myAudio;
	private AudioClip ShotSound;
	private AudioClip IdleSound;
	public AudioClip BreakSound;
	public AudioClip NoAmmoSound;
	public int SFX;
	private Transform myTransform;
	public TextMesh BulletsText;
	public int bulletsLeftText;
	public TextMesh BulletsTextShadow;
	public int WeaponUpgradeStage;

	
	
	/// <summary>
	/// Text shows bulletsLeft floored at zero. Bar height is AllBullets/AllMaxBullets clamped to
	/// 0..1, so 60 of 120 gives 0.5. Player speeds are reset from WeaponSpeed, with backward and
	/// sidestep 2 lower.
	/// </summary>
	public void AmmoBarDrain(){
		bulletsLeftText = bulletsLeft;
		
		if (bulletsLeftText <= 0) bulletsLeftText = 0;
		
		BulletsText.text = bulletsLeftText.ToString();
		BulletsTextShadow.text = bulletsLeftText.ToString();
			
		float current = AllBullets;
		float max = AllMaxBullets;
		float fraction = (current/max);
			
		Vector3 barScale = BulletsBar.transform.localScale;
		barScale.y = fraction;
		BulletsBar.transform.localScale = barScale;

		if (BulletsBar.transform.localScale.y >= 1)
		{
			barScale = BulletsBar.transform.localScale;
			barScale.y = 1;
			BulletsBar.transform.localScale = barScale;

		}
		if (BulletsBar.transform.localScale.y <= 0)
		{
			barScale = BulletsBar.transform.localScale;
			barScale.y = 0;
			BulletsBar.transform.localScale = barScale;
		}

		Player.forwardSpeed = WeaponSpeed;
		Player.backwardSpeed = WeaponSpeed - 2;
		Player.sidestepSpeed = WeaponSpeed - 2;

	}

	
	
	public void Start () {
manager = (GameManager)Object.FindObjectOfType(typeof(GameManager));

// This overrides the inspector value, so with MaxClipsAmmo 30 the bar total AllMaxBullets is 120.
bulletsPerClip = 4;

bulletsLeft = bulletsPerClip;
clipsLeft = clips;

AllMaxBullets = bulletsPerClip * MaxClipsAmmo;
AllBullets = AllMaxBullets;
if (gameObject.active){
ShotSound = (AudioClip)Resources.Load("sound/12ShotSound", typeof(AudioClip));
IdleSound = (AudioClip)Resources.Load("sound/12IdleSound", typeof(AudioClip));
WeaponUpgradeStage =  PlayerPrefs.GetInt("UpgradeStage12");
		
	 // PlayerPrefs.GetInt returns 0 for an unset key, so stage 0 is the default. A stage outside
	 // 0–3 keeps the inspector values.
	 if (  WeaponUpgradeStage == 0)
		{
			damage = 250;
			WeaponSpeed = 7;
			range = 15;
			fireRate = 2.5f;
			
		}
			 if (  WeaponUpgradeStage == 1)
		{
			damage = 400;
			WeaponSpeed = 9;
			range = 25;
			fireRate = 2;
			
		}
			if (  WeaponUpgradeStage == 2)
		{
			damage = 600;
			WeaponSpeed = 12;
			range = 30;
			fireRate = 1.5f;
			
		}
			if (  WeaponUpgradeStage == 3)
		{
			damage = 1000;
			WeaponSpeed = 16;
			range = 45;
			fireRate = 1;
			
		}
	// The hit sphere in FireOneShot uses this radius, so range is a radius around the holder, not
	// a ray length.
	explosionRadius =  range;
}

myTransform = transform;
myAudio = audio;
SFX = PlayerPrefs.GetInt("SFXOn");
AudioSource.PlayClipAtPoint(IdleSound, myTransform.position, 3f);

		AmmoBarDrain();

	}
	
public void OneFire () {

	// Player's fire-time coroutine starts on every call, even when no shot follows.
	Player.StartCoroutine(Player.WeaponFireTime(fireRate));
		if (clips <= 0) SpriteWeapons.ColorChangeNoAmmo();
    // If there is more than one bullet between the last and this frame
    // Reset the nextFireTime
    if (Time.time - fireRate > nextFireTime)
        nextFireTime = Time.time - Time.deltaTime;

    // Fire once if the fire time has come
    if( nextFireTime < Time.time && bulletsLeft > 0 && clips > 0) {
        // With fireRate 2.5 and no shot for a while, nextFireTime was reset to one frame ago, so
        // one shot fires and the next is allowed 2.5 s later.
        StartCoroutine(FireOneShot());
        nextFireTime += fireRate;
    }
    
    
    if(clips <= 0)
						{
		
					// AmmoBarDrain runs before the overrides, so text and bar end at 0 even while
					// bulletsLeft is still positive.
					AudioSource.PlayClipAtPoint(NoAmmoSound, myTransform.position, 1f);
		AmmoBarDrain();
		BulletsText.text = "0";
		BulletsTextShadow.text = "0";
		Vector3 barScale = BulletsBar.transform.localScale;
		barScale.y = 0;
		BulletsBar.transform.localScale = barScale;

						}


}




public IEnumerator FireOneShot () {

	myAudio.clip = ShotSound;
	myAudio.loop = false;
	myAudio.Play();
	
		// Bit shifts pick single layers: 11 for enemies, 13 and 14 combined for destructibles.
		int EnemylayerMask = 1 << 11;
		
		int DestructiblelayerMask = 1 << 13;
		int DestructiblelayerMaskBrown = 1 << 14;

		int CombinedMask =  DestructiblelayerMask | DestructiblelayerMaskBrown;

	SpriteWeapons.Fire();
	
	CameraRecoil.StartCoroutine( CameraRecoil.CamFireRecoil(Recoil));
// Sound, sprite and recoil start at once. The hit test and ammo use wait 0.3 s, so they use the
// holder's position at that later time.
yield return new WaitForSeconds(0.3f);
	
// Fire!
 
	swordlight.FireAnimation();
			
        // Did we hit anything?
		
		Vector3 explosionPosition = myTransform.position;
		// Each enemy collider in the sphere gets all four messages, and ShotsHit counts colliders.
		// Three colliders of one enemy add 3 for a single shot.
		Collider[] colliders = Physics.OverlapSphere (explosionPosition, explosionRadius, EnemylayerMask);
		foreach (Collider hit in colliders) {
		
		hit.collider.SendMessageUpwards ("HitFromMelee", SendMessageOptions.DontRequireReceiver);
		hit.collider.SendMessageUpwards ("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
		hit.collider.SendMessageUpwards ("HitFromWeapon", DeathAnimation, SendMessageOptions.DontRequireReceiver);
		hit.collider.SendMessageUpwards ("HitHeadFromWeapon", HeadDeathAnimation, SendMessageOptions.DontRequireReceiver);
		manager.ShotsHit = manager.ShotsHit + 1;
		
		}
		
		// Destructibles get left, middle and right destroy messages together, each carrying
		// damage.
		Collider[] collidersDestructible = Physics.OverlapSphere (explosionPosition, explosionRadius, CombinedMask);
		foreach (Collider hitDestructible in collidersDestructible) {
		hitDestructible.collider.SendMessageUpwards ("DestroyLeft", damage, SendMessageOptions.DontRequireReceiver);
		hitDestructible.collider.SendMessageUpwards ("DestroyMid", damage, SendMessageOptions.DontRequireReceiver);
		hitDestructible.collider.SendMessageUpwards ("DestroyRight", damage, SendMessageOptions.DontRequireReceiver);
		
		}
		
		
		
		// A round is spent only after the delay and hit test. An empty clip triggers Reload only
		// when no reload is running and clips remain.
		bulletsLeft -= 1;
		AllBullets -= 1;
		manager.ShotsFired = manager.ShotsFired + 1;
		AmmoBarDrain();
		
                
        m_LastFrameShot = Time.frameCount;
        enabled = true;
		
                
        // Reload gun in reload Time if there are no bullets left
        if(bulletsLeft == 0 && !Reloading && clips > 0)
            StartCoroutine (Reload());
}

/// <summary>
/// clips is checked again after the wait because it may change during it. Only the second block
/// uses up a clip and refills bulletsLeft to bulletsPerClip.
/// </summary>
public IEnumerator Reload () {
	if(clips > 0)
	{
	
    Player.StartCoroutine(Player.ReloadAuto(reloadTime));
	Reloading = true;
	SpriteWeapons.ColorChange();
	SpriteWeapons.Reload();
	yield return new WaitForSeconds (reloadTime);
	Reloading = false;
	}	
		if(clips > 0)
		{
	clips -= 1;
	bulletsLeft = bulletsPerClip;
	AmmoBarDrain();
		}
}

public int GetBulletsLeft () {
    return bulletsLeft;
}

public int Getclips () {
    return clips;
}

/// <summary>
/// Restores reserves to MaxClipsAmmo clips and a full bar but leaves bulletsLeft as it is.
/// </summary>
public void AmmoFill()
{
	SpriteWeapons.ColorChangeAmmo();

	Vector3 barScale = BulletsBar.transform.localScale;
	barScale.y = 1;
	BulletsBar.transform.localScale = barScale;
	AllBullets = AllMaxBullets;
	clips = MaxClipsAmmo;
	AmmoBarDrain();
}
		    
}
