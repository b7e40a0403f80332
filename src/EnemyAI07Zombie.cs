using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The zombie's fake deaths.
/// </summary>
[Serializable]
public class EnemyAI07Zombie : MonoBehaviour
{
    public virtual IEnumerator ZombieFake()
    {
        yield break;
    }
}
