/*
 * Adds a copy of a weapon prefab loaded from Resources under this object at a fixed local offset,
 * and can later switch the first child back on.
 */
using System;
using UnityEngine;

[Serializable]
public class HandgunSprite : MonoBehaviour
{
	public virtual void InstantiateSprite()
	{
		if ((this.gameObject.active == true))
		{
			GameObject weapon = (GameObject)UnityEngine.Object.Instantiate((GameObject)Resources.Load("WPrefabs/01 GunDE", typeof(GameObject)));
			weapon.transform.parent = this.transform;
			weapon.transform.localPosition = new Vector3(101.5234f, -9.743729f, 29.9204f);
		}
	}
	public virtual void DestroyWhenNextLevel()
	{
	}
	public virtual void ActivateChild()
	{
		if ((this.gameObject.active == true))
		{
			// Runs only while this object is active, and GetChild(0) needs at least one child to
			// exist.
			this.transform.GetChild(0).gameObject.active = true;
		}
	}
}
