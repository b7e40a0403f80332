/*
 * Runs a projectile weapon with two setups chosen by MGL. Start loads the sounds and the stats for
 * the saved upgrade stage, fills the ammo counters and updates the HUD. OneFire handles one fire
 * request: it paces shots with nextFireTime and starts FireOneShot coroutines. Each of those
 * spawns a projectile at once but counts the bullet only 0.3 s later, and shotsPending tracks it
 * in between. An empty clip starts Reload, and AmmoFill restores all ammo. AmmoBarDrain runs after
 * ammo changes to keep the text, the bar and the player's movement speeds in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class WeaponController4 : MonoBehaviour {
    /// <summary>
    /// When the object is active, Start overwrites damage, range, fireRate and WeaponSpeed for
    /// upgrade stages 0 to 3; any other stage keeps these inspector values.
    /// </summary>
    public float damage = 5.0f;
    public float range = 100.0f;
    /// <summary>
    /// Minimum gap between shots in seconds; OneFire adds it to nextFireTime after each shot.
    /// </summary>
    public float fireRate = 0.05f;
    public float WeaponSpeed;
    public float Recoil = 0.1f;//each bullet adds recoil
    public int bulletsPerClip = 30;
    public int clips = 30;
    public int MaxClipsAmmo = 30;
    public float reloadTime = 2.0f;
    public Rigidbody projectile;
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
    public float explosionRadius = 25.0f;
    public float explosionDamage = 100.0f;
    public float explosionTimeout = 2.0f;
    GameManager manager;
    public PackedSprite BulletsBar;
    public int DeathAnimation; //doesn't do anything right now
    public int HeadDeathAnimation;
    /// <summary>
    /// AllBullets and AllMaxBullets count ammo across all clips; only their ratio drives the bar
    /// height.
    /// </summary>
    public int AllBullets;
    public int AllMaxBullets;
    AudioSource myAudio;
    AudioClip ShotSound;
    AudioClip ReloadSound;
    public AudioClip BreakSound;
    public AudioClip NoAmmoSound;
    public int SFX;
    float timeSinceLastPlay;
    Transform myTransform;
    public TextMesh BulletsText;
    public int bulletsLeftText;
    public TextMesh BulletsTextShadow;
    public bool MGL;

    public int WeaponUpgradeStage;

    /// <summary>
    /// Shows bulletsLeft, floored at 0, as text, then scales the bar to AllBullets / AllMaxBullets,
    /// for example 450 / 900 = 0.5. The negated tests clamp the scale to [0, 1], so a NaN ratio
    /// from a zero maximum ends up as 1.
    /// </summary>
    public virtual void AmmoBarDrain()
    {
        bulletsLeftText = bulletsLeft;
        if(bulletsLeftText <= 0) bulletsLeftText = 0;
        BulletsText.text = bulletsLeftText.ToString();
        BulletsTextShadow.text = bulletsLeftText.ToString();

        float current = AllBullets;
        float max = AllMaxBullets;
        float fraction = current / max;

        BulletsBar.transform.localScale = new Vector3(BulletsBar.transform.localScale.x, fraction, BulletsBar.transform.localScale.z);
        if (!(BulletsBar.transform.localScale.y < 1)) {
            BulletsBar.transform.localScale = new Vector3(BulletsBar.transform.localScale.x, 1, BulletsBar.transform.localScale.z);
        }
        if (!(BulletsBar.transform.localScale.y > 0)) {
            BulletsBar.transform.localScale = new Vector3(BulletsBar.transform.localScale.x, 0, BulletsBar.transform.localScale.z);
        }

        // Movement speed follows the weapon: WeaponSpeed 6 gives forward 6 and backward and
        // sidestep 4.
        Player.forwardSpeed = WeaponSpeed;
        Player.backwardSpeed = WeaponSpeed - 2;
        Player.sidestepSpeed = WeaponSpeed - 2;
    }

	/// <summary>
	/// Runs as a coroutine so the first reload sound and HUD update come 0.5 s after setup.
	/// </summary>
	public virtual IEnumerator Start () {
		manager = (GameManager) FindObjectOfType(typeof(GameManager));


        // setup current bullets
        bulletsLeft = bulletsPerClip;
        clipsLeft = clips;

        // With 30 bullets per clip and 30 max clips, the total is 900.
        AllMaxBullets = bulletsPerClip * MaxClipsAmmo;
        AllBullets = AllMaxBullets;

        if (gameObject.active){
            if(!MGL){
                ShotSound = (AudioClip)Resources.Load("sound/06ShotSound", typeof(AudioClip));
                ReloadSound = (AudioClip)Resources.Load("sound/06ReloadSound", typeof(AudioClip));
                // The saved stage picks the weapon's stats, and manager receives the stage
                // afterwards.
                WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage6");
                if(WeaponUpgradeStage == 0){
                    damage = 200;
                    WeaponSpeed = 6;
                    range = 8;
                    fireRate = 1;
                }
                if(WeaponUpgradeStage == 1){
                    damage = 400;
                    WeaponSpeed = 7;
                    range = 12;
                    fireRate = 0.8f;
                }
                if(WeaponUpgradeStage == 2){
                    damage = 800;
                    WeaponSpeed = 10;
                    range = 20;
                    fireRate = 0.5f;
                }
                if(WeaponUpgradeStage == 3){
                    damage = 1500;
                    WeaponSpeed = 12;
                    range = 55;
                    fireRate = 0.2f;
                }
                manager.WeaponIndexRPG = WeaponUpgradeStage;
            }
            if(MGL){
                ShotSound = (AudioClip)Resources.Load("sound/newsound/19_MGL_fire02", typeof(AudioClip));
                ReloadSound = (AudioClip)Resources.Load("sound/newsound/19_MGL_RELOAD02", typeof(AudioClip));
                // The MGL setup uses a longer reload than the default of 2 s.
                reloadTime = 5.5f;
                WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage19");
                if(WeaponUpgradeStage == 0){
                    damage = 150;
                    WeaponSpeed = 8;
                    range = 8;
                    fireRate = 0.8f;
                }
                if(WeaponUpgradeStage == 1){
                    damage = 300;
                    WeaponSpeed = 10;
                    range = 12;
                    fireRate = 0.6f;
                }
                if(WeaponUpgradeStage == 2){
                    damage = 500;
                    WeaponSpeed = 13;
                    range = 20;
                    fireRate = 0.4f;
                }
                if(WeaponUpgradeStage == 3){
                    damage = 1000;
                    WeaponSpeed = 16;
                    range = 55;
                    fireRate = 0.2f;
                }
                manager.WeaponIndexMGL = WeaponUpgradeStage;
            }
        }
        
        myTransform = transform;
        // myAudio and myTransform are cached here; FireOneShot and the sound calls use them.
        myAudio = audio;
        SFX =  PlayerPrefs.GetInt("SFXOn");
        timeSinceLastPlay = Time.time;
        yield return new WaitForSeconds(0.5f);
        if(!MGL) AudioSource.PlayClipAtPoint(ReloadSound, myTransform.position, 1f);
        AmmoBarDrain();
	}
    // A switch away deactivates the weapon and stops FireOneShot before it counts its shot.
    public virtual void OnDisable(){
        if (!gameObject.active)
            shotsPending = 0;
    }
	public virtual void OneFire(){
        // The player's fire-time coroutine starts on every call, even when no shot comes out.
        Player.StartCoroutine(Player.WeaponFireTime(fireRate));
        // If nextFireTime has fallen more than one fireRate behind, it is reset to just before
        // now, so a long pause can't bank a burst of shots. Example: fireRate 1, nextFireTime 3,
        // time 10 gives 9 > 3, so it becomes 10 - deltaTime, one shot fires, and the next is due
        // near 11.
        if(Time.time - fireRate > nextFireTime)
            nextFireTime = Time.time - Time.deltaTime;

        if(nextFireTime <Time.time){
            // Comparing with shotsPending counts shots still inside FireOneShot's delay, so a clip
            // with one bullet can't start two shots.
            if(bulletsLeft > shotsPending && clips > 0){
                StartCoroutine(FireOneShot());
                nextFireTime += fireRate;
                if(bulletsLeft == 0)
                    StartCoroutine(Reload());
            }
        }
        // With no clips left, every request plays the empty sound and forces the HUD to zero.
        if(clips <= 0){
            AudioSource.PlayClipAtPoint(NoAmmoSound, myTransform.position, 1f);
            AmmoBarDrain();
            BulletsText.text = "0";
            BulletsTextShadow.text = "0";
            BulletsBar.transform.localScale = new Vector3(BulletsBar.transform.localScale.x, 0, BulletsBar.transform.localScale.z);
        }
	}
    public virtual IEnumerator FireOneShot(){
        shotsPending++;
        myAudio.clip = ShotSound;
        myAudio.loop = false;
        myAudio.Play();
        SpriteWeapons.Fire();

        //camera recoil
        CameraRecoil.StartCoroutine_Auto(CameraRecoil.CamFireRecoil(Recoil));

        // The projectile spawns without rotation and moves at 50 units per second along this
        // object's forward axis; Bulletspeed is not read here.
        Rigidbody instantiatedProjectile = Instantiate(projectile, Gunposition.position, Quaternion.identity) as Rigidbody;
        instantiatedProjectile.velocity = transform.TransformDirection(new Vector3(0, 0, 50));
        // The bullet counts only after this delay, and OnDisable clears shotsPending if the weapon
        // is switched away first.
        yield return new WaitForSeconds(.3f);
        //count bullets fired
        bulletsLeft--;
        shotsPending--;
        AllBullets--;
        manager.ShotsFired = manager.ShotsFired+1;
        AmmoBarDrain();
        m_LastFrameShot = Time.frameCount;
        enabled = true;
        if (clips <= 1)
            SpriteWeapons.IdleNoAmmo();

        // The Reloading check stops a second Reload from stacking on one that is already running.
        if (bulletsLeft == 0 && !Reloading && clips > 0)
            StartCoroutine(Reload());
    }
    /// <summary>
    /// With more than one clip, the animation and sounds play and the method waits 0.2 s plus
    /// reloadTime before refilling. With exactly one clip it skips the wait. That clip is then used
    /// up and the clips &lt;= 0 branch sets bulletsLeft to 0: clips 1 gives clips 0 and bulletsLeft
    /// 0.
    /// </summary>
    public virtual IEnumerator Reload() {
        if(clips > 1){
            Player.StartCoroutine(Player.ReloadAuto(reloadTime));
            Reloading=true;
            SpriteWeapons.Reload();
            yield return new WaitForSeconds(0.2f);
            AudioSource.PlayClipAtPoint(ReloadSound, myTransform.position, 1f);
            yield return new WaitForSeconds(reloadTime);
            Reloading=false;
        }
        if(clips>0)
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
            BulletsBar.transform.localScale = new Vector3(BulletsBar.transform.localScale.x, 0, BulletsBar.transform.localScale.z);
        }

    }
    public virtual int GetBulletsLeft(){
        return bulletsLeft;
    }
    public virtual int Getclips() {
        return clips;
    }
    /// <summary>
    /// Restores the clips to MaxClipsAmmo, the current clip and the total ammo, and switches the
    /// sprite back to its idle-with-ammo state.
    /// </summary>
    public virtual void AmmoFill() {
        BulletsBar.transform.localScale = new Vector3(BulletsBar.transform.localScale.x, 1, BulletsBar.transform.localScale.z);
        AllBullets = AllMaxBullets;
        clips = MaxClipsAmmo;
        bulletsLeft = bulletsPerClip;
        SpriteWeapons.IdleYesAmmo();
        AmmoBarDrain();
    }
}
