/*
 * Swaps which PackedSprite of a weapon is active to show switch, three-stage fire and idle states,
 * and tints the idle sprite on demand. A shot chains FireAnimation, FireAnimation01 and
 * FireAnimation02 through animation-complete delegates, each showing one fire sprite, before
 * IdleAnimation. SwitchAnimation plays the switch sprite in reverse into idle, and
 * SwitchAnimationEnd plays it forward. NightColor sets a 0.9 gray tint and the Night flag, but the
 * opacity methods restore 0.7 under Night, so after any opacity call the sprites end darker than
 * NightColor left them. The SetHotColor methods recolor only SpriteIdle and ignore Night.
 */
using System;
using UnityEngine;

[Serializable]
public class WeaponAnimatorTripleFire : MonoBehaviour
{
	public bool IdleAnim;

	public bool ReloadAnim;

	public bool FireAnim;

	private int WeaponIdle;

	private int WeaponReload;

	private int WeaponFire;

	public PackedSprite SpriteIdle;

	public PackedSprite SpriteFire;

	public PackedSprite SpriteFire01;

	public PackedSprite SpriteFire02;

	public PackedSprite SpriteSwitch;

	public bool Night;

	public WeaponAnimatorTripleFire() {}

	public virtual void Awake()
	{
		WeaponIdle = 1;
		WeaponReload = 0;
		WeaponFire = 2;
	}

	public virtual void NightColor()
	{
		SpriteIdle.SetColor(new Color(0.9f, 0.9f, 0.9f));
		SpriteFire.SetColor(new Color(0.9f, 0.9f, 0.9f));
		SpriteFire01.SetColor(new Color(0.9f, 0.9f, 0.9f));
		SpriteFire02.SetColor(new Color(0.9f, 0.9f, 0.9f));
		SpriteSwitch.SetColor(new Color(0.9f, 0.9f, 0.9f));
		Night = true;
	}

	/// <summary>
	/// Coroutine for StartCoroutine: all five sprites go to half alpha, wait InvisibleTime seconds,
	/// then return to full alpha, using 0.7 gray under Night.
	/// </summary>
	public virtual System.Collections.IEnumerator SpritesOpacity(float InvisibleTime)
	{
		if (!Night) {
			SpriteIdle.SetColor(new Color(255, 255, 255, 0.5f));
			SpriteFire.SetColor(new Color(255, 255, 255, 0.5f));
			SpriteFire01.SetColor(new Color(255, 255, 255, 0.5f));
			SpriteFire02.SetColor(new Color(255, 255, 255, 0.5f));
			SpriteSwitch.SetColor(new Color(255, 255, 255, 0.5f));
		} else if (Night) {
			SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteFire01.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteFire02.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
			SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f, 0.5f));
		}
		yield return new WaitForSeconds(InvisibleTime);
		if (!Night) {
			SpriteIdle.SetColor(new Color(255, 255, 255));
			SpriteFire.SetColor(new Color(255, 255, 255));
			SpriteFire01.SetColor(new Color(255, 255, 255));
			SpriteFire02.SetColor(new Color(255, 255, 255));
			SpriteSwitch.SetColor(new Color(255, 255, 255));
		} else if (Night) {
			SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteFire01.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteFire02.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f));
		}
	}

	public virtual void SpritesOpacityBack()
	{
		if (!Night) {
			SpriteIdle.SetColor(new Color(255, 255, 255));
			SpriteFire.SetColor(new Color(255, 255, 255));
			SpriteFire01.SetColor(new Color(255, 255, 255));
			SpriteFire02.SetColor(new Color(255, 255, 255));
			SpriteSwitch.SetColor(new Color(255, 255, 255));
		} else if (Night) {
			SpriteIdle.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteFire.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteFire01.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteFire02.SetColor(new Color(0.7f, 0.7f, 0.7f));
			SpriteSwitch.SetColor(new Color(0.7f, 0.7f, 0.7f));
		}
	}

	/// <summary>
	/// Reverses the switch animation only while this object is active, landing on IdleAnimation.
	/// </summary>
	public virtual void SwitchAnimation()
	{
		if (gameObject.active) {
			IdleAnim = false;
			SpriteIdle.gameObject.active = false;
			ReloadAnim = false;
			FireAnim = false;
			SpriteFire.gameObject.active = false;
			SpriteFire01.gameObject.active = false;
			SpriteFire02.gameObject.active = false;
			SpriteSwitch.gameObject.active = true;
			SpriteSwitch.PlayAnimInReverse(0);
			SpriteSwitch.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(IdleAnimation));
		}
	}

	/// <summary>
	/// Coroutine for StartCoroutine: it tints SpriteIdle (2, 0, 0) for 5 seconds, then sets (255,
	/// 255, 255) whatever Night is. A SetHotColorAmmo or SetHotColorNoAmmo call made during the
	/// wait is overwritten when the wait ends.
	/// </summary>
	public virtual System.Collections.IEnumerator SetHotColor()
	{
		SpriteIdle.SetColor(new Color(2, 0, 0));
		yield return new WaitForSeconds(5);
		SpriteIdle.SetColor(new Color(255, 255, 255));
	}

	/// <summary>
	/// Same tint as SetHotColor but with no timed revert; it stays until SetHotColorAmmo or another
	/// color call.
	/// </summary>
	public virtual void SetHotColorNoAmmo()
	{
		SpriteIdle.SetColor(new Color(2, 0, 0));
	}

	public virtual void SetHotColorAmmo()
	{
		SpriteIdle.SetColor(new Color(255, 255, 255));
	}

	/// <summary>
	/// Ends both chains; while the object is inactive it changes nothing, so FireAnim can stay true
	/// after a shot.
	/// </summary>
	public virtual void IdleAnimation()
	{
		if (gameObject.active) {
			IdleAnim = true;
			SpriteIdle.gameObject.active = true;
			ReloadAnim = false;
			FireAnim = false;
			SpriteFire.gameObject.active = false;
			SpriteFire01.gameObject.active = false;
			SpriteFire02.gameObject.active = false;
			SpriteSwitch.gameObject.active = false;
		}
	}

	/// <summary>
	/// First of three fire stages. Each stage activates only its own fire sprite, keeps FireAnim
	/// true and registers the next stage, with FireAnimation02 handing off to IdleAnimation.
	/// </summary>
	public virtual void FireAnimation()
	{
		SpriteFire.gameObject.active = true;
		SpriteFire01.gameObject.active = false;
		SpriteFire02.gameObject.active = false;
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		ReloadAnim = false;
		SpriteSwitch.gameObject.active = false;
		FireAnim = true;
		SpriteFire.PlayAnim(0);
		SpriteFire.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(FireAnimation01));
	}

	public virtual void FireAnimation01()
	{
		SpriteFire.gameObject.active = false;
		SpriteFire01.gameObject.active = true;
		SpriteFire02.gameObject.active = false;
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		ReloadAnim = false;
		SpriteSwitch.gameObject.active = false;
		FireAnim = true;
		SpriteFire01.PlayAnim(0);
		SpriteFire01.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(FireAnimation02));
	}

	public virtual void FireAnimation02()
	{
		SpriteFire.gameObject.active = false;
		SpriteFire01.gameObject.active = false;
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
			SpriteFire01.gameObject.active = false;
			SpriteFire02.gameObject.active = false;
			SpriteSwitch.gameObject.active = true;
			SpriteSwitch.PlayAnim(0);
		}
	}
}
