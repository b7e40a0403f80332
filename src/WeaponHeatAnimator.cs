/*
 * Drives a weapon view that uses a wind-up and a cool-down clip instead of reloads, showing one
 * PackedSprite child at a time. Firing plays the before-fire clip unless FireAnim is already set,
 * then shows the fire sprite. IdleAnimation plays the after-fire clip unless IdleAnim is already
 * set, then settles on the idle sprite. Unlike the reloading view, these two flags are read as
 * well as written, and they decide which clips get skipped. Night and the colour coroutines tint
 * or fade all the sprites.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class WeaponHeatAnimator : MonoBehaviour
{
	/// <summary>
	/// True while the idle sprite is settled; firing and switching clear it. IdleAnimation skips
	/// the cool-down clip while it is true.
	/// </summary>
	public bool IdleAnim;

	public bool ReloadAnim;

	/// <summary>
	/// True once the wind-up has run; FireAnimation skips the wind-up while it is true. Only the
	/// switch methods and IdleAnimation01 clear it, so firing again during the cool-down goes
	/// straight to the fire sprite.
	/// </summary>
	public bool FireAnim;

	private int WeaponIdle;

	private int WeaponReload;

	private int WeaponFire;

	public PackedSprite SpriteIdle;

	public PackedSprite SpriteBeforeFire;

	public PackedSprite SpriteAfterFire;

	public PackedSprite SpriteFire;

	public PackedSprite SpriteSwitch;

	public bool Night;

	public virtual void Awake()
	{
		WeaponIdle = 1;
		WeaponReload = 0;
		WeaponFire = 2;
	}

	public virtual void NightColor()
	{
		SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteBeforeFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteAfterFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f));
		Night = true;
	}

	/// <summary>
	/// Coroutine: gives the idle sprite a red-only tint for three seconds, then restores the day or
	/// night tint that Night selects at that moment. The other sprites keep their colour.
	/// </summary>
	public virtual IEnumerator SetHotColor()
	{
		SpriteIdle.SetColor(new Color(2f, 0f, 0f));
		yield return new WaitForSeconds(3f);
		if (!Night)
		{
			SpriteIdle.SetColor(new Color(255f, 255f, 255f));
		}
		else if (Night)
		{
			SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f));
		}
	}

	/// <summary>
	/// Coroutine run with StartCoroutine: all five sprites drop to half alpha for InvisibleTime
	/// seconds, then return to full alpha with the tint Night selects after the wait.
	/// </summary>
	public virtual IEnumerator SpritesOpacity(float InvisibleTime)
	{
		if (!Night)
		{
			SpriteIdle.SetColor(new Color(255f, 255f, 255f, 0.5f));
			SpriteBeforeFire.SetColor(new Color(255f, 255f, 255f, 0.5f));
			SpriteAfterFire.SetColor(new Color(255f, 255f, 255f, 0.5f));
			SpriteFire.SetColor(new Color(255f, 255f, 255f, 0.5f));
			SpriteSwitch.SetColor(new Color(255f, 255f, 255f, 0.5f));
		}
		else if (Night)
		{
			SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteBeforeFire.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteAfterFire.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
		}
		yield return new WaitForSeconds(InvisibleTime);
		if (!Night)
		{
			SpriteIdle.SetColor(new Color(255f, 255f, 255f));
			SpriteBeforeFire.SetColor(new Color(255f, 255f, 255f));
			SpriteAfterFire.SetColor(new Color(255f, 255f, 255f));
			SpriteFire.SetColor(new Color(255f, 255f, 255f));
			SpriteSwitch.SetColor(new Color(255f, 255f, 255f));
		}
		else if (Night)
		{
			SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteBeforeFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteAfterFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f));
		}
	}

	/// <summary>
	/// Restores full alpha immediately; a running SpritesOpacity coroutine still applies its own
	/// restore later.
	/// </summary>
	public virtual void SpritesOpacityBack()
	{
		if (!Night)
		{
			SpriteIdle.SetColor(new Color(255f, 255f, 255f));
			SpriteBeforeFire.SetColor(new Color(255f, 255f, 255f));
			SpriteAfterFire.SetColor(new Color(255f, 255f, 255f));
			SpriteFire.SetColor(new Color(255f, 255f, 255f));
			SpriteSwitch.SetColor(new Color(255f, 255f, 255f));
		}
		else if (Night)
		{
			SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteBeforeFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteAfterFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f));
		}
	}

	/// <summary>
	/// Plays the switch clip in reverse with everything else hidden. It always ends in
	/// IdleAnimation01, so the cool-down clip is skipped.
	/// </summary>
	public virtual void SwitchAnimation()
	{
		if (gameObject.active)
		{
			IdleAnim = false;
			SpriteIdle.gameObject.active = false;
			ReloadAnim = false;
			SpriteBeforeFire.gameObject.active = false;
			SpriteAfterFire.gameObject.active = false;
			FireAnim = false;
			SpriteFire.gameObject.active = false;
			SpriteSwitch.gameObject.active = true;
			SpriteSwitch.PlayAnimInReverse(0);
			SpriteSwitch.SetAnimCompleteDelegate(IdleAnimation01);
		}
	}

	/// <summary>
	/// Settled idle state: shows only the idle sprite and clears FireAnim, so the next
	/// FireAnimation plays the wind-up again.
	/// </summary>
	public virtual void IdleAnimation01()
	{
		if (gameObject.active)
		{
			IdleAnim = true;
			SpriteIdle.gameObject.active = true;
			ReloadAnim = false;
			SpriteBeforeFire.gameObject.active = false;
			SpriteAfterFire.gameObject.active = false;
			FireAnim = false;
			SpriteFire.gameObject.active = false;
			SpriteSwitch.gameObject.active = false;
		}
	}

	/// <summary>
	/// Coroutine run with StartCoroutine. Example: from idle, FireAnim is false, so BeforeFire
	/// plays, and after 0.5 s FireAnim becomes true and the completion callback is set. The second
	/// test then passes as well, so FireAnimation01 runs at once. A repeat call while FireAnim is
	/// true hides everything and calls FireAnimation01 without waiting.
	/// </summary>
	public virtual IEnumerator FireAnimation()
	{
		SpriteFire.gameObject.active = false;
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		ReloadAnim = false;
		SpriteBeforeFire.gameObject.active = false;
		SpriteAfterFire.gameObject.active = false;
		SpriteSwitch.gameObject.active = false;
		if (!FireAnim)
		{
			SpriteBeforeFire.gameObject.active = true;
			SpriteBeforeFire.PlayAnim(0);
			yield return new WaitForSeconds(0.5f);
			FireAnim = true;
			SpriteBeforeFire.SetAnimCompleteDelegate(FireAnimation01);
		}
		// This test comes after the wind-up branch, so it also runs right after that branch sets
		// FireAnim.
		if (FireAnim)
		{
			FireAnimation01();
			FireAnim = true;
		}
	}

	/// <summary>
	/// Shows only the fire sprite and plays it. No completion callback is set, so the sprite stays
	/// up until another method changes state.
	/// </summary>
	public virtual void FireAnimation01()
	{
		FireAnim = true;
		SpriteFire.gameObject.active = true;
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		ReloadAnim = false;
		SpriteBeforeFire.gameObject.active = false;
		SpriteAfterFire.gameObject.active = false;
		SpriteSwitch.gameObject.active = false;
		SpriteFire.PlayAnim(0);
	}

	/// <summary>
	/// Starts the cool-down by showing AfterFire. Unless already idle, it plays AfterFire with
	/// IdleAnimation01 as the completion callback. If IdleAnim is true, it goes straight to the
	/// idle sprite instead.
	/// </summary>
	public virtual void IdleAnimation()
	{
		SpriteFire.gameObject.active = false;
		SpriteIdle.gameObject.active = false;
		ReloadAnim = false;
		SpriteBeforeFire.gameObject.active = false;
		SpriteAfterFire.gameObject.active = true;
		SpriteSwitch.gameObject.active = false;
		if (!IdleAnim)
		{
			SpriteAfterFire.PlayAnim(0);
			SpriteAfterFire.SetAnimCompleteDelegate(IdleAnimation01);
		}
		if (IdleAnim)
		{
			IdleAnimation01();
		}
	}

	/// <summary>
	/// Plays the switch clip forward with all other sprites hidden and both IdleAnim and FireAnim
	/// cleared.
	/// </summary>
	public virtual void SwitchAnimationEnd()
	{
		if (gameObject.active)
		{
			IdleAnim = false;
			SpriteIdle.gameObject.active = false;
			ReloadAnim = false;
			SpriteBeforeFire.gameObject.active = false;
			SpriteAfterFire.gameObject.active = false;
			FireAnim = false;
			SpriteFire.gameObject.active = false;
			SpriteSwitch.gameObject.active = true;
			SpriteSwitch.PlayAnim(0);
		}
	}

	public virtual void Main()
	{
	}
}
