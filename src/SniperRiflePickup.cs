using System;
/// <summary>
/// Loads the SniperRifle prefab and parents a clone here at a fixed local offset, only while this
/// object is active. ActivateChild later enables the first child.
/// </summary>
[Serializable]
public class SniperRiflePickup : UnityEngine.MonoBehaviour
{
	public SniperRiflePickup()
	{
	}

	public virtual void InstantiateSprite()
	{
		if (gameObject.active)
		{
			UnityEngine.GameObject weapon = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("WPrefabs/22 SniperRifle", typeof(UnityEngine.GameObject)));
			weapon.transform.parent = this.transform;
			weapon.transform.localPosition = new UnityEngine.Vector3(101.5234f, -9.743729f, 29.9204f);
		}
	}

	public virtual void DestroyWhenNextLevel()
	{
	}

	public virtual void ActivateChild()
	{
		// GetChild throws when no child exists.
		UnityEngine.Transform child = transform.GetChild(0);
		child.gameObject.active = true;
	}

	public virtual void Main()
	{
	}
}
