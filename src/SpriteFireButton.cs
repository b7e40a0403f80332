/*
 * Shows animation 1 on the button sprite when Fire is called, and animation 0 at start and on
 * NoFire.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SpriteFireButton : MonoBehaviour
{
	public PackedSprite FireButtonSprite;

	public bool FireB;

	public virtual void Start()
	{
		FireButtonSprite.PlayAnim(0);
	}

	public virtual void NoFire()
	{
		FireButtonSprite.PlayAnim(0);
	}

	public virtual void Fire()
	{
		FireButtonSprite.PlayAnim(1);
	}

	public virtual void Main()
	{
	}
}
