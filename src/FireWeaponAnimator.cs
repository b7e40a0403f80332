/*
 * Drives a two-handed firing weapon's on-screen look by showing exactly one of four packed sprites
 * at a time: idle, two alternate fire sprites, and a switch sprite. State methods turn sprite
 * objects on and off, raise the matching IdleAnim/ReloadAnim/FireAnim flags, and chain back to
 * IdleAnimation through each sprite's animation-complete callback. Separate tint methods and
 * coroutines recolour all sprites, and they read the shared Night flag so every restore lands on
 * the current day or night tint.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FireWeaponAnimator : MonoBehaviour
{
    /// <summary>
    /// These flags mirror which sprite group the state methods last showed; they are public so
    /// other scripts can read the current state.
    /// </summary>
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
	
	/// <summary>
	/// Fixed codes assigned once at startup; no method in this class changes them afterwards.
	/// </summary>
	public virtual void Awake() {
		WeaponIdle = 1;
		WeaponReload = 0;
		WeaponFire = 2;
	}
	
	/// <summary>
	/// Coroutine: it tints only the idle sprite with Color(2,0,0) for four seconds, then restores
	/// the day or night tint. Night is read after the wait, so a NightColor call made during those
	/// four seconds is respected.
	/// </summary>
	public virtual IEnumerator SetHotColor()
    {
		SpriteIdle.SetColor(new Color(2F, 0F, 0F));
        yield return new WaitForSeconds(4);
		if(!Night)
			SpriteIdle.SetColor(new Color(255F, 255F, 255F));
		else if(Night)
			SpriteIdle.SetColor(new Color(0.7F, 0.7F, 0.7F));
    }
	
	/// <summary>
	/// Applies the 0.7 grey night tint to all four sprites and sets Night, which every later
	/// restore reads. Within this class, Night is only ever set to true.
	/// </summary>
	public virtual void NightColor()
    {
		SpriteIdle.SetColor(new Color(0.7F, 0.7F, 0.7F));
		SpriteFire.SetColor(new Color(0.7F, 0.7F, 0.7F));
		SpriteFire02.SetColor(new Color(0.7F, 0.7F, 0.7F));
		SpriteSwitch.SetColor(new Color(0.7F, 0.7F, 0.7F));
		Night = true;
    }
	
	/// <summary>
	/// Coroutine: it sets all four sprites to half alpha in the current tint, waits InvisibleTime
	/// seconds, then restores full alpha. For example, with InvisibleTime 2 the sprites stay at
	/// alpha 0.5 for two seconds.
	/// </summary>
	public virtual IEnumerator SpritesOpacity(float InvisibleTime)
    {
		if(!Night)
		{
			SpriteIdle.SetColor(new Color(255F, 255F, 255F, 0.5F));
			SpriteFire.SetColor(new Color(255F, 255F, 255F, 0.5F));
			SpriteFire02.SetColor(new Color(255F, 255F, 255F, 0.5F));
			SpriteSwitch.SetColor(new Color(255F, 255F, 255F, 0.5F));
		}
		else if(Night)
		{
			SpriteIdle.SetColor(new Color(0.7F, 0.7F, 0.7F, 0.5F));
			SpriteFire.SetColor(new Color(0.7F, 0.7F, 0.7F, 0.5F));
			SpriteFire02.SetColor(new Color(0.7F, 0.7F, 0.7F, 0.5F));
			SpriteSwitch.SetColor(new Color(0.7F, 0.7F, 0.7F, 0.5F));
		}
		yield return new WaitForSeconds(InvisibleTime);
		if(!Night)
		{
			SpriteIdle.SetColor(new Color(255F, 255F, 255F));
			SpriteFire.SetColor(new Color(255F, 255F, 255F));
			SpriteFire02.SetColor(new Color(255F, 255F, 255F));
			SpriteSwitch.SetColor(new Color(255F, 255F, 255F));
		}
		else if(Night)
		{
			SpriteIdle.SetColor(new Color(0.7F, 0.7F, 0.7F));
			SpriteFire.SetColor(new Color(0.7F, 0.7F, 0.7F));
			SpriteFire02.SetColor(new Color(0.7F, 0.7F, 0.7F));
			SpriteSwitch.SetColor(new Color(0.7F, 0.7F, 0.7F));
		}
    }
	
	/// <summary>
	/// Runs the same restore step as the end of SpritesOpacity, but at once and without any wait.
	/// </summary>
	public virtual void SpritesOpacityBack()
    {
		if(!Night)
		{
			SpriteIdle.SetColor(new Color(255F, 255F, 255F));
			SpriteFire.SetColor(new Color(255F, 255F, 255F));
			SpriteFire02.SetColor(new Color(255F, 255F, 255F));
			SpriteSwitch.SetColor(new Color(255F, 255F, 255F));
		}
		else if(Night)
		{
			SpriteIdle.SetColor(new Color(0.7F, 0.7F, 0.7F));
			SpriteFire.SetColor(new Color(0.7F, 0.7F, 0.7F));
			SpriteFire02.SetColor(new Color(0.7F, 0.7F, 0.7F));
			SpriteSwitch.SetColor(new Color(0.7F, 0.7F, 0.7F));
		}
    }
	
	/// <summary>
	/// Plays the switch sprite backwards and registers IdleAnimation as its completion callback, so
	/// the idle sprite appears when the reverse animation ends.
	/// </summary>
	public virtual void SwitchAnimation()
    {
        // When this object is inactive, the method does nothing, even if a completion callback
        // fires late.
        if (gameObject.active == true)
        {
            IdleAnim = false;
            SpriteIdle.gameObject.active = false;
            ReloadAnim = false;
            FireAnim = false;
            SpriteFire.gameObject.active = false;
			SpriteFire02.gameObject.active = false;
            SpriteSwitch.gameObject.active = true;

            SpriteSwitch.PlayAnimInReverse(0);
			SpriteSwitch.SetAnimCompleteDelegate(IdleAnimation);
        }
    }
	
	public virtual void IdleAnimation()
    {
        if (gameObject.active == true)
        {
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
	/// Shows the first fire sprite and plays it. IdleAnimation runs on completion. This method has
	/// no active-object guard.
	/// </summary>
	public virtual void FireAnimationLeft()
    {
        SpriteFire.gameObject.active = true;
		SpriteFire02.gameObject.active = false;
        IdleAnim = false;
        SpriteIdle.gameObject.active = false;
        ReloadAnim = false;
        SpriteSwitch.gameObject.active = false;
        FireAnim = true;

        SpriteFire.PlayAnim(0);
        SpriteFire.SetAnimCompleteDelegate(IdleAnimation);
    }
	
	/// <summary>
	/// Mirrors FireAnimationLeft but uses the second fire sprite; the caller decides which of the
	/// two to play.
	/// </summary>
	public virtual void FireAnimationLeft02()
    {
        SpriteFire.gameObject.active = false;
		SpriteFire02.gameObject.active = true;
        IdleAnim = false;
        SpriteIdle.gameObject.active = false;
        ReloadAnim = false;
        SpriteSwitch.gameObject.active = false;
        FireAnim = true;
		
		SpriteFire02.PlayAnim(0);
        SpriteFire02.SetAnimCompleteDelegate(IdleAnimation);
    }
	
	/// <summary>
	/// Plays the switch sprite forwards and registers no completion callback of its own.
	/// </summary>
	public virtual void SwitchAnimationEnd()
    {
        if (gameObject.active == true)
        {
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
