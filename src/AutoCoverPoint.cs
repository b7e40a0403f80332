/*
 * Keeps a static list of every cover point in the scene and gives each point a list of all the
 * others. Every point's Awake rebuilds the shared list and every point's connections. In the
 * editor, each connection is drawn green when unobstructed and red when a linecast hits something.
 */
using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;
[System.Serializable]
public class AutoCoverPoint : MonoBehaviour
{

	[System.NonSerialized]
	public static Array CoverPoints = new Array();
	
	[System.NonSerialized]
	public static float kLineOfSightCapsuleRadius = 0.25f;
	public Array connected = new Array();
	
	/// <summary>
	/// Linear scan by straight-line distance; on ties the first point found is kept, since only a
	/// strictly smaller distance replaces it.
	/// </summary>
	public static AutoCoverPoint FindClosestCover ( Vector3 pos  ){
		AutoCoverPoint closest = null;
		float closestDistance = 1000000f;
		foreach ( AutoCoverPoint p in CoverPoints )
		{
			float dist = Vector3.Distance(p.transform.position, pos);
			if ( dist < closestDistance )
			{
				closestDistance = dist;
				closest = p;
			}
			if ( closest == null ) return closest;
		}
		return closest;
	}

	[ContextMenu ( "Update CoverPoints" )]
	public virtual void  UpdateCoverPoints (){
		RebuildCoverPointList();
	}

	public virtual void  Awake (){
		RebuildCoverPointList();
	}

	public virtual void  OnDrawGizmos (){
		Gizmos.DrawIcon(transform.position,"fpsNAV.psd");
	}

	public virtual void  OnDrawGizmosSelected (){
		if ( CoverPoints.length == 0 ) RebuildCoverPointList();
		foreach ( AutoCoverPoint p in connected )
		{
			// Linecast returns true when any collider lies between the two points.
			if ( Physics.Linecast(transform.position, p.transform.position) )
			{
				Gizmos.color = Color.red;
				Gizmos.DrawLine(transform.position, p.transform.position);
				continue;
			}
			Gizmos.color = Color.green;
			Gizmos.DrawLine(transform.position, p.transform.position);
		}
	}
	
	public virtual void  RebuildCoverPointList (){
		object[] resultObjects = (AutoCoverPoint[]) FindObjectsOfType ( typeof(AutoCoverPoint) );
		CoverPoints = new Array(resultObjects);
		foreach ( AutoCoverPoint p in CoverPoints )
		{
			p.RecalculateConnectedCoverPoints();
		}
	}
	
	public virtual void  RecalculateConnectedCoverPoints (){
		connected = new Array();
		foreach ( AutoCoverPoint p in CoverPoints )
		{
			if ( p == this)continue;
			connected.Add(p);
		}
	}
}
