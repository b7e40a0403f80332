/*
 * Drives a projectile that is either a damage-scaled shot fired through EnemyShoot or, with
 * ClownFireBall set, a fixed flaming fireball that hurts the player. OnEnable resets the
 * per-flight flags and, for a normal shot, derives size, radius and damage from EnemyShoot's
 * damage; VelocitySpeed then launches it a moment later. The first collision, guarded by Impacted,
 * plays the explosion sound, may spawn an explosion through ccExplode, and sends damage or destroy
 * messages to colliders in range on the relevant layers. Afterwards the renderer is hidden and,
 * 2.2 seconds later, the object is handed back to ccThrown through UnspawnPrefab rather than
 * destroyed.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class ThrowableExplosive : MonoBehaviour
{
    public GameObject explosion;
    public float timeOut = 3.0f;
    public float explosionRadius = 25.0f;
    public float explosionDamage = 100.0f;
    public float explosionTimeout = 2.0f;
    public int DeathAnimation;
    public int HeadDeathAnimation;
    GameManager manager;
    Transform myTransform;
    Renderer myRenderer;
    AudioSource myAudio;
    public int SFX;
    public bool OneSpawned;
    public CentralController ccExplode;
    public CentralController ccThrown;
    public CentralController ccHitDestructable;
    Rigidbody rb;
    public float initialSpeed = 0f;
    public float Hight;
    public Lasergun EnemyShoot;
    public AudioClip ThrowLoopSound;
    public AudioClip ExplosionSound;
    public float damage;
    public Transform PlayerCollider;
    public SphereCollider SCollider;
    public bool ClownFireBall = false;
    public float MaxDamage;
    public float ScaleValue;
    public bool PlayerHit;
    /// <summary>
    /// Impacted is set by the first collision so later collisions in the same flight do nothing;
    /// OnEnable clears it.
    /// </summary>
    bool Impacted;
    public virtual void Awake()
    {
        myTransform = transform;
        rb = rigidbody;
        myTransform = transform;
        myRenderer = renderer;
        myAudio = audio;
    }
    public virtual void Start()
    {
        manager = (GameManager) FindObjectOfType(typeof(GameManager));
    }
    /// <summary>
    /// Restarts the looping throw sound each time the object comes on screen and clears OneSpawned;
    /// OnBecameInvisible stops the loop.
    /// </summary>
    public virtual void OnBecameVisible()
    {
        OneSpawned = false;
        enabled = true;
        PlaySound();
    }
    public virtual void PlaySound()
    {
        myAudio.clip = ThrowLoopSound;
        myAudio.volume = 1;
        myAudio.Play();
        myAudio.loop = true;
    }
    public virtual void OnBecameInvisible()
    {
        myAudio.Stop();
        myAudio.loop = false;
    }
    public virtual void OnEnable()
    {
        // A fireball's renderer stays hidden after its impact (as Grenade's does), so
        // OnBecameVisible does not come again for it: its explosion is re-armed here.
        OneSpawned = false;
        PlayerHit = false;
        Impacted = false;
        if (!ClownFireBall)
        {
            damage = EnemyShoot.damage;
            MaxDamage = EnemyShoot.MaxDamage;
            myRenderer.enabled = true;
            // Each of these reduces to damage times a constant, since the MaxDamage factors
            // cancel. With damage 500 and MaxDamage 1000 the radius is 7.5, explosionDamage 500,
            // initialSpeed 5 and the x and y scale 0.75. A MaxDamage of zero makes these values
            // NaN.
            explosionRadius = (damage / MaxDamage) * MaxDamage * 0.015f;
            explosionDamage = damage / MaxDamage * MaxDamage;
            initialSpeed = (damage / MaxDamage) * MaxDamage * 0.01f;
            ScaleValue = (damage / MaxDamage) * 1.5f;
            myTransform.localScale = new Vector3(ScaleValue, ScaleValue, 0);
        }
        StartCoroutine(VelocitySpeed());
    }
    public virtual IEnumerator VelocitySpeed()
    {
        // The short wait lets the launch run on a later frame, after OnEnable has set damage and
        // MaxDamage.
        yield return new WaitForSeconds(0.001f);
        if (!ClownFireBall)
        {
            Physics.IgnoreCollision(myTransform.root.collider, PlayerCollider.collider);
            rb.velocity = transform.TransformDirection(new Vector3(1.0f, 0.0f, -45.0f));
            // Shots below MaxDamage / 2.5 get the small collider. With MaxDamage 1000 the cut is
            // 400, so damage 399 gives radius 0.8 and damage 400 gives 1.2. The same threshold
            // picks the death animations on impact.
            if (damage < MaxDamage / 2.5f)
            {
                SCollider.radius = 0.8f;
            } else
            {
                if (damage >= MaxDamage / 2.5f)
                {
                    SCollider.radius = 1.2f;
                }
            }
        } else
        {
            if (ClownFireBall)
            {
                // The clown fireball ignores the EnemyShoot values and uses a fixed radius of 5
                // and a speed of 20 along its local forward axis. StartFlame goes to this object
                // and its children.
                BroadcastMessage("StartFlame", SendMessageOptions.DontRequireReceiver);
                SCollider.radius = 1.0f;
                explosionRadius = 5;
                rb.velocity = transform.TransformDirection(new Vector3(0.0f, 0.0f, 20.0f));
            }
        }
    }
    public virtual IEnumerator OnCollisionEnter(Collision collision)
    {
        ContactPoint contact = default(ContactPoint);
        Vector3 HitPosition;
        Quaternion rotation;
        Vector3 explosionPosition;
        if (Impacted) yield break;
        Impacted = true;
        if (!ClownFireBall)
        {
            myAudio.Stop();
            myAudio.loop = false;
            myAudio.clip = ExplosionSound;
            myAudio.volume = 1;
            myAudio.Play();
            contact = collision.contacts[0];
            HitPosition = contact.point + new Vector3(0, 5, 0);
            rotation = Quaternion.FromToRotation(Vector3.forward, contact.normal);
            // Below the threshold only the 4/4 animations are set and no explosion is spawned
            // through ccExplode. At or above it the animations are 3 and 11, and the explosion
            // appears 4 units up with a 2-unit z offset instead of 5 straight up.
            if (damage < MaxDamage / 2.5f)
            {
                DeathAnimation = 4;
                HeadDeathAnimation = 4;
            } else
            {
                if (damage >= MaxDamage / 2.5f)
                {
                    DeathAnimation = 3;
                    HeadDeathAnimation = 11;
                    HitPosition = contact.point + new Vector3(0, 4, 2);
                    // OneSpawned stops a second collision from spawning another explosion; it is
                    // reset when the object is enabled or becomes visible again.
                    if (!OneSpawned)
                    {
                        ccExplode.StartCoroutine(ccExplode.SpawnPrefab(HitPosition, rotation));
                        OneSpawned = true;
                    }
                }
            }
            // Layer 11 holds the targets that take damage, while layers 13 and 14 are combined
            // into one mask for destructible objects.
            int EnemylayerMask = 1 << 11;
            int DestructiblelayerMask = 1 << 13;
            int DestructiblelayerMaskBrown = 1 << 14;
            int CombinedMask = DestructiblelayerMask | DestructiblelayerMaskBrown;
            explosionPosition = contact.point;
            Collider[] colliders = Physics.OverlapSphere(explosionPosition, explosionRadius, EnemylayerMask);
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
                        manager = (GameManager) FindObjectOfType(typeof(GameManager));
                    }
                }
            }
            Quaternion rotation01 = Quaternion.FromToRotation(Vector3.forward, explosionPosition);
            Collider[] collidersDestructible = Physics.OverlapSphere(explosionPosition, explosionRadius, CombinedMask);
            Vector3 explosionPosition02 = contact.point + new Vector3(0, 1, 0);
            {
                var destructibleList = collidersDestructible;
                int destructibleIndex = 0;
                for (; destructibleIndex < destructibleList.Length; ++destructibleIndex)
                {
                    var collider = destructibleList[destructibleIndex];
                    {
                        collider.collider.SendMessageUpwards("DestroyLeft", explosionDamage, SendMessageOptions.DontRequireReceiver);
                        collider.collider.SendMessageUpwards("DestroyMid", explosionDamage, SendMessageOptions.DontRequireReceiver);
                        // A hit effect is spawned through ccHitDestructable for each destructible
                        // collider found, one unit above the contact point.
                        ccHitDestructable.StartCoroutine(ccHitDestructable.SpawnPrefab(explosionPosition02, rotation01));
                        collider.collider.SendMessageUpwards("DestroyRight", explosionDamage, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }
        if (ClownFireBall)
        {
            // With no contacts, contact stays default, so its point and normal are zero vectors.
            if (collision.contacts.Length > 0) contact = collision.contacts[0];
            myAudio.Stop();
            myAudio.loop = false;
            myAudio.clip = ExplosionSound;
            myAudio.volume = 1;
            myAudio.Play();
            HitPosition = myTransform.position + new Vector3(0, 5, 0);
            rotation = Quaternion.FromToRotation(Vector3.forward, contact.normal);
            if (!OneSpawned)
            {
                ccExplode.StartCoroutine(ccExplode.SpawnPrefab(HitPosition, rotation));
                OneSpawned = true;
            }
            // Only layer 15 is searched for the fireball, so it damages the player and nothing on
            // the enemy or destructible layers.
            int PlayerlayerMask = 1 << 15;
            explosionPosition = contact.point;
            Collider[] PlayerCollide = Physics.OverlapSphere(explosionPosition, explosionRadius, PlayerlayerMask);
            {
                var playerList = PlayerCollide;
                int playerIndex = 0;
                for (; playerIndex < playerList.Length; ++playerIndex)
                {
                    var collider = playerList[playerIndex];
                    {
                        // PlayerHit makes the fireball hurt the player at most once; it is reset
                        // when the object is enabled again.
                        if (!PlayerHit)
                        {
                            collider.collider.SendMessageUpwards("ApplyDamageToPlayer", 10, SendMessageOptions.DontRequireReceiver);
                            PlayerHit = true;
                        }
                        BroadcastMessage("EndFlame", SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }
        // The renderer is hidden at once, but the object stays active for the 0.2 s wait plus the
        // 2 s in KillMyClone before ccThrown takes it back.
        myRenderer.enabled = false;
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(KillMyClone());
    }
    public virtual IEnumerator KillMyClone()
    {
        yield return new WaitForSeconds(2);
        BroadcastMessage("EndFlame", SendMessageOptions.DontRequireReceiver);
        ccThrown.UnspawnPrefab(gameObject);
    }
}
