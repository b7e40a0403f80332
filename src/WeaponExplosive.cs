/*
 * A launched explosive for the grenade, RPG or grenade-launcher weapon, chosen by three flags. On
 * wake it reads the matching upgrade stage from the GameManager to set damage and radius, and arms
 * a timeOut timer. On its first collision it spawns the explosion object and plays the explosion
 * sound. It then sends damage and hit-animation messages to colliders on layer 11, and destroy
 * messages to colliders on layers 13 and 14, within the radius. Kill then stops the child particle
 * emitter, detaches the children and destroys the object 0.7 seconds later.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class WeaponExplosive : MonoBehaviour
{
    public GameObject explosion;
    public float timeOut = 3.0f;
    public float explosionRadius = 25.0f;
    public float explosionDamage = 100.0f;
    public float explosionTimeout = 2.0f;
    public int DeathAnimation;
    public int HeadDeathAnimation;
    public GameObject hitDestructableSprite;
    GameManager manager;
    Transform myTransform;
    public bool RPG;
    public bool Grenade;
    public bool GrenadeLuncher;
    AudioSource myAudio;
    public int SFX;
    public AudioClip ExplosionSound;
    /// <summary>
    /// OneSpawned is set by the first collision, so later contacts skip the explosion and damage
    /// and only restart Kill.
    /// </summary>
    public bool OneSpawned;
    public int WeaponUpgradeStage;
    public virtual void Awake()
    {
        myAudio = audio;
        myTransform = transform;
        Startgrenade();
    }
    public virtual void Startgrenade()
    {
        // Radius 20 is the fallback for a stage outside 0 to 3; damage has no such reset and keeps
        // its inspector value, 100 by default.
        explosionRadius = 20;
        manager = (GameManager) FindObjectOfType(typeof(GameManager));
        // The flags are checked in order and each sets both values, so when several are true the
        // last one wins: GrenadeLuncher over RPG over Grenade. For example, an RPG at stage 2 gets
        // 800 damage and radius 30.
        if (Grenade)
        {
            WeaponUpgradeStage = manager.WeaponIndexGrenade;
            if (WeaponUpgradeStage == 0)
            {
                explosionDamage = 100;
                explosionRadius = 5;
            }
            if (WeaponUpgradeStage == 1)
            {
                explosionDamage = 200;
                explosionRadius = 10;
            }
            if (WeaponUpgradeStage == 2)
            {
                explosionDamage = 400;
                explosionRadius = 15;
            }
            if (WeaponUpgradeStage == 3)
            {
                explosionDamage = 1000;
                explosionRadius = 25;
            }
        }
        if (RPG)
        {
            WeaponUpgradeStage = manager.WeaponIndexRPG;
            if (WeaponUpgradeStage == 0)
            {
                explosionDamage = 200;
                explosionRadius = 10;
            }
            if (WeaponUpgradeStage == 1)
            {
                explosionDamage = 400;
                explosionRadius = 20;
            }
            if (WeaponUpgradeStage == 2)
            {
                explosionDamage = 800;
                explosionRadius = 30;
            }
            if (WeaponUpgradeStage == 3)
            {
                explosionDamage = 1500;
                explosionRadius = 40;
            }
        }
        if (GrenadeLuncher)
        {
            WeaponUpgradeStage = manager.WeaponIndexMGL;
            if (WeaponUpgradeStage == 0)
            {
                explosionDamage = 150;
                explosionRadius = 8;
            }
            if (WeaponUpgradeStage == 1)
            {
                explosionDamage = 200;
                explosionRadius = 15;
            }
            if (WeaponUpgradeStage == 2)
            {
                explosionDamage = 400;
                explosionRadius = 20;
            }
            if (WeaponUpgradeStage == 3)
            {
                explosionDamage = 1000;
                explosionRadius = 35;
            }
        }
        Invoke("Kill", timeOut);
    }
    public virtual void OnCollisionEnter(Collision collision)
    {
        if (!OneSpawned)
        {
            OneSpawned = true;
            ContactPoint contact = collision.contacts[0];
            Vector3 hitPosition = contact.point + new Vector3(0, 5, 0);
            // The explosion appears 5 units above the contact point, turned so its forward axis
            // follows the surface normal.
            Quaternion rotation = Quaternion.FromToRotation(Vector3.forward, contact.normal);
            Instantiate(explosion, hitPosition, rotation);
            myAudio.Stop();
            myAudio.loop = false;
            myAudio.clip = ExplosionSound;
            myAudio.volume = 1;
            myAudio.Play();
            int layerMask = 1 << 11;
            int DestructiblelayerMask = 1 << 13;
            int DestructiblelayerMaskBrown = 1 << 14;
            int CombinedMask = DestructiblelayerMask | DestructiblelayerMaskBrown;
            Vector3 explosionPosition = contact.point;
            Collider[] colliders = Physics.OverlapSphere(explosionPosition, explosionRadius, layerMask);
            {
                var enemyList = colliders;
                int enemyIndex = 0;
                for (; enemyIndex < enemyList.Length; ++enemyIndex)
                {
                    var collider = enemyList[enemyIndex];
                    {
                        collider.collider.SendMessageUpwards("ApplyDamage", explosionDamage, SendMessageOptions.DontRequireReceiver);
                        collider.collider.SendMessageUpwards("HitFromWeapon", DeathAnimation, SendMessageOptions.DontRequireReceiver);
                        collider.collider.SendMessageUpwards("HitHeadFromWeapon", HeadDeathAnimation, SendMessageOptions.DontRequireReceiver);
                        // ShotsHit counts colliders, not enemies, so one enemy with two colliders
                        // in range adds two.
                        manager.ShotsHit = manager.ShotsHit + 1;
                    }
                }
            }
            Collider[] collidersDestructible = Physics.OverlapSphere(explosionPosition, explosionRadius, CombinedMask);
            {
                var destructibleList = collidersDestructible;
                int destructibleIndex = 0;
                for (; destructibleIndex < destructibleList.Length; ++destructibleIndex)
                {
                    var collider = destructibleList[destructibleIndex];
                    {
                        collider.collider.SendMessageUpwards("DestroyLeft", explosionDamage, SendMessageOptions.DontRequireReceiver);
                        collider.collider.SendMessageUpwards("DestroyMid", explosionDamage, SendMessageOptions.DontRequireReceiver);
                        collider.collider.SendMessageUpwards("DestroyRight", explosionDamage, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }
        // Kill is started on every collision, including those after the first.
        StartCoroutine(Kill());
    }
    public virtual IEnumerator Kill()
    {
        // GetComponentInChildren also checks this object itself; when no emitter is found the step
        // is skipped.
        ParticleEmitter emitter = (ParticleEmitter) GetComponentInChildren(typeof(ParticleEmitter));
        if (emitter)
        {
            emitter.emit = false;
        }
        // Detaching the children keeps them in the scene after this object is destroyed, so
        // particles already emitted can play out.
        myTransform.DetachChildren();
        yield return new WaitForSeconds(0.7f);
        Destroy(gameObject);
    }
}
