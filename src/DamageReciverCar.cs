using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The kamikaze kart's damage.
/// </summary>
[Serializable]
public class DamageReciverCar : MonoBehaviour
{
    public virtual void ResetEnemy()
    {
    }

    public virtual void DetonateFromAiScript()
    {
    }
}
