using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A waypoint of the enemies' waypoint graph.
/// </summary>
[Serializable]
public class AutoWayPoint : MonoBehaviour
{
    public UnityScript.Lang.Array connected = new UnityScript.Lang.Array();

    public static AutoWayPoint FindClosest(Vector3 pos)
    {
        return null;
    }
}
