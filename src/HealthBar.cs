/*
 * Exposes a PackedSprite field, HealthSprite; Main is empty.
 */
using System;
[Serializable]
public class HealthBar : UnityEngine.MonoBehaviour
{
	public PackedSprite HealthSprite;
	public HealthBar()
	{
	}

	public virtual void Main()
	{
	}
}
