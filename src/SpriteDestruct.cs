/*
 * Breaks a sprite and its shadow in three parts, left, middle and right, each with its own hit
 * points. When a part's points reach zero, its Destroy method plays the animation for the new set
 * of broken parts and trims the BoxCollider. All three Destroy methods share the bool flags, so
 * each result depends on which parts broke earlier, and destroyed stops any further change.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SpriteDestruct : MonoBehaviour
{
	public PackedSprite DestructBushSprite;

	public PackedSprite DestructShadow;

	public bool left;

	public bool middle;

	public bool right;

	public bool rightmiddle;

	public bool leftmiddle;

	public bool leftright;

	public bool destroyed;

	public float LefthitPoints = 100f;

	public float MiddlehitPoints = 100f;

	public float RighthitPoints = 100f;

	public bool Parking;

	/// <summary>
	/// Animation 0 on both sprites is the intact state; hit points go back to 100 whatever the
	/// inspector held.
	/// </summary>
	public virtual void Start()
	{
		DestructBushSprite.PlayAnim(0);
		DestructShadow.PlayAnim(0);
		LefthitPoints = 100f;
		MiddlehitPoints = 100f;
		RighthitPoints = 100f;
	}

	/// <summary>
	/// At or below zero the method returns at once, so the steps below run only on the call that
	/// crosses zero. The checks then run in order and read flags set by earlier ones: left after
	/// middle ends on animation 5, after right and middle ends destroyed on 6, and after right
	/// alone ends on 7.
	/// </summary>
	public virtual void DestroyLeft(float damage)
	{
		if (!(LefthitPoints > 0))
		{
			return;
		}
		LefthitPoints -= damage;
		if (!(LefthitPoints > 0))
		{
			// Needs a BoxCollider on this object; size and center are read once, so later branches
			// build on these values, not on the ones just written.
			BoxCollider boxCollider = ((Component)this.gameObject.collider as BoxCollider);
			Vector3 size = boxCollider.size;
			Vector3 center = boxCollider.center;
			if (!left && !destroyed)
			{
				DestructBushSprite.PlayAnim(1);
				DestructShadow.PlayAnim(1);
				left = true;
				// Example: width 6 becomes 4 and the center moves 1 right, toward the parts still
				// standing; z is forced to 0.
				boxCollider.size = new Vector3(size.x / 1.5f, size.y, 0f);
				boxCollider.center = new Vector3(center.x + 1f, center.y, 0f);
			}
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
				// Built from the captured center, so x ends just 1 right of the original while the
				// box drops 0.8.
				boxCollider.center = new Vector3(center.x + 1f, center.y - 0.8f, 0f);
			}
			if (right && !destroyed)
			{
				DestructBushSprite.PlayAnim(7);
				DestructShadow.PlayAnim(7);
				leftright = true;
				left = true;
			}
		}
	}

	public virtual void DestroyMid(float damage)
	{
		if (!(MiddlehitPoints > 0))
		{
			return;
		}
		MiddlehitPoints -= damage;
		if (!(MiddlehitPoints > 0))
		{
			BoxCollider boxCollider = ((Component)this.gameObject.collider as BoxCollider);
			Vector3 size = boxCollider.size;
			Vector3 center = boxCollider.center;
			if (!middle && !destroyed)
			{
				DestructBushSprite.PlayAnim(2);
				DestructShadow.PlayAnim(2);
				middle = true;
				// Non-parking objects halve the height and drop 0.5; parking ones get a fixed
				// height of 2.04 centred at y 1.15.
				if (!Parking)
				{
					boxCollider.size = new Vector3(size.x, size.y / 2, 0f);
					boxCollider.center = new Vector3(center.x, center.y - 0.5f, 0f);
				}
				if (Parking)
				{
					boxCollider.size = new Vector3(size.x, 2.04f, 0f);
					boxCollider.center = new Vector3(center.x, 1.15f, 0f);
				}
			}
			if (leftright && !destroyed)
			{
				DestructBushSprite.PlayAnim(6);
				DestructShadow.PlayAnim(6);
				destroyed = true;
				boxCollider.center = new Vector3(center.x, center.y - 0.8f, 0f);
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
	}

	public virtual void DestroyRight(float damage)
	{
		if (!(RighthitPoints > 0))
		{
			return;
		}
		RighthitPoints -= damage;
		if (!(RighthitPoints > 0))
		{
			BoxCollider boxCollider = ((Component)this.gameObject.collider as BoxCollider);
			Vector3 size = boxCollider.size;
			Vector3 center = boxCollider.center;
			if (!right && !destroyed)
			{
				DestructBushSprite.PlayAnim(3);
				DestructShadow.PlayAnim(3);
				right = true;
				boxCollider.size = new Vector3(size.x / 1.5f, size.y, 0f);
				boxCollider.center = new Vector3(center.x - 1f, center.y, 0f);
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
				boxCollider.center = new Vector3(center.x - 1f, center.y - 0.8f, 0f);
			}
			if (left && !destroyed)
			{
				DestructBushSprite.PlayAnim(7);
				DestructShadow.PlayAnim(7);
				leftright = true;
				right = true;
			}
		}
	}

	public virtual void Main()
	{
	}
}
