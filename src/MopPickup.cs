using System;
/// <summary>
/// Attaches a clone of the MOP prefab to this pickup while it is active, at a fixed local offset.
/// ActivateChild turns on the first child under the same active check.
/// </summary>
[Serializable]
public class MopPickup : UnityEngine.MonoBehaviour
{
	public MopPickup()
	{
	}

	public virtual void InstantiateSprite()
	{
		if (gameObject.active)
		{
			UnityEngine.GameObject weapon = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("WPrefabs/07 MOP", typeof(UnityEngine.GameObject)));
			weapon.transform.parent = this.transform;
			weapon.transform.localPosition = new UnityEngine.Vector3(101.5234f, -9.743729f, 29.9204f);
		}
	}

	public virtual void DestroyWhenNextLevel()
	{
	}

	public virtual void ActivateChild()
	{
		// Activation is skipped while this object is inactive, matching the guard in
		// InstantiateSprite.
		if (gameObject.active)
		{
			UnityEngine.Transform child = transform.GetChild(0);
			child.gameObject.active = true;
		}
	}

	public virtual void Main()
	{
	}
}
