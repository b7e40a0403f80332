/*
 * Swaps which PackedSprite of a weapon is active to show switch, fire and idle states.
 * FireAnimation plays SpriteFire and registers IdleAnimation for its completion. SwitchAnimation
 * plays the switch sprite in reverse into idle, and SwitchAnimationEnd plays it forward. Night,
 * set by NightColor, makes the opacity methods restore the 0.7 gray tint instead of the day color.
 */
using System;
using UnityEngine;

[Serializable]
public class WeaponAnimatorSingleFire : MonoBehaviour
{
	public bool IdleAnim;

	public bool ReloadAnim;

	public bool FireAnim;

	private int WeaponIdle;

	private int WeaponReload;

	private int WeaponFire;

	public PackedSprite SpriteIdle;

	public PackedSprite SpriteFire;

	public PackedSprite SpriteSwitch;

	/// <summary>
	/// No method here clears it, so once NightColor runs, every later color reset in this class
	/// uses the 0.7 tint.
	/// </summary>
	public bool Night;

	public WeaponAnimatorSingleFire() {}

	public virtual void Awake()
	{
		WeaponIdle = 1;
		WeaponReload = 0;
		WeaponFire = 2;
	}

	public virtual void NightColor()
	{
		SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f));
		Night = true;
	}

	/// <summary>
	/// Coroutine for StartCoroutine. For example, with Night false and InvisibleTime 1.5, the three
	/// sprites hold alpha 0.5 for 1.5 seconds, then take the full-alpha day color.
	/// </summary>
	public virtual System.Collections.IEnumerator SpritesOpacity(float InvisibleTime)
	{
		if (!Night) {
			SpriteIdle.SetColor(new Color(255, 255, 255, 0.5f));
			SpriteFire.SetColor(new Color(255, 255, 255, 0.5f));
			SpriteSwitch.SetColor(new Color(255, 255, 255, 0.5f));
		} else if (Night) {
			SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
		}
		yield return new WaitForSeconds(InvisibleTime);
		if (!Night) {
			SpriteIdle.SetColor(new Color(255, 255, 255));
			SpriteFire.SetColor(new Color(255, 255, 255));
			SpriteSwitch.SetColor(new Color(255, 255, 255));
		} else if (Night) {
			SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f));
		}
	}

	/// <summary>
	/// Immediate form of the restore step in SpritesOpacity, for ending transparency before the
	/// wait runs out.
	/// </summary>
	public virtual void SpritesOpacityBack()
	{
		if (!Night) {
			SpriteIdle.SetColor(new Color(255, 255, 255));
			SpriteFire.SetColor(new Color(255, 255, 255));
			SpriteSwitch.SetColor(new Color(255, 255, 255));
		} else if (Night) {
			SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f));
		}
	}

	/// <summary>
	/// Skipped entirely while this object is inactive, so no sprite changes and no delegate is set.
	/// </summary>
	public virtual void SwitchAnimation()
	{
		if (gameObject.active) {
			IdleAnim = false;
			SpriteIdle.gameObject.active = false;
			ReloadAnim = false;
			FireAnim = false;
			SpriteFire.gameObject.active = false;
			SpriteSwitch.gameObject.active = true;
			SpriteSwitch.PlayAnimInReverse(0);
			SpriteSwitch.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(IdleAnimation));
		}
	}

	public virtual void IdleAnimation()
	{
		if (gameObject.active) {
			IdleAnim = true;
			SpriteIdle.gameObject.active = true;
			ReloadAnim = false;
			FireAnim = false;
			SpriteFire.gameObject.active = false;
			SpriteSwitch.gameObject.active = false;
		}
	}

	/// <summary>
	/// Runs even on an inactive object; only IdleAnimation checks the active state.
	/// </summary>
	public virtual void FireAnimation()
	{
		SpriteFire.gameObject.active = true;
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		ReloadAnim = false;
		SpriteSwitch.gameObject.active = false;
		FireAnim = true;
		SpriteFire.PlayAnim(0);
		SpriteFire.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(IdleAnimation));
	}

	public virtual void SwitchAnimationEnd()
	{
		if (gameObject.active) {
			IdleAnim = false;
			SpriteIdle.gameObject.active = false;
			ReloadAnim = false;
			FireAnim = false;
			SpriteFire.gameObject.active = false;
			SpriteSwitch.gameObject.active = true;
			SpriteSwitch.PlayAnim(0);
		}
	}
}
