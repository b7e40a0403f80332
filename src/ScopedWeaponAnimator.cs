/*
 * Drives a scoped weapon's on-screen look through nine packed sprites: idle, four reload stages,
 * fire, switch, scope and scope aim. Every state method leaves exactly one of these sprite objects
 * active and updates the IdleAnim/ReloadAnim/FireAnim flags. Multi-step sequences are chained
 * through animation-complete callbacks, which fire in order: reload runs stage 1 → 2 → 3 → 4 →
 * idle, scope-in runs scope → aim, scope-out runs scope reversed → idle, and switch-in runs switch
 * reversed → idle. Tint methods share the Night flag so that opacity restores return to the
 * current day or night colour.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ScopedWeaponAnimator : MonoBehaviour
{
    /// <summary>
    /// Public state flags that the state methods set to match the sprite group they show, for other
    /// scripts to read.
    /// </summary>
    public bool IdleAnim;
    public bool ReloadAnim;
    public bool FireAnim;
	private int WeaponIdle;
	private int WeaponReload;
	private int WeaponFire;	
	public PackedSprite SpriteIdle;
	/// <summary>
	/// These four reload stages are played strictly in order, one after another, by the
	/// ReloadAnimation methods.
	/// </summary>
	public PackedSprite SpriteReload01;
	public PackedSprite SpriteReload02;
	public PackedSprite SpriteReload03;
	public PackedSprite SpriteReload04;
	public PackedSprite SpriteFire;
	public PackedSprite SpriteSwitch;
	/// <summary>
	/// SpriteScope plays the scope-in and scope-out transitions, while SpriteScopeAim is held after
	/// scoping in.
	/// </summary>
	public PackedSprite SpriteScope;
	public PackedSprite SpriteScopeAim;
	public bool Night;
	
	/// <summary>
	/// Fixed codes assigned once at startup; no method in this class changes them afterwards.
	/// </summary>
	public virtual void Awake() {
		WeaponIdle = 1;
		WeaponReload = 0;
		WeaponFire = 2;
	}
	
	/// <summary>
	/// Sets the 0.7 grey night tint on eight sprites and raises Night. SpriteScopeAim is not part
	/// of these tint calls, nor of the opacity methods below.
	/// </summary>
	public virtual void NightColor()
    {
		SpriteIdle.SetColor(new Color(0.7F, 0.7F, 0.7F));
		SpriteReload01.SetColor(new Color(0.7F, 0.7F, 0.7F));
		SpriteReload02.SetColor(new Color(0.7F, 0.7F, 0.7F));
		SpriteReload03.SetColor(new Color(0.7F, 0.7F, 0.7F));
		SpriteReload04.SetColor(new Color(0.7F, 0.7F, 0.7F));
		SpriteFire.SetColor(new Color(0.7F, 0.7F, 0.7F));
		SpriteSwitch.SetColor(new Color(0.7F, 0.7F, 0.7F));
		SpriteScope.SetColor(new Color(0.7F, 0.7F, 0.7F));
		Night = true;
    }
	
	/// <summary>
	/// Coroutine: it drops eight sprites to half alpha in the current tint, waits InvisibleTime
	/// seconds, then restores full alpha.
	/// </summary>
	public virtual IEnumerator SpritesOpacity(float InvisibleTime)
    {
		if(!Night)
		{
			SpriteIdle.SetColor(new Color(255F, 255F, 255F, 0.5F));
			SpriteReload01.SetColor(new Color(255F, 255F, 255F, 0.5F));
			SpriteReload02.SetColor(new Color(255F, 255F, 255F, 0.5F));
			SpriteReload03.SetColor(new Color(255F, 255F, 255F, 0.5F));
			SpriteReload04.SetColor(new Color(255F, 255F, 255F, 0.5F));
			SpriteFire.SetColor(new Color(255F, 255F, 255F, 0.5F));
			SpriteSwitch.SetColor(new Color(255F, 255F, 255F, 0.5F));
			SpriteScope.SetColor(new Color(255F, 255F, 255F, 0.5F));
		}
		else if(Night)
		{
			SpriteIdle.SetColor(new Color(0.7F, 0.7F, 0.7F, 0.5F));
			SpriteReload01.SetColor(new Color(0.7F, 0.7F, 0.7F, 0.5F));
			SpriteReload02.SetColor(new Color(0.7F, 0.7F, 0.7F, 0.5F));
			SpriteReload03.SetColor(new Color(0.7F, 0.7F, 0.7F, 0.5F));
			SpriteReload04.SetColor(new Color(0.7F, 0.7F, 0.7F, 0.5F));
			SpriteFire.SetColor(new Color(0.7F, 0.7F, 0.7F, 0.5F));
			SpriteSwitch.SetColor(new Color(0.7F, 0.7F, 0.7F, 0.5F));
			SpriteScope.SetColor(new Color(0.7F, 0.7F, 0.7F, 0.5F));
		}
		// Night is checked again after the wait, so a NightColor call made during it decides which
		// tint is restored.
		yield return new WaitForSeconds(InvisibleTime);
		if(!Night)
		{
			SpriteIdle.SetColor(new Color(255F, 255F, 255F));
			SpriteReload01.SetColor(new Color(255F, 255F, 255F));
			SpriteReload02.SetColor(new Color(255F, 255F, 255F));
			SpriteReload03.SetColor(new Color(255F, 255F, 255F));
			SpriteReload04.SetColor(new Color(255F, 255F, 255F));
			SpriteFire.SetColor(new Color(255F, 255F, 255F));
			SpriteSwitch.SetColor(new Color(255F, 255F, 255F));
			SpriteScope.SetColor(new Color(255F, 255F, 255F));
		}
		else if(Night)
		{
			SpriteIdle.SetColor(new Color(0.7F, 0.7F, 0.7F));
			SpriteReload01.SetColor(new Color(0.7F, 0.7F, 0.7F));
			SpriteReload02.SetColor(new Color(0.7F, 0.7F, 0.7F));
			SpriteReload03.SetColor(new Color(0.7F, 0.7F, 0.7F));
			SpriteReload04.SetColor(new Color(0.7F, 0.7F, 0.7F));
			SpriteFire.SetColor(new Color(0.7F, 0.7F, 0.7F));
			SpriteSwitch.SetColor(new Color(0.7F, 0.7F, 0.7F));
			SpriteScope.SetColor(new Color(0.7F, 0.7F, 0.7F));
		}
    }
	
	/// <summary>
	/// Performs the same restore as the end of SpritesOpacity, but immediately, without waiting.
	/// </summary>
	public virtual void SpritesOpacityBack()
    {
		if(!Night)
		{
			SpriteIdle.SetColor(new Color(255F, 255F, 255F));
			SpriteReload01.SetColor(new Color(255F, 255F, 255F));
			SpriteReload02.SetColor(new Color(255F, 255F, 255F));
			SpriteReload03.SetColor(new Color(255F, 255F, 255F));
			SpriteReload04.SetColor(new Color(255F, 255F, 255F));
			SpriteFire.SetColor(new Color(255F, 255F, 255F));
			SpriteSwitch.SetColor(new Color(255F, 255F, 255F));
			SpriteScope.SetColor(new Color(255F, 255F, 255F));
		}
		else if(Night)
		{
			SpriteIdle.SetColor(new Color(0.7F, 0.7F, 0.7F));
			SpriteReload01.SetColor(new Color(0.7F, 0.7F, 0.7F));
			SpriteReload02.SetColor(new Color(0.7F, 0.7F, 0.7F));
			SpriteReload03.SetColor(new Color(0.7F, 0.7F, 0.7F));
			SpriteReload04.SetColor(new Color(0.7F, 0.7F, 0.7F));
			SpriteFire.SetColor(new Color(0.7F, 0.7F, 0.7F));
			SpriteSwitch.SetColor(new Color(0.7F, 0.7F, 0.7F));
			SpriteScope.SetColor(new Color(0.7F, 0.7F, 0.7F));
		}
    }
	
	/// <summary>
	/// Plays the switch sprite in reverse and hides every other sprite, including both scope
	/// sprites; IdleAnimation runs when the animation completes.
	/// </summary>
	public virtual void SwitchAnimation()
    {
        // This guard makes the call a no-op while the object is inactive, which also covers
        // callbacks that arrive after deactivation.
        if (gameObject.active == true)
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
            SpriteSwitch.gameObject.active = true;
			SpriteScope.gameObject.active = false;
			SpriteScopeAim.gameObject.active = false;

            SpriteSwitch.PlayAnimInReverse(0);
			SpriteSwitch.SetAnimCompleteDelegate(IdleAnimation);
        }
    }
	
 	/// <summary>
 	/// First half of scoping in: it plays the scope sprite forwards, and its completion hands over
 	/// to ScopeAim.
 	/// </summary>
 	public virtual void ScopeAnimationStart()
    {
        if (gameObject.active == true)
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
            SpriteSwitch.gameObject.active = false;
			SpriteScope.gameObject.active = true;
			SpriteScopeAim.gameObject.active = false;

            SpriteScope.PlayAnim(0);
			SpriteScope.SetAnimCompleteDelegate(ScopeAim);
        }
    }
	
	/// <summary>
	/// Shows the aim sprite and plays it without registering a completion callback, so the weapon
	/// stays in this view until another state method is called.
	/// </summary>
	public virtual void ScopeAim()
    {
		if (gameObject.active == true)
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
            SpriteSwitch.gameObject.active = false;
			SpriteScope.gameObject.active = false;
			SpriteScopeAim.gameObject.active = true;
			
			SpriteScopeAim.PlayAnim(0);
        }
    }

	/// <summary>
	/// Scope-out: it plays the scope sprite in reverse and then returns to idle.
	/// </summary>
	public virtual void ScopeAnimationEnd()
    {
        if (gameObject.active == true)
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
            SpriteSwitch.gameObject.active = false;
			SpriteScope.gameObject.active = true;
			SpriteScopeAim.gameObject.active = false;

            SpriteScope.PlayAnimInReverse(0);
			SpriteScope.SetAnimCompleteDelegate(IdleAnimation);
        }
    }
	
	/// <summary>
	/// The terminal state that most chains return to; it shows only the idle sprite and plays no
	/// animation.
	/// </summary>
	public virtual void IdleAnimation()
    {
        if (gameObject.active == true)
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
            SpriteSwitch.gameObject.active = false;
			SpriteScope.gameObject.active = false;
			SpriteScopeAim.gameObject.active = false;
        }
    }
	
	/// <summary>
	/// Starts the four-stage reload chain. Each stage shows one reload sprite, plays it, and
	/// registers the next stage as its completion callback, so a single call here runs stages 1 to
	/// 4 and ends in IdleAnimation. ReloadAnim stays true throughout.
	/// </summary>
	public virtual void ReloadAnimation()
    {
        if (gameObject.active == true)
        {
            ReloadAnim = true;
			SpriteReload01.gameObject.active = true;
			SpriteReload02.gameObject.active = false;
			SpriteReload03.gameObject.active = false;
			SpriteReload04.gameObject.active = false;
			IdleAnim = false;
            SpriteIdle.gameObject.active = false;
            SpriteFire.gameObject.active = false;
            SpriteSwitch.gameObject.active = false;
			SpriteScope.gameObject.active = false;
			SpriteScopeAim.gameObject.active = false;
			
			SpriteReload01.PlayAnim(0);
			SpriteReload01.SetAnimCompleteDelegate(ReloadAnimation02);
        }
    }
	
	/// <summary>
	/// Second reload stage; its completion callback starts stage three.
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
		SpriteSwitch.gameObject.active = false;
		SpriteScope.gameObject.active = false;
		SpriteScopeAim.gameObject.active = false;
		
		SpriteReload02.PlayAnim(0);
		SpriteReload02.SetAnimCompleteDelegate(ReloadAnimation03);
    }
	
	/// <summary>
	/// Third reload stage; its completion callback moves on to stage four.
	/// </summary>
	public virtual void ReloadAnimation03()
    {
        if (gameObject.active == true)
        {
            ReloadAnim = true;
			SpriteReload01.gameObject.active = false;
			SpriteReload02.gameObject.active = false;
			SpriteReload03.gameObject.active = true;
			SpriteReload04.gameObject.active = false;
			IdleAnim = false;
            SpriteIdle.gameObject.active = false;
            SpriteFire.gameObject.active = false;
            SpriteSwitch.gameObject.active = false;
			SpriteScope.gameObject.active = false;
			SpriteScopeAim.gameObject.active = false;
			
			SpriteReload03.PlayAnim(0);
			SpriteReload03.SetAnimCompleteDelegate(ReloadAnimation04);
        }
    }
	
	/// <summary>
	/// Last reload stage; its completion callback returns the weapon to IdleAnimation.
	/// </summary>
	public virtual void ReloadAnimation04()
    {
        if (gameObject.active == true)
        {
            ReloadAnim = true;
			SpriteReload01.gameObject.active = false;
			SpriteReload02.gameObject.active = false;
			SpriteReload03.gameObject.active = false;
			SpriteReload04.gameObject.active = true;
			IdleAnim = false;
            SpriteIdle.gameObject.active = false;
            SpriteFire.gameObject.active = false;
            SpriteSwitch.gameObject.active = false;
			SpriteScope.gameObject.active = false;
			SpriteScopeAim.gameObject.active = false;
			
			SpriteReload04.PlayAnim(0);
			SpriteReload04.SetAnimCompleteDelegate(IdleAnimation);
        }
    }
		
	/// <summary>
	/// Plays the single fire sprite and returns to idle on completion. Like ReloadAnimation02, it
	/// runs without the active-object check.
	/// </summary>
	public virtual void FireAnimation()
    {
        FireAnim = true;
        SpriteFire.gameObject.active = true;
        IdleAnim = false;
        SpriteIdle.gameObject.active = false;
        ReloadAnim = false;
		SpriteReload01.gameObject.active = false;
		SpriteReload02.gameObject.active = false;
		SpriteReload03.gameObject.active = false;
		SpriteReload04.gameObject.active = false;
        SpriteSwitch.gameObject.active = false;
		SpriteScope.gameObject.active = false;
		SpriteScopeAim.gameObject.active = false;
		
		SpriteFire.PlayAnim(0);
        SpriteFire.SetAnimCompleteDelegate(IdleAnimation);
    }
	
	/// <summary>
	/// Plays the switch sprite forwards with every other sprite hidden. It sets no completion
	/// callback of its own.
	/// </summary>
	public virtual void SwitchAnimationEnd()
    {
        if (gameObject.active == true)
        {
            SpriteIdle.gameObject.active = false;
            ReloadAnim = false;
			SpriteReload01.gameObject.active = false;
			SpriteReload02.gameObject.active = false;
			SpriteReload03.gameObject.active = false;
			SpriteReload04.gameObject.active = false;
			IdleAnim = false;
			SpriteScope.gameObject.active = false;
			SpriteScopeAim.gameObject.active = false;
            FireAnim = false;
            SpriteFire.gameObject.active = false;
            SpriteSwitch.gameObject.active = true;
			
            SpriteSwitch.PlayAnim(0);
        }
    }
}
