using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The left-hand move stick. (Its file is not named Joystick.cs, which JoyStick.cs would clash
/// with on a file system that ignores case.)
/// </summary>
[Serializable]
public class Joystick : MonoBehaviour
{
}
