using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The boss's damage. Weapon hits take its hit points unless its shield is up (the boss AI raises
/// it while it charges or hides); the last one stops the boss, counts the boss kill and asks the
/// manager whether the boss level is over, and the boss goes back to its pool.
/// </summary>
[Serializable]
public class DamageReciverBoss : MonoBehaviour
{
    public bool Shield;
    public float hitPoints = 1000f;
    public float MaxHitpoints = 1000f;
    public CentralController Pool;
    private GameManager manager;

    public virtual void Awake()
    {
        manager = (GameManager)FindObjectOfType(typeof(GameManager));
    }

    public virtual void OnEnable()
    {
        hitPoints = MaxHitpoints;
        Shield = false;
    }

    public virtual void ApplyDamage(float damage)
    {
        // The shield takes the hit, and a boss already down takes no more.
        if (Shield || hitPoints <= 0) return;
        hitPoints -= damage;
        // The boss level's bar (BossHealthBar) shows the hit points of the boss last hit.
        BossHealthBar bar = (BossHealthBar)FindObjectOfType(typeof(BossHealthBar));
        if (bar)
        {
            Vector3 scale = bar.HealthBarObject.transform.localScale;
            scale.y = Mathf.Max(0, hitPoints) / MaxHitpoints;
            bar.HealthBarObject.transform.localScale = scale;
        }
        if (hitPoints > 0) return;
        BroadcastMessage("EnemyAiDie", SendMessageOptions.DontRequireReceiver);
        manager.BossKills++;
        manager.EnemysOnScreen--;
        manager.ScoreBoss();
        manager.StartCoroutine(manager.BossCompleted());
        Pool.UnspawnPrefab(gameObject);
    }

    public virtual void ApplyHeadDamage(float damage)
    {
        ApplyDamage(damage);
    }
}
