using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// A waypoint of the enemies' waypoint graph, as AutoCoverPoint is for covers: every waypoint's
/// Awake rebuilds the list and links each point to every other one.
/// </summary>
[Serializable]
public class AutoWayPoint : MonoBehaviour
{
    [NonSerialized]
    public static Array WayPoints = new Array();
    public Array connected = new Array();

    public static AutoWayPoint FindClosest(Vector3 pos)
    {
        AutoWayPoint closest = null;
        float closestDistance = 1000000f;
        foreach (AutoWayPoint p in WayPoints)
        {
            float dist = Vector3.Distance(p.transform.position, pos);
            if (dist < closestDistance)
            {
                closestDistance = dist;
                closest = p;
            }
        }
        return closest;
    }

    public virtual void Awake()
    {
        WayPoints = new Array(FindObjectsOfType(typeof(AutoWayPoint)));
        foreach (AutoWayPoint p in WayPoints)
        {
            p.connected = new Array();
            foreach (AutoWayPoint other in WayPoints)
                if (other != p) p.connected.Add(other);
        }
    }
}
