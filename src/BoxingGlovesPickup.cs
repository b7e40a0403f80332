using System;
/// <summary>
/// Spawns right and left boxing-glove prefabs as children of this pickup while it is active, each
/// at its own fixed local offset. ActivateChild then turns both on by index.
/// </summary>
[Serializable]
public class BoxingGlovesPickup : UnityEngine.MonoBehaviour
{
	public BoxingGlovesPickup()
	{
	}

	public virtual void InstantiateSprite()
	{
		if (gameObject.active)
		{
			UnityEngine.GameObject weapon = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("WPrefabs/23 BoxingGloves", typeof(UnityEngine.GameObject)));
			UnityEngine.GameObject leftWeapon = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("WPrefabs/23 BoxingGloves Left", typeof(UnityEngine.GameObject)));
			weapon.transform.parent = this.transform;
			weapon.transform.localPosition = new UnityEngine.Vector3(101.5234f, -9.743729f, 29.9204f);
			// Unity appends a newly parented transform as the last child. The left glove is
			// parented second, so it is child 1 if the pickup had no children before.
			leftWeapon.transform.parent = this.transform;
			leftWeapon.transform.localPosition = new UnityEngine.Vector3(-102.66f, -9.93f, 29.9204f);
		}
	}

	public virtual void DestroyWhenNextLevel()
	{
	}

	public virtual void ActivateChild()
	{
		UnityEngine.Transform child = transform.GetChild(0);
		child.gameObject.active = true;
		// Needs at least two children, because GetChild throws for a missing index.
		UnityEngine.Transform leftChild = transform.GetChild(1);
		leftChild.gameObject.active = true;
	}

	public virtual void Main()
	{
	}
}
