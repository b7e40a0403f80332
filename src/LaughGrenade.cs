/*
 * A thrown projectile that reads the grenade upgrade stage from the GameManager on wake to pick
 * its damage and radius. On its first collision it spawns the explosion object and sends laugh,
 * melee-hit and damage messages to every collider on layer 11 within the radius. It destroys
 * itself right after that collision, or after timeOut seconds through the Invoke timer if it never
 * touches anything.
 */
using UnityEngine;
[System.Serializable]
public class LaughGrenade : MonoBehaviour
{
    public GameObject explosion;
    public float timeOut = 3.0f;
    public float explosionRadius = 25.0f;
    public float explosionDamage = 100.0f;
    public float explosionTimeout = 2.0f;
    GameManager manager;
    public int WeaponUpgradeStage;
    public virtual void Awake()
    {
        StartGrenadeLaugh();
    }
    public virtual void StartGrenadeLaugh()
    {
        manager = (GameManager) FindObjectOfType(typeof(GameManager));
        WeaponUpgradeStage = manager.WeaponIndexGrenade;
        // Stages 0 to 3 each replace both values; any other stage keeps the inspector values,
        // which default to 100 damage and radius 25.
        if (WeaponUpgradeStage == 0)
        {
            explosionDamage = 15;
            explosionRadius = 10;
        }
        if (WeaponUpgradeStage == 1)
        {
            explosionDamage = 20;
            explosionRadius = 12;
        }
        if (WeaponUpgradeStage == 2)
        {
            explosionDamage = 30;
            explosionRadius = 20;
        }
        if (WeaponUpgradeStage == 3)
        {
            explosionDamage = 50;
            explosionRadius = 35;
        }
        Invoke("Kill", timeOut);
    }
    public virtual void OnCollisionEnter(Collision collision)
    {
        ContactPoint contact = collision.contacts[0];
        var rot = Quaternion.FromToRotation( Vector3.up, contact.normal );
        Instantiate(explosion, contact.point + new Vector3(0,5,0), rot);
        int layerMask = 1 << 11;
        Vector3 explosionPosition = contact.point;
        Collider[] colliders = Physics.OverlapSphere(explosionPosition, explosionRadius, layerMask);
        {
            var enemyList = colliders;
            int enemyIndex = 0;
            for (; enemyIndex < enemyList.Length; ++enemyIndex)
            {
                var collider = enemyList[enemyIndex];
                {
                    collider.collider.SendMessageUpwards("HitFromMelee", SendMessageOptions.DontRequireReceiver);
                    collider.collider.SendMessageUpwards("Laugh", explosionDamage, SendMessageOptions.DontRequireReceiver);
                    collider.collider.SendMessageUpwards("ApplyDamage", explosionDamage, SendMessageOptions.DontRequireReceiver);
                    // ShotsHit grows once per collider found, so an enemy with several colliders
                    // on layer 11 counts more than once.
                    manager.ShotsHit = manager.ShotsHit + 1;
                }
            }
        }
        Kill();
    }
    public virtual void Kill()
    {
        Destroy(gameObject);
    }
}
