using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The boss's shield.
/// </summary>
[Serializable]
public class DamageReciverBoss : MonoBehaviour
{
    public bool Shield;
}
