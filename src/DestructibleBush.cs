using System;
/// <summary>
/// Splits a bush into left, middle and right sections, each with its own hit points. It picks the
/// sprite and shadow animation for whichever sections are gone. Each Destroy method acts only on
/// the hit that takes its section to zero. It then sets its flag and checks the other sections'
/// flags in a fixed order, so the final animation depends on the order in which the sections fall.
/// Breaking the left or right section also narrows the box collider.
/// </summary>
[Serializable]
public class DestructibleBush : UnityEngine.MonoBehaviour
{
	public PackedSprite DestructBushSprite;
	public PackedSprite DestructShadow;
	public System.Boolean left;
	public System.Boolean middle;
	public System.Boolean right;
	public System.Boolean rightmiddle;
	public System.Boolean leftmiddle;
	public System.Boolean leftright;
	/// <summary>
	/// Once this is true, every later branch in the three Destroy methods is skipped.
	/// </summary>
	public System.Boolean destroyed;
	public System.Single LefthitPoints = 100f;
	public System.Single MiddlehitPoints = 100f;
	public System.Single RighthitPoints = 100f;
	public DestructibleBush()
	{
	}

	public virtual void Start()
	{
		DestructBushSprite.PlayAnim(0);
		DestructShadow.PlayAnim(0);
		// Overrides the field initialisers and any Inspector values, so each section starts at
		// 150.
		LefthitPoints = 150f;
		MiddlehitPoints = 150f;
		RighthitPoints = 150f;
	}

	public virtual void DestroyLeft(System.Single damage)
	{
		// A section at or below zero ignores further hits. A negative damage value would raise the
		// points.
		if (!(LefthitPoints > 0)) return;
		LefthitPoints = LefthitPoints - damage;
		// Only the hit that crosses zero continues. For example, 150 minus 60, 60 and then 30
		// reaches 0 on the third call.
		if (LefthitPoints > 0) return;
		// Expects a BoxCollider on this object, because the as-cast yields null for any other
		// collider type.
		UnityEngine.BoxCollider box = gameObject.collider as UnityEngine.BoxCollider;
		UnityEngine.Vector3 size = box.size;
		UnityEngine.Vector3 center = box.center;
		if (!left && !destroyed)
		{
			DestructBushSprite.PlayAnim(1);
			DestructShadow.PlayAnim(1);
			left = true;
			// Halves the width and moves the centre 1 unit to the right. The z of both size and
			// centre becomes 0.
			box.size = new UnityEngine.Vector3(size.x / 2, size.y, 0);
			box.center = new UnityEngine.Vector3(center.x + 1, center.y, 0);
		}
		// These checks run in order after the flag is set, so a later match replaces an earlier
		// animation. For example, with right already gone this call plays 7 and sets leftright,
		// and a later DestroyMid then plays 6.
		if (middle && !destroyed)
		{
			DestructBushSprite.PlayAnim(5);
			DestructShadow.PlayAnim(5);
			leftmiddle = true;
			left = true;
			middle = true;
		}
		if (rightmiddle && !destroyed)
		{
			DestructBushSprite.PlayAnim(6);
			DestructShadow.PlayAnim(6);
			destroyed = true;
		}
		if (right && !destroyed)
		{
			DestructBushSprite.PlayAnim(7);
			DestructShadow.PlayAnim(7);
			leftright = true;
			left = true;
		}
	}

	public virtual void DestroyMid(System.Single damage)
	{
		if (!(MiddlehitPoints > 0)) return;
		MiddlehitPoints = MiddlehitPoints - damage;
		if (MiddlehitPoints > 0) return;
		UnityEngine.BoxCollider box = gameObject.collider as UnityEngine.BoxCollider;
		UnityEngine.Vector3 size = box.size;
		UnityEngine.Vector3 center = box.center;
		if (!middle && !destroyed)
		{
			DestructBushSprite.PlayAnim(2);
			DestructShadow.PlayAnim(2);
			middle = true;
			// Keeps x and y and only zeroes z for both size and centre.
			box.size = new UnityEngine.Vector3(size.x, size.y, 0);
			box.center = new UnityEngine.Vector3(center.x, center.y, 0);
		}
		if (leftright && !destroyed)
		{
			DestructBushSprite.PlayAnim(6);
			DestructShadow.PlayAnim(6);
			destroyed = true;
		}
		if (left && !destroyed)
		{
			DestructBushSprite.PlayAnim(5);
			DestructShadow.PlayAnim(5);
			leftmiddle = true;
			left = true;
			middle = true;
		}
		if (right && !destroyed)
		{
			DestructBushSprite.PlayAnim(4);
			DestructShadow.PlayAnim(4);
			right = true;
			rightmiddle = true;
			middle = true;
		}
	}

	public virtual void DestroyRight(System.Single damage)
	{
		if (!(RighthitPoints > 0)) return;
		RighthitPoints = RighthitPoints - damage;
		if (RighthitPoints > 0) return;
		UnityEngine.BoxCollider box = gameObject.collider as UnityEngine.BoxCollider;
		UnityEngine.Vector3 size = box.size;
		UnityEngine.Vector3 center = box.center;
		if (!right && !destroyed)
		{
			DestructBushSprite.PlayAnim(3);
			DestructShadow.PlayAnim(3);
			right = true;
			box.size = new UnityEngine.Vector3(size.x / 2, size.y, 0);
			// Mirrors DestroyLeft: the width is halved and the centre moves 1 unit to the left.
			box.center = new UnityEngine.Vector3(center.x - 1, center.y, 0);
		}
		if (middle && !destroyed)
		{
			DestructBushSprite.PlayAnim(4);
			DestructShadow.PlayAnim(4);
			rightmiddle = true;
			middle = true;
		}
		if (leftmiddle && !destroyed)
		{
			DestructBushSprite.PlayAnim(6);
			DestructShadow.PlayAnim(6);
			destroyed = true;
		}
		if (left && !destroyed)
		{
			DestructBushSprite.PlayAnim(7);
			DestructShadow.PlayAnim(7);
			leftright = true;
			right = true;
		}
	}

	public virtual void Main()
	{
	}
}
