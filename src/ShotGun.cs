/*
 * Runs a three-pellet hitscan shotgun for a Unity first-person player. OneFire gates shots on a
 * fire-rate clock, FireOneShot casts rays after a short delay and sends damage or destruction
 * messages to whatever they hit, and Reload swaps in a fresh clip. Ammo lives in three counters
 * that move together: bulletsLeft in the current clip, clips in reserve, and AllBullets across
 * every clip, which sets the height of the ammo bar. Start must run first, since it finds the
 * GameManager, loads the sounds and picks stats from the saved upgrade stage. AmmoBarDrain runs
 * after each ammo change to redraw the count and bar and to set the player's move speeds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ShotGun : MonoBehaviour
{
    /// <summary>
    /// Inspector defaults; Start overwrites damage, WeaponSpeed, range and fireRate when the saved
    /// upgrade stage is 0 to 3.
    /// </summary>
    public float damage = 5f;
    public float WeaponSpeed;
    public float range = 100f;
    public float fireRate = 0.05f;
    public float Recoil = 0.1f;
    /// <summary>
    /// bulletsPerClip sizes each clip, clips counts reserve clips (Reload lowers it, and OneFire
    /// needs it above zero to fire), and MaxClipsAmmo is what AmmoFill restores and the multiplier
    /// for AllMaxBullets.
    /// </summary>
    public int bulletsPerClip = 30;
    public int clips = 30;
    public int MaxClipsAmmo = 30;
    public float reloadTime = 2f;
    public int Bulletspeed = 1000;
    public Transform Gunposition;
    public int bulletsLeft;
    int clipsLeft;
    /// <summary>
    /// Game time after which the next shot may fire; OneFire advances it by fireRate per shot.
    /// </summary>
    float nextFireTime;
    int m_LastFrameShot = -1;

    public FirstPersonControl Player;
    public spritesweaponselect SpriteWeapons;
    public camRecoil CameraRecoil;
    /// <summary>
    /// True while Reload waits out reloadTime; FireOneShot checks it so an empty clip does not
    /// start a second reload.
    /// </summary>
    public bool Reloading;

    GameManager manager;
    public PackedSprite BulletsBar;
    /// <summary>
    /// Sent as the argument of the HitFromWeapon and HitHeadFromWeapon messages for body and head
    /// hits.
    /// </summary>
    public int DeathAnimation, HeadDeathAnimation;

    /// <summary>
    /// Impact effect spawners for bare geometry, enemies and the two destructible layers.
    /// </summary>
    public CentralController GeometryImpactSpawner, EnemyImpactSpawner, DestructibleSpawner, BrownDestructibleSpawner;

    /// <summary>
    /// Rounds left across all clips; FireOneShot lowers it, AmmoFill restores it, and its ratio to
    /// AllMaxBullets sets the bar.
    /// </summary>
    public int AllBullets;

    public int AllMaxBullets;

    AudioSource myAudio;
    AudioClip ShotSound, ReloadSound;
    public AudioClip BreakSound, NoAmmoSound;
    public int SFX;
    float timeSinceLastPlay;

    Transform myTransform;

    public TextMesh BulletsText;
    public int bulletsLeftText;
    public TextMesh BulletsTextShadow;
    public int WeaponUpgradeStage;

    public virtual void AmmoBarDrain()
    {
        // The shown count is the current clip, floored at zero.
        bulletsLeftText = bulletsLeft;
        if (bulletsLeftText <= 0)
            bulletsLeftText = 0;
        BulletsText.text = (bulletsLeftText).ToString();
        BulletsTextShadow.text = (bulletsLeftText).ToString();

        // Bar height is the share of total ammo left, e.g. 450 of 900 gives a y scale of 0.5; the
        // floats keep the division from truncating to 0.
        float current = AllBullets;
        float max = AllMaxBullets;
        float fraction = current / max;
        Vector3 scale = BulletsBar.transform.localScale;
        scale.y = fraction;
        BulletsBar.transform.localScale = scale;

        // Clamps the scale to 0..1; because the checks are negated comparisons, a NaN ratio from
        // zero over zero also ends up as 1.
        if (!(BulletsBar.transform.localScale.y < 1))
        {
            scale = BulletsBar.transform.localScale;
            scale.y = 1;
            BulletsBar.transform.localScale = scale;
        }
        if (!(BulletsBar.transform.localScale.y > 0))
        {
            scale = BulletsBar.transform.localScale;
            scale.y = 0;
            BulletsBar.transform.localScale = scale;
        }
        // Move speeds follow the weapon: with WeaponSpeed 10 (stage 1) the player moves forward at
        // 10 and backward or sideways at 8.
        Player.forwardSpeed = WeaponSpeed;
        Player.backwardSpeed = WeaponSpeed - 2;
        Player.sidestepSpeed = WeaponSpeed - 2;
    }

    public virtual void Start()
    {
        manager = (GameManager)FindObjectOfType(typeof(GameManager));
        // The clip starts full and the total pool starts at bulletsPerClip times MaxClipsAmmo,
        // e.g. 30 x 30 = 900.
        bulletsLeft = bulletsPerClip;
        clipsLeft = clips;
        AllMaxBullets = (bulletsPerClip * MaxClipsAmmo);
        AllBullets = AllMaxBullets;

        // Sounds and upgrade stats load only when the object is active at Start; a stage outside 0
        // to 3 keeps the inspector values.
        if (gameObject.active)
        {
            ShotSound = (AudioClip)Resources.Load("sound/03ShotSound", typeof(AudioClip));
            ReloadSound = (AudioClip)Resources.Load("sound/03ReloadSound", typeof(AudioClip));

            // Higher stages raise damage, speed and range and shorten the delay between shots,
            // from 1 s at stage 0 to 0.4 s at stage 3.
            WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage3");

            if (WeaponUpgradeStage == 0)
            {
                damage = 75;
                WeaponSpeed = 8;
                range = 20;
                fireRate = 1;
            }
            if (WeaponUpgradeStage == 1)
            {
                damage = 100;
                WeaponSpeed = 10;
                range = 30;
                fireRate = 0.8f;
            }
            if (WeaponUpgradeStage == 2)
            {
                damage = 200;
                WeaponSpeed = 12;
                range = 50;
                fireRate = 0.6f;
            }
            if (WeaponUpgradeStage == 3)
            {
                damage = 400;
                WeaponSpeed = 16;
                range = 100;
                fireRate = 0.4f;
            }
        }
        myTransform = transform;
        myAudio = audio;
        SFX = PlayerPrefs.GetInt("SFXOn");
        timeSinceLastPlay = Time.time;
        // Draws the initial count and full bar and applies the stage's move speeds.
        AmmoBarDrain();
    }

    public virtual void OneFire()
    {
        // The player coroutine gets fireRate on every call, whether or not a shot fires.
        Player.StartCoroutine(Player.WeaponFireTime(fireRate));

        // After an idle spell longer than fireRate, the clock is pulled up to just behind now so
        // idle time is not banked as a burst. E.g. fireRate 0.6, nextFireTime 5 and a call at time
        // 10 reset it to 10 minus the frame time, fire, and set it to about 10.58 at a 0.02 s
        // frame, so a call at 10.3 does nothing.
        if (Time.time - fireRate > nextFireTime)
            nextFireTime = Time.time - Time.deltaTime;

        if (nextFireTime < Time.time && (bulletsLeft > 0) && (clips > 0))
        {
            StartCoroutine(FireOneShot());
            nextFireTime += fireRate;

            if (bulletsLeft == 0)
                StartCoroutine(Reload());
        }

        // With no clips left, every trigger pull plays the empty sound and forces the count and
        // bar to zero.
        if (clips <= 0)
        {
            AudioSource.PlayClipAtPoint(NoAmmoSound, myTransform.position, 1);
            AmmoBarDrain();
            BulletsText.text = (0).ToString();
            BulletsTextShadow.text = (0).ToString();
            Vector3 scale = BulletsBar.transform.localScale;
            scale.y = 0;
            BulletsBar.transform.localScale = scale;
        }
    }

    public virtual IEnumerator FireOneShot()
    {
        myAudio.clip = ShotSound;
        myAudio.loop = false;
        myAudio.Play();
        // Three pellet directions in local space: straight ahead, and 0.2 to each side per unit
        // forward, about 11 degrees off centre. They are taken before the wait below, so the rays
        // keep the aim from the moment of firing.
        Vector3 direction = transform.TransformDirection(Vector3.forward);
        Vector3 directionLeft = transform.TransformDirection(new Vector3(0.2f, 0, 1));
        Vector3 directionRight = transform.TransformDirection(new Vector3(-0.2f, 0, 1));
        RaycastHit hit = new RaycastHit();

        // Each raycast below uses a mask with a single layer (11 to 14), so the rays are
        // independent: a wall on layer 12 does not stop the enemy ray behind it.
        int EnemylayerMask = 1 << 11;
        int geometrylayerMask = 1 << 12;
        int DestructiblelayerMask = 1 << 13;
        int DestructiblelayerMaskBrown = 1 << 14;
        // Muzzle animation and camera recoil start at once; the hits land after the 0.1 s wait.
        SpriteWeapons.Fire();
        CameraRecoil.StartCoroutine(CameraRecoil.CamFireRecoil(Recoil));

        yield return new WaitForSeconds(0.1f);
        if (Physics.Raycast(Gunposition.position, direction, out hit, range, geometrylayerMask))
        {
            Debug.DrawLine(transform.position, hit.point);
            Quaternion rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
            // Four decals are scattered around the hit with random y and z offsets in world space,
            // e.g. up to ±0.6 on z, whatever the surface's orientation.
            Vector3 HitPosition001 = hit.point + new Vector3(0,Random.Range(-0.2f,0.2f), Random.Range(-0.6f,0.6f));
            Vector3 HitPosition002 = hit.point + new Vector3(0,Random.Range(-0.6f,0.6f), Random.Range(-0.6f,0.6f));
            Vector3 HitPosition003 = hit.point + new Vector3(0,Random.Range(-0.6f,0.6f), Random.Range(-0.6f,0.6f));
            Vector3 HitPosition004 = hit.point + new Vector3(0,Random.Range(-0.6f,0.6f), Random.Range(-0.8f, 0.8f));
            GeometryImpactSpawner.StartCoroutine(GeometryImpactSpawner.SpawnPrefab(HitPosition001, rotation));
            GeometryImpactSpawner.StartCoroutine(GeometryImpactSpawner.SpawnPrefab(HitPosition002, rotation));
            GeometryImpactSpawner.StartCoroutine(GeometryImpactSpawner.SpawnPrefab(HitPosition003, rotation));
            GeometryImpactSpawner.StartCoroutine(GeometryImpactSpawner.SpawnPrefab(HitPosition004, rotation));
        }
        if (Physics.Raycast(Gunposition.position, direction, out hit, range, EnemylayerMask))
        {
            // Only the centre ray adds to ShotsHit, so an enemy struck by all three pellets counts
            // as one hit.
            manager.ShotsHit = manager.ShotsHit + 1;
            // Body or head is chosen by the world height of the hit point; a hit at exactly 1.7
            // counts as body.
            if (hit.point.y <= 1.7f)
            {
                hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
                hit.collider.SendMessageUpwards("HitFromWeapon", DeathAnimation, SendMessageOptions.DontRequireReceiver);
                hit.collider.SendMessageUpwards("GetSmallHit", SendMessageOptions.DontRequireReceiver);
                Quaternion rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
                EnemyImpactSpawner.StartCoroutine(EnemyImpactSpawner.SpawnPrefab(hit.point, rotation));
            }
            else  if (hit.point.y > 1.7f)
            {
                hit.collider.SendMessageUpwards("ApplyHeadDamage", damage, SendMessageOptions.DontRequireReceiver);
                hit.collider.SendMessageUpwards("HitHeadFromWeapon", HeadDeathAnimation, SendMessageOptions.DontRequireReceiver);
                Quaternion rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
                EnemyImpactSpawner.StartCoroutine(EnemyImpactSpawner.SpawnPrefab(hit.point, rotation));
            }
        }
        // The side pellets repeat the enemy check, so one enemy can take damage up to three times
        // per shot, e.g. 600 at stage 2. This ray starts at the weapon's own transform rather than
        // Gunposition, and its head branch spawns no impact effect.
        if (Physics.Raycast(transform.position, directionLeft, out hit, range, EnemylayerMask))
        {
            if (hit.point.y <= 1.7f)
            {
                hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
                hit.collider.SendMessageUpwards("HitFromWeapon", DeathAnimation, SendMessageOptions.DontRequireReceiver);
                hit.collider.SendMessageUpwards("GetSmallHit", SendMessageOptions.DontRequireReceiver);
                Quaternion rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
                EnemyImpactSpawner.StartCoroutine(EnemyImpactSpawner.SpawnPrefab(hit.point, rotation));
            }
            else if (hit.point.y > 1.7f)
            {
                hit.collider.SendMessageUpwards("ApplyHeadDamage", damage, SendMessageOptions.DontRequireReceiver);
                hit.collider.SendMessageUpwards("HitHeadFromWeapon", HeadDeathAnimation, SendMessageOptions.DontRequireReceiver);
            }
        }
        if (Physics.Raycast(Gunposition.position, directionRight, out hit, range, EnemylayerMask))
        {
            if (hit.point.y <= 1.7f)
            {
                hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
                hit.collider.SendMessageUpwards("HitFromWeapon", DeathAnimation, SendMessageOptions.DontRequireReceiver);
                hit.collider.SendMessageUpwards("GetSmallHit", SendMessageOptions.DontRequireReceiver);
                Quaternion rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
                EnemyImpactSpawner.StartCoroutine(EnemyImpactSpawner.SpawnPrefab(hit.point, rotation));
            }
            else if (hit.point.y > 1.7f)
            {
                hit.collider.SendMessageUpwards("ApplyHeadDamage", damage, SendMessageOptions.DontRequireReceiver);
                hit.collider.SendMessageUpwards("HitHeadFromWeapon", HeadDeathAnimation, SendMessageOptions.DontRequireReceiver);
                Quaternion rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
                EnemyImpactSpawner.StartCoroutine(EnemyImpactSpawner.SpawnPrefab(hit.point, rotation));
            }
        }

        // Destructibles are split by the local x of the hit: at or below -0.5 sends DestroyLeft,
        // strictly between -0.5 and 0.5 sends DestroyMid, and at or above 0.5 sends DestroyRight;
        // e.g. local x 0.2 picks DestroyMid.
        if (Physics.Raycast(Gunposition.position, direction, out hit, range, DestructiblelayerMask))
        {
            Transform hitTransform = hit.collider.transform;
            Vector3 relativePoint = hitTransform.InverseTransformPoint(hit.point);
            Quaternion rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
            // The debris effect spawns 0.3 above the hit.
            Vector3 HitPosition = hit.point + new Vector3(0,0.3f,0);
            if (relativePoint.x <= -0.5f)
            {
                hit.collider.SendMessageUpwards("DestroyLeft", damage, SendMessageOptions.DontRequireReceiver);
                DestructibleSpawner.StartCoroutine(DestructibleSpawner.SpawnPrefab(HitPosition, rotation));
            }

            if (relativePoint.x > -0.5f && relativePoint.x < 0.5f)
            {
                hit.collider.SendMessageUpwards("DestroyMid", damage, SendMessageOptions.DontRequireReceiver);
                DestructibleSpawner.StartCoroutine(DestructibleSpawner.SpawnPrefab(HitPosition, rotation));
            }

            if (relativePoint.x >= 0.5f)
            {
                hit.collider.SendMessageUpwards("DestroyRight", damage, SendMessageOptions.DontRequireReceiver);
                DestructibleSpawner.StartCoroutine(DestructibleSpawner.SpawnPrefab(HitPosition, rotation));
            }
            AudioSource.PlayClipAtPoint(BreakSound, HitPosition, 0.5f);
        }

        if (Physics.Raycast(Gunposition.position, direction, out hit, range, DestructiblelayerMaskBrown))
        {
            Transform hitTransform = hit.collider.transform;
            Vector3 relativePoint = hitTransform.InverseTransformPoint(hit.point);
            Quaternion rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
            Vector3 HitPosition = hit.point + new Vector3(0, 1, 0);
            // On the brown layer the side pieces also need local y above 1.2 but the middle does
            // not, so a low hit at local x -0.7 sends no message yet still plays the break sound.
            if (relativePoint.x <= -0.5f && relativePoint.y > 1.2f)
            {
                hit.collider.SendMessageUpwards("DestroyLeft", damage, SendMessageOptions.DontRequireReceiver);
                BrownDestructibleSpawner.StartCoroutine(BrownDestructibleSpawner.SpawnPrefab(HitPosition, rotation));
            }

            if (relativePoint.x > -0.5f && relativePoint.x < 0.5f)
            {
                hit.collider.SendMessageUpwards("DestroyMid", damage, SendMessageOptions.DontRequireReceiver);
                BrownDestructibleSpawner.StartCoroutine(BrownDestructibleSpawner.SpawnPrefab(HitPosition, rotation));
            }

            if (relativePoint.x >= 0.5f && relativePoint.y > 1.2f)
            {
                hit.collider.SendMessageUpwards("DestroyRight", damage, SendMessageOptions.DontRequireReceiver);
                BrownDestructibleSpawner.StartCoroutine(BrownDestructibleSpawner.SpawnPrefab(HitPosition, rotation));
            }
            AudioSource.PlayClipAtPoint(BreakSound, HitPosition, 0.5f);
        }

        // Ammo is spent only after the rays resolve, so bulletsLeft keeps its old value during the
        // 0.1 s delay.
        bulletsLeft--;
        AllBullets--;
        manager.ShotsFired = manager.ShotsFired + 1;
        AmmoBarDrain();
        m_LastFrameShot = Time.frameCount;
        enabled = true;
        // Starts the automatic reload when this shot emptied the clip, unless a reload is already
        // running or no clips remain.
        if (bulletsLeft == 0 && !Reloading && clips > 0)
            StartCoroutine(Reload());
    }

    public virtual IEnumerator Reload() 
    {
        // The wait, sound, animation and Reloading flag happen only while clips remain in reserve.
        if (clips > 0)
        {
            Player.StartCoroutine(Player.ReloadAuto(reloadTime));
            Reloading = true;
            SpriteWeapons.Reload();
            AudioSource.PlayClipAtPoint(ReloadSound, myTransform.position, 1);
            yield return new WaitForSeconds(reloadTime);
            Reloading = false;
        }
        // clips is tested again after the wait because it may change meanwhile, e.g. through
        // AmmoFill. One clip is spent to refill the magazine; AllBullets is left alone, since it
        // already counts those rounds.
        if (clips > 0)
        {
            clips--;
            bulletsLeft = bulletsPerClip;
            AmmoBarDrain();
        }
        // Once no clips remain, the magazine and display are forced to zero.
        if (clips <= 0)
        {
            bulletsLeft = 0;

            AmmoBarDrain();
            BulletsText.text = (0).ToString();
            BulletsTextShadow.text = (0).ToString();
            Vector3 scale = BulletsBar.transform.localScale;
            scale.y = 0;
            BulletsBar.transform.localScale = scale;
        }
    }

    public virtual int GetBulletsLeft()
    {
        return bulletsLeft;
    }

    /// <summary>
    /// Reports clips, the counter that OneFire and Reload test.
    /// </summary>
    public virtual int Getclips()
    {
        return clips;
    }

    /// <summary>
    /// Refills the total pool, reserve clips and current clip to their starting maximums, then
    /// AmmoBarDrain redraws the count as bulletsPerClip.
    /// </summary>
    public virtual void AmmoFill()
    {
        Vector3 scale = BulletsBar.transform.localScale;
        scale.y = 1;
        BulletsBar.transform.localScale = scale;
        AllBullets = AllMaxBullets;
        clips = MaxClipsAmmo;
        bulletsLeft = bulletsPerClip;
        AmmoBarDrain();
    }
}
