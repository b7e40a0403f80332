using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Tells every enemy of the perks and of the level's end. It sits above the enemy pools, whose
/// CentralControllers keep the enemies they spawn as their children, so a broadcast from here
/// reaches every enemy on screen.
/// </summary>
[Serializable]
public class EnemysWinBroadcast : MonoBehaviour
{
    /// <summary>
    /// The thrown cake draws the enemies (DynamitCake) until it is gone (DynamitCakeEnd).
    /// </summary>
    public virtual void EnemyCake()
    {
        BroadcastMessage("DynamitCake", SendMessageOptions.DontRequireReceiver);
        StartCoroutine(CakeEnd());
    }

    public virtual IEnumerator CakeEnd()
    {
        while (GameObject.FindWithTag("Cake")) yield return null;
        BroadcastMessage("DynamitCakeEnd", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// The cape hides the player for InvisibleTime.
    /// </summary>
    public virtual IEnumerator Invisible(float InvisibleTime)
    {
        BroadcastMessage("PlayerInvisible", InvisibleTime, SendMessageOptions.DontRequireReceiver);
        yield break;
    }

    /// <summary>
    /// The red button: a deadly hit for every enemy on screen (a raised shield still holds).
    /// </summary>
    public virtual IEnumerator AllEnemyDie()
    {
        BroadcastMessage("ApplyDamage", Mathf.Infinity, SendMessageOptions.DontRequireReceiver);
        yield break;
    }

    /// <summary>
    /// The level is over: the enemies stop where they are and cheer.
    /// </summary>
    public virtual void StopAllPuppets()
    {
        BroadcastMessage("WinJoy", SendMessageOptions.DontRequireReceiver);
    }
}
