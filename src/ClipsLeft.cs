using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The clips left of a weapon.
/// </summary>
[Serializable]
public class ClipsLeft : MonoBehaviour
{
}
