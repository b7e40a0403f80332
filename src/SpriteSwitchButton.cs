/*
 * Drives a button sprite that uses animation 0 as idle and 1 as lit. Fire and Flash are
 * coroutines, so they do nothing unless started with StartCoroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SpriteSwitchButton : MonoBehaviour
{
	public PackedSprite SwitchButtonSprite;

	public bool FireB;

	public virtual void Start()
	{
		SwitchButtonSprite.PlayAnim(0);
	}

	public virtual void NoFire()
	{
		SwitchButtonSprite.PlayAnim(0);
	}

	public virtual IEnumerator Fire()
	{
		// Lit for 0.2 s, then back to idle through NoFire.
		SwitchButtonSprite.PlayAnim(1);
		yield return new WaitForSeconds(0.2f);
		NoFire();
	}

	public virtual IEnumerator Flash()
	{
		// Blinks five times with on and off spans shrinking from 0.4 to 0.3 to 0.2 s, about 2.6 s
		// in all, then ends idle.
		SwitchButtonSprite.PlayAnim(1);
		yield return new WaitForSeconds(0.4f);
		SwitchButtonSprite.PlayAnim(0);
		yield return new WaitForSeconds(0.4f);
		SwitchButtonSprite.PlayAnim(1);
		yield return new WaitForSeconds(0.3f);
		SwitchButtonSprite.PlayAnim(0);
		yield return new WaitForSeconds(0.3f);
		SwitchButtonSprite.PlayAnim(1);
		yield return new WaitForSeconds(0.2f);
		SwitchButtonSprite.PlayAnim(0);
		yield return new WaitForSeconds(0.2f);
		SwitchButtonSprite.PlayAnim(1);
		yield return new WaitForSeconds(0.2f);
		SwitchButtonSprite.PlayAnim(0);
		yield return new WaitForSeconds(0.2f);
		SwitchButtonSprite.PlayAnim(1);
		yield return new WaitForSeconds(0.2f);
		SwitchButtonSprite.PlayAnim(0);
		yield return new WaitForSeconds(0.2f);
		NoFire();
	}

	public virtual void Main()
	{
	}
}
