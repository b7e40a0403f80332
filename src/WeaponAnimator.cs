/*
 * Drives a weapon view built from PackedSprite children by showing one sprite at a time and
 * chaining their clips through animation-complete callbacks. Firing plays the fire clip, then
 * either the three-step reload chain or the empty idle pose, depending on NoAmmo. The reload chain
 * always ends in IdleAnimation. Switching plays the switch clip in reverse before making the same
 * choice. NoAmmo and Night are shared state these chains read, and the colour methods tint every
 * sprite for night or fade them all to half alpha.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class WeaponAnimator : MonoBehaviour
{
	/// <summary>
	/// Each of these three flags is set true by the method that shows its sprite group and cleared
	/// by the others; no method in this class reads them.
	/// </summary>
	public bool IdleAnim;

	public bool ReloadAnim;

	public bool FireAnim;

	/// <summary>
	/// Chooses what follows the fire and switch clips and the start of a reload: true leads to the
	/// empty idle pose, false to the reload chain. IdleAnimationNoAmmo sets it and
	/// IdleAnimationYesAmmo clears it.
	/// </summary>
	public bool NoAmmo;

	private int WeaponIdle;

	private int WeaponReload;

	private int WeaponFire;

	/// <summary>
	/// Each sprite lives on its own object and is shown or hidden through gameObject.active; the
	/// animation methods activate the sprite they need and deactivate the rest.
	/// </summary>
	public PackedSprite SpriteIdle;

	public PackedSprite SpriteIdleNoAmmo;

	public PackedSprite SpriteReload01;

	public PackedSprite SpriteReload02;

	public PackedSprite SpriteReload03;

	public PackedSprite SpriteFire;

	public PackedSprite SpriteSwitch;

	/// <summary>
	/// Only NightColor sets this, to true; the fade methods read it to pick which tint to restore.
	/// </summary>
	public bool Night;

	public virtual void Awake()
	{
		WeaponIdle = 1;
		WeaponReload = 0;
		WeaponFire = 2;
	}

	/// <summary>
	/// Darkens every sprite to a 0.7 grey tint at full alpha and records it in Night, so later
	/// fades restore this tint instead of the day one.
	/// </summary>
	public virtual void NightColor()
	{
		SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteIdleNoAmmo.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteReload01.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteReload02.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteReload03.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f));
		Night = true;
	}

	/// <summary>
	/// Coroutine that must be run with StartCoroutine: all sprites go to half alpha, and after
	/// InvisibleTime seconds they return to full alpha. Night is read again after the wait, so a
	/// NightColor call during a two-second fade decides which tint comes back.
	/// </summary>
	public virtual IEnumerator SpritesOpacity(float InvisibleTime)
	{
		if (!Night)
		{
			SpriteIdle.SetColor(new Color(255f, 255f, 255f, 0.5f));
			SpriteIdleNoAmmo.SetColor(new Color(255f, 255f, 255f, 0.5f));
			SpriteReload01.SetColor(new Color(255f, 255f, 255f, 0.5f));
			SpriteReload02.SetColor(new Color(255f, 255f, 255f, 0.5f));
			SpriteReload03.SetColor(new Color(255f, 255f, 255f, 0.5f));
			SpriteFire.SetColor(new Color(255f, 255f, 255f, 0.5f));
			SpriteSwitch.SetColor(new Color(255f, 255f, 255f, 0.5f));
		}
		else if (Night)
		{
			SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteIdleNoAmmo.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteReload01.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteReload02.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteReload03.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
		}
		yield return new WaitForSeconds(InvisibleTime);
		if (!Night)
		{
			SpriteIdle.SetColor(new Color(255f, 255f, 255f));
			SpriteIdleNoAmmo.SetColor(new Color(255f, 255f, 255f));
			SpriteReload01.SetColor(new Color(255f, 255f, 255f));
			SpriteReload02.SetColor(new Color(255f, 255f, 255f));
			SpriteReload03.SetColor(new Color(255f, 255f, 255f));
			SpriteFire.SetColor(new Color(255f, 255f, 255f));
			SpriteSwitch.SetColor(new Color(255f, 255f, 255f));
		}
		else if (Night)
		{
			SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteIdleNoAmmo.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteReload01.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteReload02.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteReload03.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f));
		}
	}

	/// <summary>
	/// Restores full alpha at once with the tint Night selects; a running SpritesOpacity coroutine
	/// keeps going and still applies its own restore when its wait ends.
	/// </summary>
	public virtual void SpritesOpacityBack()
	{
		if (!Night)
		{
			SpriteIdle.SetColor(new Color(255f, 255f, 255f));
			SpriteIdleNoAmmo.SetColor(new Color(255f, 255f, 255f));
			SpriteReload01.SetColor(new Color(255f, 255f, 255f));
			SpriteReload02.SetColor(new Color(255f, 255f, 255f));
			SpriteReload03.SetColor(new Color(255f, 255f, 255f));
			SpriteFire.SetColor(new Color(255f, 255f, 255f));
			SpriteSwitch.SetColor(new Color(255f, 255f, 255f));
		}
		else if (Night)
		{
			SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteIdleNoAmmo.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteReload01.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteReload02.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteReload03.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f));
		}
	}

	/// <summary>
	/// Hides every other sprite and plays the switch clip in reverse. When the clip completes,
	/// control passes to the reload chain, or to the empty pose if NoAmmo is set. Nothing happens
	/// while this object is inactive.
	/// </summary>
	public virtual void SwitchAnimation()
	{
		if (gameObject.active)
		{
			IdleAnim = false;
			SpriteIdle.gameObject.active = false;
			SpriteIdleNoAmmo.gameObject.active = false;
			ReloadAnim = false;
			SpriteReload01.gameObject.active = false;
			SpriteReload02.gameObject.active = false;
			SpriteReload03.gameObject.active = false;
			FireAnim = false;
			SpriteFire.gameObject.active = false;
			SpriteSwitch.gameObject.active = true;
			SpriteSwitch.PlayAnimInReverse(0);
			// The callback is picked when the clip starts, so changing NoAmmo while the clip plays
			// does not change where it ends.
			if (!NoAmmo)
			{
				SpriteSwitch.SetAnimCompleteDelegate(ReloadAnimation);
			}
			if (NoAmmo)
			{
				SpriteSwitch.SetAnimCompleteDelegate(IdleAnimationNoAmmo);
			}
		}
	}

	/// <summary>
	/// Final callback of the reload chain: shows the idle pose that matches NoAmmo and hides the
	/// reload, fire and switch sprites.
	/// </summary>
	public virtual void IdleAnimation()
	{
		if (gameObject.active)
		{
			// With NoAmmo set, IdleAnimationNoAmmo shows the empty pose, and the lines after both
			// branches hide the same sprites it already hid.
			if (NoAmmo)
			{
				IdleAnimationNoAmmo();
			}
			if (!NoAmmo)
			{
				IdleAnim = true;
				SpriteIdle.gameObject.active = true;
				SpriteIdleNoAmmo.gameObject.active = false;
			}
			ReloadAnim = false;
			SpriteReload01.gameObject.active = false;
			SpriteReload02.gameObject.active = false;
			SpriteReload03.gameObject.active = false;
			FireAnim = false;
			SpriteFire.gameObject.active = false;
			SpriteSwitch.gameObject.active = false;
		}
	}

	/// <summary>
	/// Marks the weapon empty and shows only the empty idle sprite. While NoAmmo is set, this is
	/// also where the fire and switch clips end.
	/// </summary>
	public virtual void IdleAnimationNoAmmo()
	{
		if (gameObject.active)
		{
			NoAmmo = true;
			IdleAnim = false;
			SpriteIdle.gameObject.active = false;
			SpriteIdleNoAmmo.gameObject.active = true;
			ReloadAnim = false;
			SpriteReload01.gameObject.active = false;
			SpriteReload02.gameObject.active = false;
			SpriteReload03.gameObject.active = false;
			FireAnim = false;
			SpriteFire.gameObject.active = false;
			SpriteSwitch.gameObject.active = false;
		}
	}

	/// <summary>
	/// Clears NoAmmo. If the flag was set, the reload chain starts at once so the weapon leaves the
	/// empty pose; otherwise the animation is left as it is.
	/// </summary>
	public virtual void IdleAnimationYesAmmo()
	{
		if (NoAmmo)
		{
			// Cleared before ReloadAnimation runs, because that method would otherwise send the
			// weapon straight back to the empty pose.
			NoAmmo = false;
			ReloadAnimation();
		}
		NoAmmo = false;
	}

	/// <summary>
	/// First step of a three-clip chain: Reload01 plays, its completion calls ReloadAnimation02,
	/// whose completion calls ReloadAnimation03, which ends in IdleAnimation. With NoAmmo set, this
	/// shows the empty pose instead.
	/// </summary>
	public virtual void ReloadAnimation()
	{
		if (gameObject.active)
		{
			if (NoAmmo)
			{
				IdleAnimationNoAmmo();
			}
			if (!NoAmmo)
			{
				ReloadAnim = true;
				SpriteReload01.gameObject.active = true;
				SpriteReload02.gameObject.active = false;
				SpriteReload03.gameObject.active = false;
				IdleAnim = false;
				NoAmmo = false;
				SpriteIdle.gameObject.active = false;
				SpriteIdleNoAmmo.gameObject.active = false;
				SpriteFire.gameObject.active = false;
				SpriteSwitch.gameObject.active = false;
				SpriteReload01.PlayAnim(0);
				SpriteReload01.SetAnimCompleteDelegate(ReloadAnimation02);
			}
		}
	}

	/// <summary>
	/// Middle reload step: shows only Reload02 and moves on to ReloadAnimation03 when that clip
	/// ends.
	/// </summary>
	public virtual void ReloadAnimation02()
	{
		ReloadAnim = true;
		SpriteReload01.gameObject.active = false;
		SpriteReload02.gameObject.active = true;
		SpriteReload03.gameObject.active = false;
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		SpriteIdleNoAmmo.gameObject.active = false;
		SpriteFire.gameObject.active = false;
		SpriteSwitch.gameObject.active = false;
		SpriteReload02.PlayAnim(0);
		SpriteReload02.SetAnimCompleteDelegate(ReloadAnimation03);
	}

	/// <summary>
	/// Last reload step: shows only Reload03 and returns to IdleAnimation when that clip completes.
	/// </summary>
	public virtual void ReloadAnimation03()
	{
		if (gameObject.active)
		{
			ReloadAnim = true;
			SpriteReload01.gameObject.active = false;
			SpriteReload02.gameObject.active = false;
			SpriteReload03.gameObject.active = true;
			IdleAnim = false;
			SpriteIdle.gameObject.active = false;
			SpriteIdleNoAmmo.gameObject.active = false;
			SpriteFire.gameObject.active = false;
			SpriteSwitch.gameObject.active = false;
			SpriteReload03.PlayAnim(0);
			SpriteReload03.SetAnimCompleteDelegate(IdleAnimation);
		}
	}

	/// <summary>
	/// Hides everything but the fire sprite and plays its clip. When it ends, control passes to the
	/// reload chain, or to the empty pose if NoAmmo is set.
	/// </summary>
	public virtual void FireAnimation()
	{
		FireAnim = true;
		SpriteFire.gameObject.active = true;
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		SpriteIdleNoAmmo.gameObject.active = false;
		ReloadAnim = false;
		SpriteReload01.gameObject.active = false;
		SpriteReload02.gameObject.active = false;
		SpriteReload03.gameObject.active = false;
		SpriteSwitch.gameObject.active = false;
		SpriteFire.PlayAnim(0);
		if (NoAmmo)
		{
			SpriteFire.SetAnimCompleteDelegate(IdleAnimationNoAmmo);
		}
		if (!NoAmmo)
		{
			SpriteFire.SetAnimCompleteDelegate(ReloadAnimation);
		}
	}

	/// <summary>
	/// Plays the switch clip forward with all other sprites hidden; no completion callback is
	/// registered here.
	/// </summary>
	public virtual void SwitchAnimationEnd()
	{
		if (gameObject.active)
		{
			IdleAnim = false;
			SpriteIdle.gameObject.active = false;
			SpriteIdleNoAmmo.gameObject.active = false;
			ReloadAnim = false;
			SpriteReload01.gameObject.active = false;
			SpriteReload02.gameObject.active = false;
			SpriteReload03.gameObject.active = false;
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
