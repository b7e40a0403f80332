using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Returns this object to its controller DestroyTime seconds after Start.
/// </summary>
[Serializable]
public class TimedUnspawner : MonoBehaviour
{
	public CentralController ccGameObject;
	public int DestroyTime;
	public virtual void Start()
	{
		StartCoroutine(UnSpawn());
	}
	public virtual IEnumerator UnSpawn()
	{
		// DestroyTime is whole seconds. A value of zero still waits one frame.
		yield return new WaitForSeconds((float)DestroyTime);
		ccGameObject.UnspawnPrefab(this.gameObject);
	}
}
