using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The main menu's more-games button.
/// </summary>
[Serializable]
public class MainPlayHavenButton : MonoBehaviour
{
}
