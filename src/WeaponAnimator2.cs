/*
 * Shows a weapon through eight PackedSprite objects: one idle sprite, four reload stages, two fire
 * stages and a switch sprite. Each state method makes one of those sprite objects active, hides
 * the other seven and updates the public IdleAnim, ReloadAnim and FireAnim flags. Multi-stage
 * animations are chained with SetAnimCompleteDelegate: each stage plays and names the next method
 * to run when it finishes, and the reload and fire chains end in IdleAnimation. The Night flag,
 * set by NightColor, decides which tint the opacity methods apply and later restore.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class WeaponAnimator2 : MonoBehaviour
{
	
	public bool IdleAnim;

	public bool ReloadAnim;

	public bool FireAnim;

	private int WeaponIdle;

	private int WeaponReload;

	private int WeaponFire;

	public PackedSprite SpriteIdle;

	public PackedSprite SpriteReload01;

	public PackedSprite SpriteReload02;

	public PackedSprite SpriteReload03;

	public PackedSprite SpriteReload04;

	public PackedSprite SpriteFire;

	public PackedSprite SpriteFire02;

	public PackedSprite SpriteSwitch;

	/// <summary>
	/// Only NightColor sets this to true, and nothing here sets it back to false. SpritesOpacity
	/// and SpritesOpacityBack read it to choose between the grey 0.7 tint and the other tint.
	/// </summary>
	public bool Night;

	public virtual void Awake()
	{
		WeaponIdle = 1;
		WeaponReload = 0;
		WeaponFire = 2;
	}

	/// <summary>
	/// Tints all eight sprites grey at 0.7 per channel and raises Night. Later opacity changes then
	/// keep this grey instead of switching back to the other tint.
	/// </summary>
	public virtual void NightColor()
	{
		SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteReload01.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteReload02.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteReload03.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteReload04.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteFire02.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f));
		Night = true;
	}

	/// <summary>
	/// Coroutine, so it only runs through StartCoroutine. It sets every sprite to alpha 0.5, waits
	/// InvisibleTime seconds of scaled time, then restores full alpha. For example,
	/// SpritesOpacity(2f) leaves the weapon half transparent for two seconds. Night is checked
	/// separately before and after the wait, so a NightColor call during the wait makes the restore
	/// grey.
	/// </summary>
	public virtual IEnumerator SpritesOpacity(float InvisibleTime)
	{
		if (!Night)
		{
			SpriteIdle.SetColor(new Color(255f, 255f, 255f, 0.5f));
			SpriteReload01.SetColor(new Color(255f, 255f, 255f, 0.5f));
			SpriteReload02.SetColor(new Color(255f, 255f, 255f, 0.5f));
			SpriteReload03.SetColor(new Color(255f, 255f, 255f, 0.5f));
			SpriteReload04.SetColor(new Color(255f, 255f, 255f, 0.5f));
			SpriteFire.SetColor(new Color(255f, 255f, 255f, 0.5f));
			SpriteFire02.SetColor(new Color(255f, 255f, 255f, 0.5f));
			SpriteSwitch.SetColor(new Color(255f, 255f, 255f, 0.5f));
		}
		else if (Night)
		{
			SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteReload01.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteReload02.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteReload03.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteReload04.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteFire02.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
		}
		// The half-transparent state lasts through this yield. If the coroutine is stopped here,
		// the sprites stay at 0.5 alpha until SpritesOpacityBack or a colour call resets them.
		yield return new WaitForSeconds(InvisibleTime);
		if (!Night)
		{
			SpriteIdle.SetColor(new Color(255f, 255f, 255f));
			SpriteReload01.SetColor(new Color(255f, 255f, 255f));
			SpriteReload02.SetColor(new Color(255f, 255f, 255f));
			SpriteReload03.SetColor(new Color(255f, 255f, 255f));
			SpriteReload04.SetColor(new Color(255f, 255f, 255f));
			SpriteFire.SetColor(new Color(255f, 255f, 255f));
			SpriteFire02.SetColor(new Color(255f, 255f, 255f));
			SpriteSwitch.SetColor(new Color(255f, 255f, 255f));
		}
		else if (Night)
		{
			SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteReload01.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteReload02.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteReload03.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteReload04.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteFire02.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f));
		}
	}

	/// <summary>
	/// Applies right away the same full-alpha tint that SpritesOpacity applies after its wait,
	/// again chosen by Night.
	/// </summary>
	public virtual void SpritesOpacityBack()
	{
		if (!Night)
		{
			SpriteIdle.SetColor(new Color(255f, 255f, 255f));
			SpriteReload01.SetColor(new Color(255f, 255f, 255f));
			SpriteReload02.SetColor(new Color(255f, 255f, 255f));
			SpriteReload03.SetColor(new Color(255f, 255f, 255f));
			SpriteReload04.SetColor(new Color(255f, 255f, 255f));
			SpriteFire.SetColor(new Color(255f, 255f, 255f));
			SpriteFire02.SetColor(new Color(255f, 255f, 255f));
			SpriteSwitch.SetColor(new Color(255f, 255f, 255f));
		}
		else if (Night)
		{
			SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteReload01.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteReload02.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteReload03.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteReload04.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteFire02.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f));
		}
	}

	/// <summary>
	/// Hides every other sprite, plays the switch sprite's animation in reverse and hands control
	/// to IdleAnimation when it completes. It does nothing while this GameObject is inactive.
	/// </summary>
	public virtual void SwitchAnimation()
	{
		if (gameObject.active)
		{
			IdleAnim = false;
			SpriteIdle.gameObject.active = false;
			ReloadAnim = false;
			SpriteReload01.gameObject.active = false;
			SpriteReload02.gameObject.active = false;
			SpriteReload03.gameObject.active = false;
			SpriteReload04.gameObject.active = false;
			FireAnim = false;
			SpriteFire.gameObject.active = false;
			SpriteFire02.gameObject.active = false;
			SpriteSwitch.gameObject.active = true;
			SpriteSwitch.PlayAnimInReverse(0);
			// The callback is registered after playback starts. When the reverse switch animation
			// completes, IdleAnimation runs and the weapon returns to its idle sprite.
			SpriteSwitch.SetAnimCompleteDelegate(IdleAnimation);
		}
	}

	/// <summary>
	/// This is where the switch, reload and fire chains end. It shows only the idle sprite and
	/// clears the reload and fire flags, so IdleAnim is the only flag left true.
	/// </summary>
	public virtual void IdleAnimation()
	{
		if (gameObject.active)
		{
			IdleAnim = true;
			SpriteIdle.gameObject.active = true;
			ReloadAnim = false;
			SpriteReload01.gameObject.active = false;
			SpriteReload02.gameObject.active = false;
			SpriteReload03.gameObject.active = false;
			SpriteReload04.gameObject.active = false;
			FireAnim = false;
			SpriteFire.gameObject.active = false;
			SpriteFire02.gameObject.active = false;
			SpriteSwitch.gameObject.active = false;
		}
	}

	/// <summary>
	/// Starts the reload chain, which runs stage 01, then 02, 03 and 04, then IdleAnimation, each
	/// step triggered by the previous stage's completion delegate. The call is ignored while this
	/// GameObject is inactive.
	/// </summary>
	public virtual void ReloadAnimation()
	{
		if (gameObject.active)
		{
			ReloadAnim = true;
			SpriteReload01.gameObject.active = true;
			SpriteReload02.gameObject.active = false;
			SpriteReload03.gameObject.active = false;
			SpriteReload04.gameObject.active = false;
			IdleAnim = false;
			SpriteIdle.gameObject.active = false;
			SpriteFire.gameObject.active = false;
			SpriteFire02.gameObject.active = false;
			SpriteSwitch.gameObject.active = false;
			SpriteReload01.PlayAnim(0);
			SpriteReload01.SetAnimCompleteDelegate(ReloadAnimation02);
		}
	}

	/// <summary>
	/// Reached as the completion callback of stage 01. Unlike stages 03 and 04, it has no
	/// gameObject.active check, so it switches sprites and plays stage 02 even if the object was
	/// deactivated.
	/// </summary>
	public virtual void ReloadAnimation02()
	{
		ReloadAnim = true;
		SpriteReload01.gameObject.active = false;
		SpriteReload02.gameObject.active = true;
		SpriteReload03.gameObject.active = false;
		SpriteReload04.gameObject.active = false;
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		SpriteFire.gameObject.active = false;
		SpriteFire02.gameObject.active = false;
		SpriteSwitch.gameObject.active = false;
		SpriteReload02.PlayAnim(0);
		SpriteReload02.SetAnimCompleteDelegate(ReloadAnimation03);
	}

	/// <summary>
	/// Third reload stage. If the object is inactive when stage 02 completes, the chain stops here
	/// and stage 04 and the return to idle never run.
	/// </summary>
	public virtual void ReloadAnimation03()
	{
		if (gameObject.active)
		{
			ReloadAnim = true;
			SpriteReload01.gameObject.active = false;
			SpriteReload02.gameObject.active = false;
			SpriteReload03.gameObject.active = true;
			SpriteReload04.gameObject.active = false;
			IdleAnim = false;
			SpriteIdle.gameObject.active = false;
			SpriteFire.gameObject.active = false;
			SpriteFire02.gameObject.active = false;
			SpriteSwitch.gameObject.active = false;
			SpriteReload03.PlayAnim(0);
			SpriteReload03.SetAnimCompleteDelegate(ReloadAnimation04);
		}
	}

	/// <summary>
	/// Last reload stage. Its completion delegate returns the weapon to IdleAnimation.
	/// </summary>
	public virtual void ReloadAnimation04()
	{
		if (gameObject.active)
		{
			ReloadAnim = true;
			SpriteReload01.gameObject.active = false;
			SpriteReload02.gameObject.active = false;
			SpriteReload03.gameObject.active = false;
			SpriteReload04.gameObject.active = true;
			IdleAnim = false;
			SpriteIdle.gameObject.active = false;
			SpriteFire.gameObject.active = false;
			SpriteFire02.gameObject.active = false;
			SpriteSwitch.gameObject.active = false;
			SpriteReload04.PlayAnim(0);
			SpriteReload04.SetAnimCompleteDelegate(IdleAnimation);
		}
	}

	/// <summary>
	/// Starts the fire chain: SpriteFire plays, then FireAnimation02, then IdleAnimation. It has no
	/// active check, and because it clears ReloadAnim and hides all reload sprites, calling it
	/// mid-reload cuts the reload visuals off.
	/// </summary>
	public virtual void FireAnimation()
	{
		FireAnim = true;
		SpriteFire.gameObject.active = true;
		SpriteFire02.gameObject.active = false;
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		ReloadAnim = false;
		SpriteReload01.gameObject.active = false;
		SpriteReload02.gameObject.active = false;
		SpriteReload03.gameObject.active = false;
		SpriteReload04.gameObject.active = false;
		SpriteSwitch.gameObject.active = false;
		SpriteFire.PlayAnim(0);
		SpriteFire.SetAnimCompleteDelegate(FireAnimation02);
	}

	/// <summary>
	/// Runs when the first fire animation completes. It plays the second fire sprite and hands off
	/// to IdleAnimation.
	/// </summary>
	public virtual void FireAnimation02()
	{
		FireAnim = true;
		SpriteFire.gameObject.active = false;
		SpriteFire02.gameObject.active = true;
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		ReloadAnim = false;
		SpriteReload01.gameObject.active = false;
		SpriteReload02.gameObject.active = false;
		SpriteReload03.gameObject.active = false;
		SpriteReload04.gameObject.active = false;
		SpriteSwitch.gameObject.active = false;
		SpriteFire02.PlayAnim(0);
		SpriteFire02.SetAnimCompleteDelegate(IdleAnimation);
	}

	/// <summary>
	/// Plays the switch animation forward with every other sprite hidden. It registers no
	/// completion delegate itself, and all three state flags are left false until another state
	/// method is called.
	/// </summary>
	public virtual void SwitchAnimationEnd()
	{
		if (gameObject.active)
		{
			IdleAnim = false;
			SpriteIdle.gameObject.active = false;
			ReloadAnim = false;
			SpriteReload01.gameObject.active = false;
			SpriteReload02.gameObject.active = false;
			SpriteReload03.gameObject.active = false;
			SpriteReload04.gameObject.active = false;
			FireAnim = false;
			SpriteFire.gameObject.active = false;
			SpriteFire02.gameObject.active = false;
			SpriteSwitch.gameObject.active = true;
			SpriteSwitch.PlayAnim(0);
		}
	}
}
