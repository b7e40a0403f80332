using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Starts an enemy taken from its pool: EnemyArray calls ActivateEnemy for each one it switches
/// on, and the enemy counts as spawned and on screen until its death takes it off.
/// </summary>
[Serializable]
public class EnemyBase : MonoBehaviour
{
    public virtual void ActivateEnemy()
    {
        GameManager manager = (GameManager)FindObjectOfType(typeof(GameManager));
        manager.EnemysOnScreen++;
        manager.EnemysSpawned++;
    }
}
