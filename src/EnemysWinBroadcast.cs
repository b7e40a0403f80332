using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Tells every enemy of the perks and of the level's end.
/// </summary>
[Serializable]
public class EnemysWinBroadcast : MonoBehaviour
{
    public virtual void EnemyCake()
    {
    }

    public virtual IEnumerator Invisible(float InvisibleTime)
    {
        yield break;
    }

    public virtual IEnumerator AllEnemyDie()
    {
        yield break;
    }

    public virtual void StopAllPuppets()
    {
    }
}
