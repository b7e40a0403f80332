using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The player's hit points.
/// </summary>
[Serializable]
public class Player : MonoBehaviour
{
    public float PhitPoints;
    public float maximumHitPoints;

    public virtual void HealthPickUp(int Health)
    {
    }

    public virtual IEnumerator EnergyDrink()
    {
        yield break;
    }

    public virtual IEnumerator MovePlayerMagic(Vector3 Position)
    {
        yield break;
    }
}
