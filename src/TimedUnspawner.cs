using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Returns this object to its controller DestroyTime seconds after Start and after each later enable.
/// </summary>
[Serializable]
public class TimedUnspawner : MonoBehaviour
{
	public CentralController ccGameObject;
	public int DestroyTime;
	private bool started;
	public virtual void Start()
	{
		started = true;
		StartCoroutine(UnSpawn());
	}
	public virtual void OnEnable()
	{
		if (started)
		{
			StartCoroutine(UnSpawn());
		}
	}
	public virtual IEnumerator UnSpawn()
	{
		// DestroyTime is whole seconds. A value of zero still waits one frame.
		yield return new WaitForSeconds(DestroyTime);
		ccGameObject.UnspawnPrefab(this.gameObject);
	}
}
