using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The kamikaze kart's damage. Shot down, it blows up, counts as a kill and goes back to its pool.
/// Blown up by its own AI next to the player (Enemy12CarSimplePath.fight, which takes it off the
/// screen and unspawns it itself), it only blows up.
/// </summary>
[Serializable]
public class DamageReciverCar : MonoBehaviour
{
    public float hitPoints = 100f;
    public float MaxHitpoints = 100f;
    /// <summary>The kart's model, hidden once it has blown up.</summary>
    public GameObject Kart;
    public CentralController ccExplode;
    public CentralController Pool;
    public bool Dead;
    private GameManager manager;

    public virtual void Awake()
    {
        manager = (GameManager)FindObjectOfType(typeof(GameManager));
    }

    public virtual void OnEnable()
    {
        ResetEnemy();
    }

    public virtual void ResetEnemy()
    {
        hitPoints = MaxHitpoints;
        Dead = false;
        Kart.SetActiveRecursively(true);
        BroadcastMessage("EnemyAiReset", SendMessageOptions.DontRequireReceiver);
    }

    public virtual void ApplyDamage(float damage)
    {
        // A kart already blown up takes no more hits.
        if (Dead) return;
        hitPoints -= damage;
        if (hitPoints <= 0) StartCoroutine(Detonate());
    }

    public virtual IEnumerator Detonate()
    {
        // The AI stops at once, so a kart shot down close by does not blow up on the player too.
        BroadcastMessage("StopMove", SendMessageOptions.DontRequireReceiver);
        DetonateFromAiScript();
        ccExplode.StartCoroutine(ccExplode.SpawnPrefab(transform.position, Quaternion.identity));
        manager.kills++;
        manager.EnemysOnScreen--;
        manager.TrashShoterLive = false;
        manager.ScoreBody();
        manager.StartCoroutine(manager.LevelCompleted());
        yield return new WaitForSeconds(1);
        Pool.UnspawnPrefab(gameObject);
    }

    public virtual void DetonateFromAiScript()
    {
        Dead = true;
        BroadcastMessage("EnemyAiDie", SendMessageOptions.DontRequireReceiver);
        Kart.SetActiveRecursively(false);
    }
}
