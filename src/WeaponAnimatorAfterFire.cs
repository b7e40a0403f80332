/*
 * Swaps which PackedSprite of a weapon is active to show switch, fire, after-fire and idle states,
 * and chains those states through animation-complete delegates. A shot runs FireAnimation, then
 * IdleAnimation on the after-fire sprite, then IdleAnimation01 on the idle sprite. SwitchAnimation
 * plays the switch sprite in reverse before reaching idle, while SwitchAnimationEnd plays it
 * forward and stops there. Night, set by NightColor, picks the 0.7 gray tint that the opacity
 * methods restore, so NightColor must run first for night tinting to survive them.
 */
using System;
using UnityEngine;

[Serializable]
public class WeaponAnimatorAfterFire : MonoBehaviour
{
	public bool IdleAnim;

	public bool ReloadAnim;

	public bool FireAnim;

	private int WeaponIdle;

	private int WeaponReload;

	private int WeaponFire;

	public PackedSprite SpriteIdle;

	public PackedSprite SpriteAfterFire;

	public PackedSprite SpriteFire;

	public PackedSprite SpriteSwitch;

	public bool Night;

	public WeaponAnimatorAfterFire() {}

	public virtual void Awake()
	{
		WeaponIdle = 1;
		WeaponReload = 0;
		WeaponFire = 2;
	}

	public virtual void NightColor()
	{
		SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteAfterFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f));
		Night = true;
	}

	/// <summary>
	/// Must be run with StartCoroutine. It sets all four sprites to half alpha in the current tint,
	/// waits InvisibleTime seconds, then restores full alpha. For example, with Night set and
	/// InvisibleTime 2, the sprites hold (0.7, 0.7, 0.7, 0.5) for two seconds, then (0.7, 0.7,
	/// 0.7).
	/// </summary>
	public virtual System.Collections.IEnumerator SpritesOpacity(float InvisibleTime)
	{
		if (!Night) {
			SpriteIdle.SetColor(new Color(255, 255, 255, 0.5f));
			SpriteAfterFire.SetColor(new Color(255, 255, 255, 0.5f));
			SpriteFire.SetColor(new Color(255, 255, 255, 0.5f));
			SpriteSwitch.SetColor(new Color(255, 255, 255, 0.5f));
		} else if (Night) {
			SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteAfterFire.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
		}
		yield return new WaitForSeconds(InvisibleTime);
		if (!Night) {
			SpriteIdle.SetColor(new Color(255, 255, 255));
			SpriteAfterFire.SetColor(new Color(255, 255, 255));
			SpriteFire.SetColor(new Color(255, 255, 255));
			SpriteSwitch.SetColor(new Color(255, 255, 255));
		} else if (Night) {
			SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteAfterFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f));
		}
	}

	/// <summary>
	/// Restores full alpha at once; a SpritesOpacity coroutine that is still waiting will set the
	/// same colors again when its wait ends.
	/// </summary>
	public virtual void SpritesOpacityBack()
	{
		if (!Night) {
			SpriteIdle.SetColor(new Color(255, 255, 255));
			SpriteAfterFire.SetColor(new Color(255, 255, 255));
			SpriteFire.SetColor(new Color(255, 255, 255));
			SpriteSwitch.SetColor(new Color(255, 255, 255));
		} else if (Night) {
			SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteAfterFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f));
		}
	}

	/// <summary>
	/// Does nothing while this object is inactive; otherwise it reverses the switch animation, then
	/// IdleAnimation01 shows the idle sprite.
	/// </summary>
	public virtual void SwitchAnimation()
	{
		if (gameObject.active) {
			IdleAnim = false;
			SpriteIdle.gameObject.active = false;
			ReloadAnim = false;
			SpriteAfterFire.gameObject.active = false;
			FireAnim = false;
			SpriteFire.gameObject.active = false;
			SpriteSwitch.gameObject.active = true;
			SpriteSwitch.PlayAnimInReverse(0);
			SpriteSwitch.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(IdleAnimation01));
		}
	}

	public virtual void IdleAnimation01()
	{
		if (gameObject.active) {
			IdleAnim = true;
			SpriteIdle.gameObject.active = true;
			ReloadAnim = false;
			SpriteAfterFire.gameObject.active = false;
			FireAnim = false;
			SpriteFire.gameObject.active = false;
			SpriteSwitch.gameObject.active = false;
		}
	}

	/// <summary>
	/// Unlike the switch and idle methods, this is not guarded by gameObject.active; it sets
	/// FireAnim true and registers IdleAnimation as the next step.
	/// </summary>
	public virtual void FireAnimation()
	{
		SpriteFire.gameObject.active = true;
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		ReloadAnim = false;
		SpriteAfterFire.gameObject.active = false;
		SpriteSwitch.gameObject.active = false;
		FireAnim = true;
		SpriteFire.PlayAnim(0);
		SpriteFire.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(IdleAnimation));
	}

	/// <summary>
	/// Despite the name, this shows SpriteAfterFire rather than SpriteIdle, sets IdleAnim true and
	/// leaves FireAnim as FireAnimation set it; IdleAnimation01 follows when the after-fire
	/// animation completes.
	/// </summary>
	public virtual void IdleAnimation()
	{
		SpriteFire.gameObject.active = false;
		IdleAnim = true;
		SpriteIdle.gameObject.active = false;
		ReloadAnim = false;
		SpriteAfterFire.gameObject.active = true;
		SpriteSwitch.gameObject.active = false;
		SpriteAfterFire.PlayAnim(0);
		SpriteAfterFire.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(IdleAnimation01));
	}

	/// <summary>
	/// Plays the switch sprite forward and sets no completion delegate of its own, so the switch
	/// sprite stays shown.
	/// </summary>
	public virtual void SwitchAnimationEnd()
	{
		if (gameObject.active) {
			IdleAnim = false;
			SpriteIdle.gameObject.active = false;
			ReloadAnim = false;
			SpriteAfterFire.gameObject.active = false;
			FireAnim = false;
			SpriteFire.gameObject.active = false;
			SpriteSwitch.gameObject.active = true;
			SpriteSwitch.PlayAnim(0);
		}
	}
}
