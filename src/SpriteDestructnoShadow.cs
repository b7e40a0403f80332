/*
 * Applies the same three-part breaking logic to a sprite with no shadow and no hit points, so
 * every call breaks its part at once. The flags shared by DestroyLeft, DestroyMid and DestroyRight
 * pick the combined animation, and destroyed stops further changes. Reaching destroyed leaves the
 * collider where the last trim put it.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SpriteDestructnoShadow : MonoBehaviour
{
	public PackedSprite DestructBushSprite;

	public bool left;

	public bool middle;

	public bool right;

	public bool rightmiddle;

	public bool leftmiddle;

	public bool leftright;

	public bool destroyed;

	public virtual void Start()
	{
		DestructBushSprite.PlayAnim(0);
	}

	/// <summary>
	/// Requires a BoxCollider; later branches can replace the animation the first one played, so
	/// breaking left after middle ends on animation 5.
	/// </summary>
	public virtual void DestroyLeft()
	{
		BoxCollider boxCollider = ((Component)this.gameObject.collider as BoxCollider);
		Vector3 size = boxCollider.size;
		Vector3 center = boxCollider.center;
		if (!left && !destroyed)
		{
			DestructBushSprite.PlayAnim(1);
			left = true;
			boxCollider.size = new Vector3(size.x / 1.5f, size.y, 0f);
			boxCollider.center = new Vector3(center.x + 1f, center.y, 0f);
		}
		if (middle && !destroyed)
		{
			DestructBushSprite.PlayAnim(5);
			leftmiddle = true;
			left = true;
			middle = true;
		}
		if (rightmiddle && !destroyed)
		{
			DestructBushSprite.PlayAnim(6);
			destroyed = true;
		}
		if (right && !destroyed)
		{
			DestructBushSprite.PlayAnim(7);
			leftright = true;
			left = true;
		}
	}

	public virtual void DestroyMid()
	{
		BoxCollider boxCollider = ((Component)this.gameObject.collider as BoxCollider);
		Vector3 size = boxCollider.size;
		Vector3 center = boxCollider.center;
		// Here the middle always halves the box height and lowers it by 0.5.
		if (!middle && !destroyed)
		{
			DestructBushSprite.PlayAnim(2);
			middle = true;
			boxCollider.size = new Vector3(size.x, size.y / 2, 0f);
			boxCollider.center = new Vector3(center.x, center.y - 0.5f, 0f);
		}
		// With left and right already broken, losing the middle finishes the object on animation
		// 6.
		if (leftright && !destroyed)
		{
			DestructBushSprite.PlayAnim(6);
			destroyed = true;
		}
		if (left && !destroyed)
		{
			DestructBushSprite.PlayAnim(5);
			leftmiddle = true;
			left = true;
			middle = true;
		}
		if (right && !destroyed)
		{
			DestructBushSprite.PlayAnim(4);
			right = true;
			rightmiddle = true;
			middle = true;
		}
	}

	public virtual void DestroyRight()
	{
		BoxCollider boxCollider = ((Component)this.gameObject.collider as BoxCollider);
		Vector3 size = boxCollider.size;
		Vector3 center = boxCollider.center;
		if (!right && !destroyed)
		{
			DestructBushSprite.PlayAnim(3);
			right = true;
			boxCollider.size = new Vector3(size.x / 1.5f, size.y, 0f);
			boxCollider.center = new Vector3(center.x - 1f, center.y, 0f);
		}
		if (middle && !destroyed)
		{
			DestructBushSprite.PlayAnim(4);
			rightmiddle = true;
			middle = true;
		}
		// leftmiddle means left and middle are broken, so losing the right completes the object.
		if (leftmiddle && !destroyed)
		{
			DestructBushSprite.PlayAnim(6);
			destroyed = true;
		}
		if (left && !destroyed)
		{
			DestructBushSprite.PlayAnim(7);
			leftright = true;
			right = true;
		}
	}

	public virtual void Main()
	{
	}
}
