/*
 * Uses the same shared-list and all-to-all connection scheme as the cover points, applied to enemy
 * points and without gizmo drawing.
 */
using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[System.Serializable]
public class AutoEnemyPoint : MonoBehaviour
{

	[System.NonSerialized]
	public static Array EnemyPoints = new Array();
	
	[System.NonSerialized]
	public static float kLineOfSightCapsuleRadius = 0.25f;
	public Array connected = new Array();
	
	public static AutoEnemyPoint FindClosestEnemy ( Vector3 pos  ){
		AutoEnemyPoint closest = null;
		// Acts as a search radius: only points closer than 100 units count, so a position whose
		// nearest point is 150 units away gets null.
		float closestDistance = 100f;
		foreach ( AutoEnemyPoint p in EnemyPoints )
		{
			float dist = Vector3.Distance(p.transform.position, pos);
			if ( dist < closestDistance )
			{
				closestDistance = dist;
				closest = p;
			}
		}
		return closest;
	}

	[ContextMenu ( "Update EnemyPoints" )]
	public virtual void  UpdateEnemyPoints (){
		RebuildEnemyPointList();
	}

	public virtual void  Awake (){
		RebuildEnemyPointList();
	}
	
	/// <summary>
	/// Runs from each point's Awake and from the context menu.
	/// </summary>
	public virtual void  RebuildEnemyPointList (){
		object[] resultObjects = (AutoEnemyPoint[]) FindObjectsOfType ( typeof(AutoEnemyPoint) );
		EnemyPoints = new Array(resultObjects);
		foreach ( AutoEnemyPoint p in EnemyPoints )
		{
			p.RecalculateConnectedEnemyPoints();
		}
	}
	
	public virtual void  RecalculateConnectedEnemyPoints (){
		// Connections include every other enemy point, with no distance or visibility test.
		connected = new Array();
		foreach ( AutoEnemyPoint p in EnemyPoints )
		{
			if ( p == this)continue;
			connected.Add(p);
		}
	}
	
}
