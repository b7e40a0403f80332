/*
 * Switches a weapon's display between idle, fire, a three-stage reload and a switch sprite. Each
 * state is a separate sprite object, and only that state's object is left active. The completion
 * delegate of each sprite advances the sequence, so reload and fire return to idle without
 * polling. The shared Night flag links the tint methods: NightColor turns it on, and both opacity
 * methods use it to pick the colour they restore.
 */
using System;

[Serializable]
public class WeaponSpriteAnimator : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Mirrors the last state entered, for other components to read. Switching methods clear the
	/// flags of the states they leave.
	/// </summary>
	public bool IdleAnim = false;
	public bool ReloadAnim = false;
	public bool FireAnim = false;

	private int WeaponIdle = 0;
	private int WeaponReload = 0;
	private int WeaponFire = 0;

	/// <summary>
	/// All six sprite references are used by every tint method and by most animation methods.
	/// </summary>
	public PackedSprite SpriteIdle;
	public PackedSprite SpriteReload01;
	public PackedSprite SpriteReload02;
	public PackedSprite SpriteReload03;
	public PackedSprite SpriteFire;
	public PackedSprite SpriteSwitch;
	/// <summary>
	/// Read by both opacity methods before and after any wait. No method here resets it.
	/// </summary>
	public bool Night = false;

	public virtual void Awake()
	{
		this.WeaponIdle = 1;
		this.WeaponReload = 0;
		this.WeaponFire = 2;
	}

	/// <summary>
	/// Applies a 0.7 grey at alpha 1 to every sprite and marks Night, so the opacity methods
	/// restore grey instead of the 255 channels.
	/// </summary>
	public virtual void NightColor()
	{
		this.SpriteIdle.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 1f));
		this.SpriteReload01.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 1f));
		this.SpriteReload02.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 1f));
		this.SpriteReload03.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 1f));
		this.SpriteFire.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 1f));
		this.SpriteSwitch.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 1f));
		this.Night = true;
	}

	/// <summary>
	/// Must be started as a coroutine. It fades all six sprites to half alpha for InvisibleTime
	/// seconds and then restores full alpha. The branch is chosen twice, so a switch to night
	/// during the wait changes the restored colour.
	/// </summary>
	public virtual System.Collections.IEnumerator SpritesOpacity(float InvisibleTime)
	{
		if (!this.Night)
		{
			this.SpriteIdle.SetColor(new UnityEngine.Color(255f, 255f, 255f, 0.5f));
			this.SpriteReload01.SetColor(new UnityEngine.Color(255f, 255f, 255f, 0.5f));
			this.SpriteReload02.SetColor(new UnityEngine.Color(255f, 255f, 255f, 0.5f));
			this.SpriteReload03.SetColor(new UnityEngine.Color(255f, 255f, 255f, 0.5f));
			this.SpriteFire.SetColor(new UnityEngine.Color(255f, 255f, 255f, 0.5f));
			this.SpriteSwitch.SetColor(new UnityEngine.Color(255f, 255f, 255f, 0.5f));
		}
		else if (this.Night)
		{
			this.SpriteIdle.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 0.5f));
			this.SpriteReload01.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 0.5f));
			this.SpriteReload02.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 0.5f));
			this.SpriteReload03.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 0.5f));
			this.SpriteFire.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 0.5f));
			this.SpriteSwitch.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 0.5f));
		}
		// The wait counts scaled game time, so pausing with a timeScale of 0 keeps the sprites
		// faded.
		yield return new UnityEngine.WaitForSeconds(InvisibleTime);
		if (!this.Night)
		{
			this.SpriteIdle.SetColor(new UnityEngine.Color(255f, 255f, 255f));
			this.SpriteReload01.SetColor(new UnityEngine.Color(255f, 255f, 255f));
			this.SpriteReload02.SetColor(new UnityEngine.Color(255f, 255f, 255f));
			this.SpriteReload03.SetColor(new UnityEngine.Color(255f, 255f, 255f));
			this.SpriteFire.SetColor(new UnityEngine.Color(255f, 255f, 255f));
			this.SpriteSwitch.SetColor(new UnityEngine.Color(255f, 255f, 255f));
		}
		else if (this.Night)
		{
			this.SpriteIdle.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 1f));
			this.SpriteReload01.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 1f));
			this.SpriteReload02.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 1f));
			this.SpriteReload03.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 1f));
			this.SpriteFire.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 1f));
			this.SpriteSwitch.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 1f));
		}
	}

	/// <summary>
	/// Same restore as the end of SpritesOpacity, with no wait. A coroutine that is still waiting
	/// restores again later.
	/// </summary>
	public virtual void SpritesOpacityBack()
	{
		if (!this.Night)
		{
			this.SpriteIdle.SetColor(new UnityEngine.Color(255f, 255f, 255f));
			this.SpriteReload01.SetColor(new UnityEngine.Color(255f, 255f, 255f));
			this.SpriteReload02.SetColor(new UnityEngine.Color(255f, 255f, 255f));
			this.SpriteReload03.SetColor(new UnityEngine.Color(255f, 255f, 255f));
			this.SpriteFire.SetColor(new UnityEngine.Color(255f, 255f, 255f));
			this.SpriteSwitch.SetColor(new UnityEngine.Color(255f, 255f, 255f));
		}
		else if (this.Night)
		{
			this.SpriteIdle.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 1f));
			this.SpriteReload01.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 1f));
			this.SpriteReload02.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 1f));
			this.SpriteReload03.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 1f));
			this.SpriteFire.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 1f));
			this.SpriteSwitch.SetColor(new UnityEngine.Color(0.7f, 0.7f, 0.7f, 1f));
		}
	}

	/// <summary>
	/// Skipped while this GameObject is inactive. It hides the other sprites, plays the switch
	/// sprite's animation 0 in reverse, and registers IdleAnimation for when it ends.
	/// </summary>
	public virtual void SwitchAnimation()
	{
		if (this.gameObject.active)
		{
			this.IdleAnim = false;
			this.SpriteIdle.gameObject.active = false;
			this.ReloadAnim = false;
			this.SpriteReload01.gameObject.active = false;
			this.SpriteReload02.gameObject.active = false;
			this.SpriteReload03.gameObject.active = false;
			this.FireAnim = false;
			this.SpriteFire.gameObject.active = false;
			this.SpriteSwitch.gameObject.active = true;
			this.SpriteSwitch.PlayAnimInReverse(0);
			this.SpriteSwitch.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(this.IdleAnimation));
		}
	}

	/// <summary>
	/// Shows the idle sprite without starting an animation. This makes it the end point for the
	/// switch, fire and reload chains.
	/// </summary>
	public virtual void IdleAnimation()
	{
		if (this.gameObject.active)
		{
			this.IdleAnim = true;
			this.SpriteIdle.gameObject.active = true;
			this.ReloadAnim = false;
			this.SpriteReload01.gameObject.active = false;
			this.SpriteReload02.gameObject.active = false;
			this.SpriteReload03.gameObject.active = false;
			this.FireAnim = false;
			this.SpriteFire.gameObject.active = false;
			this.SpriteSwitch.gameObject.active = false;
		}
	}

	/// <summary>
	/// Starts the reload chain: Reload01 leads to ReloadAnimation02, which leads to
	/// ReloadAnimation03, which leads to IdleAnimation. FireAnim is not changed here.
	/// </summary>
	public virtual void ReloadAnimation()
	{
		if (this.gameObject.active)
		{
			this.ReloadAnim = true;
			this.SpriteReload01.gameObject.active = true;
			this.SpriteReload02.gameObject.active = false;
			this.SpriteReload03.gameObject.active = false;
			this.IdleAnim = false;
			this.SpriteIdle.gameObject.active = false;
			this.SpriteFire.gameObject.active = false;
			this.SpriteSwitch.gameObject.active = false;
			this.SpriteReload01.PlayAnim(0);
			this.SpriteReload01.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(this.ReloadAnimation02));
		}
	}

	/// <summary>
	/// Called by Reload01's completion delegate. It has no active check, so it runs even if this
	/// GameObject was deactivated during the first stage.
	/// </summary>
	public virtual void ReloadAnimation02()
	{
		this.ReloadAnim = true;
		this.SpriteReload01.gameObject.active = false;
		this.SpriteReload02.gameObject.active = true;
		this.SpriteReload03.gameObject.active = false;
		this.IdleAnim = false;
		this.SpriteIdle.gameObject.active = false;
		this.SpriteFire.gameObject.active = false;
		this.SpriteSwitch.gameObject.active = false;
		this.SpriteReload02.PlayAnim(0);
		this.SpriteReload02.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(this.ReloadAnimation03));
	}

	/// <summary>
	/// When this GameObject is inactive, the chain ends here and the idle state is never entered.
	/// </summary>
	public virtual void ReloadAnimation03()
	{
		if (this.gameObject.active)
		{
			this.ReloadAnim = true;
			this.SpriteReload01.gameObject.active = false;
			this.SpriteReload02.gameObject.active = false;
			this.SpriteReload03.gameObject.active = true;
			this.IdleAnim = false;
			this.SpriteIdle.gameObject.active = false;
			this.SpriteFire.gameObject.active = false;
			this.SpriteSwitch.gameObject.active = false;
			this.SpriteReload03.PlayAnim(0);
			this.SpriteReload03.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(this.IdleAnimation));
		}
	}

	/// <summary>
	/// No active check. IdleAnimation runs when the fire animation completes.
	/// </summary>
	public virtual void FireAnimation()
	{
		this.FireAnim = true;
		this.SpriteFire.gameObject.active = true;
		this.IdleAnim = false;
		this.SpriteIdle.gameObject.active = false;
		this.ReloadAnim = false;
		this.SpriteReload01.gameObject.active = false;
		this.SpriteReload02.gameObject.active = false;
		this.SpriteReload03.gameObject.active = false;
		this.SpriteSwitch.gameObject.active = false;
		this.SpriteFire.PlayAnim(0);
		this.SpriteFire.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(this.IdleAnimation));
	}

	/// <summary>
	/// Plays the switch sprite forwards and clears every state flag. Because it registers no new
	/// delegate, the return to idle is left to whatever was registered before or to another call.
	/// </summary>
	public virtual void SwitchAnimationEnd()
	{
		if (this.gameObject.active)
		{
			this.IdleAnim = false;
			this.SpriteIdle.gameObject.active = false;
			this.ReloadAnim = false;
			this.SpriteReload01.gameObject.active = false;
			this.SpriteReload02.gameObject.active = false;
			this.SpriteReload03.gameObject.active = false;
			this.FireAnim = false;
			this.SpriteFire.gameObject.active = false;
			this.SpriteSwitch.gameObject.active = true;
			this.SpriteSwitch.PlayAnim(0);
		}
	}

	public virtual void Main()
	{
	}

}
