/*
 * Sets the button sprite to animation 32 at start and does nothing else.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SpriteSniperButton1 : MonoBehaviour
{
	public PackedSprite SwitchButtonSprite;

	public bool FireB;

	public virtual void Start()
	{
		SwitchButtonSprite.PlayAnim(32);
	}

	public virtual void Main()
	{
	}
}
