using System;
/// <summary>
/// Spawns the RedButton prefab as a child of this pickup while it is active, at a fixed local
/// offset. ActivateChild later turns on the first child.
/// </summary>
[Serializable]
public class RedButtonPickup : UnityEngine.MonoBehaviour
{
	public RedButtonPickup()
	{
	}

	public virtual void InstantiateSprite()
	{
		if (gameObject.active)
		{
			UnityEngine.GameObject weapon = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("WPrefabs/28 RedButton", typeof(UnityEngine.GameObject)));
			weapon.transform.parent = this.transform;
			weapon.transform.localPosition = new UnityEngine.Vector3(101.5234f, -9.743729f, 29.9204f);
		}
	}

	public virtual void DestroyWhenNextLevel()
	{
	}

	public virtual void ActivateChild()
	{
		// Throws if nothing has been parented here yet.
		UnityEngine.Transform child = transform.GetChild(0);
		child.gameObject.active = true;
	}

	public virtual void Main()
	{
	}
}
