using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Starts an enemy taken from its pool.
/// </summary>
[Serializable]
public class EnemyBase : MonoBehaviour
{
    public virtual void ActivateEnemy()
    {
    }
}
