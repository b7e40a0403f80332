/*
 * Swaps which PackedSprite of a weapon is active to show switch, two-stage fire and idle states,
 * and chains the stages through animation-complete delegates. A shot runs FireAnimation on
 * SpriteFire, then FireAnimation02 on SpriteFire02, then IdleAnimation. SwitchAnimation plays the
 * switch sprite in reverse and ends in IdleAnimation, while SwitchAnimationEnd plays it forward
 * and stays on it. Night, set by NightColor, selects the 0.7 gray tint that SpritesOpacity and
 * SpritesOpacityBack put back, so NightColor must run before them.
 */
using System;
using UnityEngine;

[Serializable]
public class WeaponAnimatorDoubleFire : MonoBehaviour
{
	public bool IdleAnim;

	public bool ReloadAnim;

	public bool FireAnim;

	private int WeaponIdle;

	private int WeaponReload;

	private int WeaponFire;

	public PackedSprite SpriteIdle;

	public PackedSprite SpriteFire;

	public PackedSprite SpriteFire02;

	public PackedSprite SpriteSwitch;

	public bool Night;

	public WeaponAnimatorDoubleFire() {}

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
		SpriteFire02.SetColor(new Color(0.7f, 0.7f, 0.7f));
		SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f));
		Night = true;
	}

	/// <summary>
	/// Coroutine for StartCoroutine: it gives all four sprites half alpha for InvisibleTime
	/// seconds, then full alpha in the same tint. Night is read separately before and after the
	/// wait, so a NightColor call during the wait takes effect in the restored colors.
	/// </summary>
	public virtual System.Collections.IEnumerator SpritesOpacity(float InvisibleTime)
	{
		if (!Night) {
			SpriteIdle.SetColor(new Color(255, 255, 255, 0.5f));
			SpriteFire.SetColor(new Color(255, 255, 255, 0.5f));
			SpriteFire02.SetColor(new Color(255, 255, 255, 0.5f));
			SpriteSwitch.SetColor(new Color(255, 255, 255, 0.5f));
		} else if (Night) {
			SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteFire02.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
		}
		yield return new WaitForSeconds(InvisibleTime);
		if (!Night) {
			SpriteIdle.SetColor(new Color(255, 255, 255));
			SpriteFire.SetColor(new Color(255, 255, 255));
			SpriteFire02.SetColor(new Color(255, 255, 255));
			SpriteSwitch.SetColor(new Color(255, 255, 255));
		} else if (Night) {
			SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteFire02.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f));
		}
	}

	public virtual void SpritesOpacityBack()
	{
		if (!Night) {
			SpriteIdle.SetColor(new Color(255, 255, 255));
			SpriteFire.SetColor(new Color(255, 255, 255));
			SpriteFire02.SetColor(new Color(255, 255, 255));
			SpriteSwitch.SetColor(new Color(255, 255, 255));
		} else if (Night) {
			SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteFire02.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f));
		}
	}

	public virtual void SwitchAnimation()
	{
		if (gameObject.active) {
			IdleAnim = false;
			SpriteIdle.gameObject.active = false;
			ReloadAnim = false;
			FireAnim = false;
			SpriteFire.gameObject.active = false;
			SpriteFire02.gameObject.active = false;
			SpriteSwitch.gameObject.active = true;
			SpriteSwitch.PlayAnimInReverse(0);
			SpriteSwitch.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(IdleAnimation));
		}
	}

	/// <summary>
	/// Final state of both the fire chain and SwitchAnimation; while the object is inactive it
	/// changes nothing, so the flags keep their previous values.
	/// </summary>
	public virtual void IdleAnimation()
	{
		if (gameObject.active) {
			IdleAnim = true;
			SpriteIdle.gameObject.active = true;
			ReloadAnim = false;
			FireAnim = false;
			SpriteFire.gameObject.active = false;
			SpriteFire02.gameObject.active = false;
			SpriteSwitch.gameObject.active = false;
		}
	}

	/// <summary>
	/// Not guarded by gameObject.active. It shows only SpriteFire, sets FireAnim true and registers
	/// FireAnimation02 to run when this first stage completes.
	/// </summary>
	public virtual void FireAnimation()
	{
		SpriteFire.gameObject.active = true;
		SpriteFire02.gameObject.active = false;
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		ReloadAnim = false;
		SpriteSwitch.gameObject.active = false;
		FireAnim = true;
		SpriteFire.PlayAnim(0);
		SpriteFire.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(FireAnimation02));
	}

	/// <summary>
	/// Second fire stage. FireAnim stays true through it, and IdleAnimation clears it when
	/// SpriteFire02's animation completes, provided the object is still active.
	/// </summary>
	public virtual void FireAnimation02()
	{
		SpriteFire.gameObject.active = false;
		SpriteFire02.gameObject.active = true;
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		ReloadAnim = false;
		SpriteSwitch.gameObject.active = false;
		FireAnim = true;
		SpriteFire02.PlayAnim(0);
		SpriteFire02.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(IdleAnimation));
	}

	/// <summary>
	/// Plays the switch sprite forward and sets no completion delegate of its own.
	/// </summary>
	public virtual void SwitchAnimationEnd()
	{
		if (gameObject.active) {
			IdleAnim = false;
			SpriteIdle.gameObject.active = false;
			ReloadAnim = false;
			FireAnim = false;
			SpriteFire.gameObject.active = false;
			SpriteFire02.gameObject.active = false;
			SpriteSwitch.gameObject.active = true;
			SpriteSwitch.PlayAnim(0);
		}
	}
}
