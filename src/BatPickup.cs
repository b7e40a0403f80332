/*
 * Attaches a clone of the baseball bat prefab to this pickup while it is active, at a fixed local
 * offset. ActivateChild later activates the first child.
 */
using System;
[Serializable]
public class BatPickup : UnityEngine.MonoBehaviour
{
	public BatPickup()
	{
	}

	public virtual void InstantiateSprite()
	{
		if (gameObject.active)
		{
			UnityEngine.GameObject weapon = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("WPrefabs/08 BaseBat", typeof(UnityEngine.GameObject)));
			weapon.transform.parent = this.transform;
			weapon.transform.localPosition = new UnityEngine.Vector3(101.5234f, -9.743729f, 29.9204f);
		}
	}

	public virtual void DestroyWhenNextLevel()
	{
	}

	public virtual void ActivateChild()
	{
		// GetChild(0) throws if nothing has been parented here yet.
		UnityEngine.Transform child = transform.GetChild(0);
		child.gameObject.active = true;
	}

	public virtual void Main()
	{
	}
}
