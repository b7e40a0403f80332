/*
 * Drives a single hitscan weapon: Start loads the saved upgrade stage and sounds, OneFire paces
 * shots by fireRate and launches the FireOneShot coroutine, and FireOneShot casts rays to damage
 * enemies or spawn impact prefabs on surfaces. Reload and AmmoFill refill the magazine, and every
 * ammo change ends in AmmoBarDrain, which refreshes the counter texts, the bar scale and the
 * player's movement speeds. bulletsLeft is the current magazine, clips the spare magazine count,
 * and AllBullets the running total shown by the bar.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class WeaponController5 : MonoBehaviour {
public float damage = 5;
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
private float nextFireTime;
private int m_LastFrameShot = -1;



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
public CentralController SpawnController;


public int AllBullets;
public int AllMaxBullets;
 /// <summary>
 /// The bar shows AllBullets over AllMaxBullets, clamped to 0..1; with 30 bullets per clip and
 /// MaxClipsAmmo 30, the maximum is 900, so after 45 shots the bar's y scale is 855/900 = 0.95.
 /// </summary>
 public void AmmoBarDrain(){

bulletsLeftText = bulletsLeft;
if(bulletsLeftText<=0) bulletsLeftText = 0;
BulletsText.text = bulletsLeftText.ToString();
BulletsTextShadow.text = bulletsLeftText.ToString();
float current = AllBullets;
float max = AllMaxBullets;
float fraction = current / max;
Vector3 barScale = BulletsBar.transform.localScale;
barScale.y = fraction;
BulletsBar.transform.localScale = barScale;
if (BulletsBar.transform.localScale.y >1)
   {
  barScale = BulletsBar.transform.localScale;
  barScale.y = 1;
  BulletsBar.transform.localScale = barScale;
   	}
   	if (BulletsBar.transform.localScale.y <0)
   {
  barScale = BulletsBar.transform.localScale;
  barScale.y = 0;
  BulletsBar.transform.localScale = barScale;
   	}
// Speeds are pushed on every ammo refresh, so they follow whatever WeaponSpeed the upgrade stage
// set; at 12, backward and sidestep speed become 10.
Player.forwardSpeed = WeaponSpeed;
Player.backwardSpeed = WeaponSpeed -2;
Player.sidestepSpeed = WeaponSpeed -2; 
	
	}

private AudioSource myAudio;
private AudioClip ShotSound;
private AudioClip ReloadSound;
public AudioClip BreakSound;
public AudioClip NoAmmoSound;
 public int SFX;
  private Transform myTransform;
  
  public TextMesh BulletsText;
   public int bulletsLeftText;
   
   public TextMesh BulletsTextShadow;
   
   public int WeaponUpgradeStage;

public void Start(){
manager = FindObjectOfType(typeof(GameManager)) as GameManager;
bulletsLeft = bulletsPerClip;
clipsLeft = clips;
// The total is fixed from MaxClipsAmmo, not from the starting clips value.
AllMaxBullets = bulletsPerClip * MaxClipsAmmo ;
AllBullets =  AllMaxBullets;
if (gameObject.active == true)

{
ShotSound = Resources.Load("sound/14ShotSound", typeof(AudioClip)) as AudioClip;

ReloadSound = Resources.Load("sound/14ReloadSound", typeof(AudioClip)) as AudioClip;

		WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage14");
	// Stages outside 0 to 3 leave the inspector values for damage, speed, range and fireRate
	// unchanged.
	if(WeaponUpgradeStage == 0)
		{
			damage = 150;
			WeaponSpeed = 9;
			range = 75;
			fireRate = 1.2f;
			}
		if(WeaponUpgradeStage == 1)
		{
			damage = 200;
			WeaponSpeed = 12;
			range = 100;
			fireRate = 0.8f;
		}
		
		if(WeaponUpgradeStage == 2)
		{
			damage = 250;
			WeaponSpeed = 15;
			range = 125;
			fireRate = 0.6f;	
		}
		
		if(WeaponUpgradeStage == 3)
		{
			damage = 300;
			WeaponSpeed = 19;
			range = 200;
			fireRate = 0.4f;
		
		}
	
}
	
myTransform = transform;
myAudio = audio;
SFX  = PlayerPrefs.GetInt("SFXOn");
// Called last so the bar, texts and player speeds reflect the stage chosen above.
AmmoBarDrain();
}
public void OneFire()
{

	Player.StartCoroutine(Player.WeaponFireTime(fireRate));

	// After a pause longer than fireRate, the schedule is pulled back to just before now so the
	// next check fires at once; with fireRate 0.8, nextFireTime 5.0 and time 6.0, 5.2 > 5.0 resets
	// it to about 6.0 minus a frame, a shot fires and nextFireTime moves to about 6.8.
	if(Time.time - fireRate > nextFireTime) nextFireTime = Time.time - Time.deltaTime;

		// Keep firing until we used up the fire time
		if(nextFireTime < Time.time && bulletsLeft > 0 && clips > 0)
		{
		// FireOneShot runs up to its 0.1 second wait before returning here, so its ammo decrement
		// has not happened yet on the next line.
		StartCoroutine(FireOneShot());

		nextFireTime += fireRate;
		if(bulletsLeft == 0)
		StartCoroutine(Reload());
		}
		
		if(clips <= 0)
		
		{
		AudioSource.PlayClipAtPoint(NoAmmoSound, myTransform.position, 1);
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

Vector3 direction = transform.TransformDirection(Vector3.forward);
RaycastHit hit;

int EnemylayerMask = 2048; //IN LAYER 11
int geometrylayerMask = 4096;
int DestructiblelayerMask  =8192;
int DestructiblelayerMaskBrown  =16384 ;
SpriteWeapons.Fire();
CameraRecoil.StartCoroutine(CameraRecoil.CamFireRecoil(Recoil));

// Damage and impacts are applied 0.1 seconds after the sound, muzzle sprite and recoil start.
yield return new WaitForSeconds (0.1f);

// Each raycast only hits colliders on the layer its mask selects; this one looks for enemies.
if (Physics.Raycast (Gunposition.position,direction ,out hit, range, EnemylayerMask))
{
		// The world height of the hit point picks the body or head message set, so the split
		// depends on where targets stand in the scene.
		if(hit.point.y <= 1.7f ){

		hit.collider.SendMessageUpwards("PompaHit", damage, SendMessageOptions.DontRequireReceiver);
		hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
		hit.collider.SendMessageUpwards("HitFromWeapon", DeathAnimation, SendMessageOptions.DontRequireReceiver);
		hit.collider.SendMessageUpwards("GetSmallHit", SendMessageOptions.DontRequireReceiver);
		
		manager.ShotsHit +=1;
		}
		 else if(hit.point.y > 1.7f )
		  {
		hit.collider.SendMessageUpwards("PompaHeadHit", damage, SendMessageOptions.DontRequireReceiver);
		hit.collider.SendMessageUpwards("ApplyHeadDamage", damage, SendMessageOptions.DontRequireReceiver);
		hit.collider.SendMessageUpwards("HitHeadFromWeapon", HeadDeathAnimation, SendMessageOptions.DontRequireReceiver);
		manager.ShotsHit +=1;
	   }
	}
		
		Quaternion rotation;
		// Impact prefabs spawn only when no enemy lies along the ray within range; each surface
		// layer is tested on its own, so one shot can spawn up to three prefabs.
		if (Physics.Raycast (Gunposition.position,direction ,out hit, range, geometrylayerMask) && !Physics.Raycast (Gunposition.position,direction , range, EnemylayerMask))
		{
		rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
		SpawnController.StartCoroutine(SpawnController.SpawnPrefab(hit.point, rotation));
		
		}
		
		if (Physics.Raycast (Gunposition.position,direction ,out hit, range, DestructiblelayerMask) && !Physics.Raycast (Gunposition.position,direction , range, EnemylayerMask))
		{
		rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
		SpawnController.StartCoroutine(SpawnController.SpawnPrefab(hit.point, rotation));
		
		
		}	
		if (Physics.Raycast (Gunposition.position,direction ,out hit, range, DestructiblelayerMaskBrown) && !Physics.Raycast (Gunposition.position,direction , range, EnemylayerMask))
		{
		rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
		SpawnController.StartCoroutine(SpawnController.SpawnPrefab(hit.point, rotation));
		
		
		}

bulletsLeft--;
AllBullets--;
manager.ShotsFired += 1;
		 AmmoBarDrain();

m_LastFrameShot = Time.frameCount;
enabled = true;

if(clips <= 1)SpriteWeapons.IdleNoAmmo();
// Auto reload only starts when the magazine is empty, no reload is running and spare clips remain.
if(bulletsLeft == 0)
			if (!Reloading)
			
				if(clips>0)StartCoroutine(Reload());
}

public IEnumerator Reload () {
	// Reloading is true only during this wait; with no clips left the coroutine skips straight to
	// the empty handling.
	if(clips > 0){
	Player.StartCoroutine(Player.ReloadAuto(reloadTime));
		Reloading = true;
	AudioSource.PlayClipAtPoint(ReloadSound, myTransform.position, 1);
	SpriteWeapons.Reload();
	yield return new WaitForSeconds (reloadTime);
	Reloading = false;
}
	if(clips > 0){
		clips--;
		// AllBullets is not touched here, since shots already decremented it.
		bulletsLeft = bulletsPerClip;
		 AmmoBarDrain();
	}
	

	
	  // Reloading with clips at 1 uses the last clip, then this block runs and sets bulletsLeft
	  // back to 0 with the texts and bar.
	  if(clips <= 0)
		{
		 bulletsLeft = 0;
		 AmmoBarDrain();
		 BulletsText.text = "0";
		 BulletsTextShadow.text = "0";
		 Vector3 barScale = BulletsBar.transform.localScale;
		 barScale.y = 0;
		 BulletsBar.transform.localScale = barScale;
		}
}

public int GetBulletsLeft () {
	return bulletsLeft;

}

public int Getclips () {
	return clips;

}

/// <summary>
/// Restores clips, the magazine and the bar total to their maximums and switches the weapon sprite
/// back to its loaded idle.
/// </summary>
public void AmmoFill()
{
Vector3 barScale = BulletsBar.transform.localScale;
barScale.y = 1;
BulletsBar.transform.localScale = barScale;
AllBullets =  AllMaxBullets;
clips	=  MaxClipsAmmo;
bulletsLeft = bulletsPerClip;
SpriteWeapons.IdleYesAmmo();
AmmoBarDrain();
}

 
 }
