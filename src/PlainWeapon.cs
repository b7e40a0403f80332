/*
 * Drives a plain weapon's animation with five sprites: idle, before-fire, fire, after-fire and
 * switch. Its state methods show one sprite, hide the rest, and chain onward through completion
 * delegates. Firing runs before-fire, fire, after-fire, then idle. FireAnimation is a coroutine,
 * so it must be started with StartCoroutine. Night, set by NightColor, picks the tint that
 * SetHotColor, SpritesOpacity and SpritesOpacityBack restore.
 */
using System;
using Boo.Lang;
using System.Collections;
[System.Serializable]
public class PlainWeapon : UnityEngine.MonoBehaviour
{
	public bool IdleAnim;
	public bool ReloadAnim;
	/// <summary>
	/// Stays true from the fire stage until IdleAnimation01 or a switch method clears it. While it
	/// is true, a new FireAnimation call skips the before-fire stage.
	/// </summary>
	public bool FireAnim;
	private  int WeaponIdle;
	private  int WeaponReload;
	private  int WeaponFire;
	public PackedSprite SpriteIdle;
	public PackedSprite SpriteBeforeFire;
	public PackedSprite SpriteAfterFire;
	public PackedSprite SpriteFire;
	public PackedSprite SpriteSwitch;
	public bool Night;
	public virtual  void  Awake (){
		WeaponIdle = 1;
		WeaponReload = 0;
		WeaponFire = 2;
	}
	public virtual  void  NightColor (){
		SpriteIdle.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f) );
		SpriteBeforeFire.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f) );
		SpriteAfterFire.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f) );
		SpriteFire.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f) );
		SpriteSwitch.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f) );
		Night = true;
	}
	public virtual  IEnumerator  SetHotColor (){
		SpriteIdle.SetColor( new UnityEngine.Color ( 2, 0, 0) );
		// Here the red tint lasts 3 seconds before the idle sprite is restored according to Night.
		yield return  new UnityEngine.WaitForSeconds (3);
		 if ( !Night ) {
			SpriteIdle.SetColor( new UnityEngine.Color ( 255, 255, 255) );
		} else if ( Night ) {
			SpriteIdle.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f) );
		}
	}
	/// <summary>
	/// Coroutine that puts all five sprites at half alpha for InvisibleTime seconds and then
	/// restores full alpha in the tint that matches Night.
	/// </summary>
	public virtual  IEnumerator  SpritesOpacity ( float InvisibleTime ){
		 if ( !Night ) {
			SpriteIdle.SetColor( new UnityEngine.Color ( 255, 255, 255, 0.5f) );
			SpriteBeforeFire.SetColor( new UnityEngine.Color ( 255, 255, 255, 0.5f) );
			SpriteAfterFire.SetColor( new UnityEngine.Color ( 255, 255, 255, 0.5f) );
			SpriteFire.SetColor( new UnityEngine.Color ( 255, 255, 255, 0.5f) );
			SpriteSwitch.SetColor( new UnityEngine.Color ( 255, 255, 255, 0.5f) );
		} else if ( Night ) {
			SpriteIdle.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f, 0.5f) );
			SpriteBeforeFire.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f, 0.5f) );
			SpriteAfterFire.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f, 0.5f) );
			SpriteFire.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f, 0.5f) );
			SpriteSwitch.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f, 0.5f) );
		}
		yield return  new UnityEngine.WaitForSeconds (InvisibleTime);
		 if ( !Night ) {
			SpriteIdle.SetColor( new UnityEngine.Color ( 255, 255, 255) );
			SpriteBeforeFire.SetColor( new UnityEngine.Color ( 255, 255, 255) );
			SpriteAfterFire.SetColor( new UnityEngine.Color ( 255, 255, 255) );
			SpriteFire.SetColor( new UnityEngine.Color ( 255, 255, 255) );
			SpriteSwitch.SetColor( new UnityEngine.Color ( 255, 255, 255) );
		} else if ( Night ) {
			SpriteIdle.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f) );
			SpriteBeforeFire.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f) );
			SpriteAfterFire.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f) );
			SpriteFire.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f) );
			SpriteSwitch.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f) );
		}
	}
	/// <summary>
	/// Restores full alpha at once. A still-running SpritesOpacity will set the same colors again
	/// when its wait ends.
	/// </summary>
	public virtual  void  SpritesOpacityBack (){
		 if ( !Night ) {
			SpriteIdle.SetColor( new UnityEngine.Color ( 255, 255, 255) );
			SpriteBeforeFire.SetColor( new UnityEngine.Color ( 255, 255, 255) );
			SpriteAfterFire.SetColor( new UnityEngine.Color ( 255, 255, 255) );
			SpriteFire.SetColor( new UnityEngine.Color ( 255, 255, 255) );
			SpriteSwitch.SetColor( new UnityEngine.Color ( 255, 255, 255) );
		} else if ( Night ) {
			SpriteIdle.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f) );
			SpriteBeforeFire.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f) );
			SpriteAfterFire.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f) );
			SpriteFire.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f) );
			SpriteSwitch.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f) );
		}
	}
	public virtual  void  SwitchAnimation (){
		 if ( gameObject.active ) {
			IdleAnim = false;
			SpriteIdle.gameObject.active =  false;
			ReloadAnim = false;
			SpriteBeforeFire.gameObject.active =  false;
			SpriteAfterFire.gameObject.active =  false;
			FireAnim = false;
			SpriteFire.gameObject.active =  false;
			SpriteSwitch.gameObject.active =  true;
			// The switch animation plays in reverse, and its completion delegate then settles the
			// weapon in IdleAnimation01.
			SpriteSwitch.PlayAnimInReverse ( 0 );
			SpriteSwitch.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(IdleAnimation01));
		}
	}
	/// <summary>
	/// This resting state clears FireAnim, so the next FireAnimation call starts again from the
	/// before-fire stage.
	/// </summary>
	public virtual  void  IdleAnimation01 (){
		 if ( gameObject.active ) {
			IdleAnim = true;
			SpriteIdle.gameObject.active =  true;
			ReloadAnim = false;
			SpriteBeforeFire.gameObject.active =  false;
			SpriteAfterFire.gameObject.active =  false;
			FireAnim = false;
			SpriteFire.gameObject.active =  false;
			SpriteSwitch.gameObject.active =  false;
		}
	}
	public virtual  IEnumerator  FireAnimation (){
		SpriteFire.gameObject.active =  false;
		IdleAnim = false;
		SpriteIdle.gameObject.active =  false;
		ReloadAnim = false;
		SpriteBeforeFire.gameObject.active =  false;
		SpriteAfterFire.gameObject.active =  false;
		SpriteSwitch.gameObject.active =  false;
		// When FireAnim is false, the before-fire sprite plays for 0.5 seconds. FireAnim is then
		// set and FireAnimation01 is registered as that sprite's completion delegate.
		if ( !FireAnim ) {
			SpriteBeforeFire.gameObject.active =  true;
			SpriteBeforeFire.PlayAnim ( 0 );
			yield return  new UnityEngine.WaitForSeconds (0.5f);
			FireAnim = true;
			SpriteBeforeFire.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(FireAnimation01));
		}
		// After that wait FireAnim is true, so FireAnimation01 is also called directly at this
		// point. A call made while FireAnim was already true comes straight here without the
		// before-fire stage.
		if ( FireAnim ) {
			FireAnimation01 (); 
			FireAnim = true;
		}
	}
	/// <summary>
	/// Plays the fire animation, and when it completes IdleAnimation runs. IdleAnim is cleared
	/// here, so IdleAnimation will play the after-fire sprite.
	/// </summary>
	public virtual  void  FireAnimation01 (){
		FireAnim = true;
		SpriteFire.gameObject.active =  true;
		IdleAnim = false;
		SpriteIdle.gameObject.active =  false;
		ReloadAnim = false;
		SpriteBeforeFire.gameObject.active =  false;
		SpriteAfterFire.gameObject.active =  false;
		SpriteSwitch.gameObject.active =  false;
		SpriteFire.PlayAnim ( 0 );
		SpriteFire.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(IdleAnimation));
	}
	/// <summary>
	/// IdleAnim is not cleared here. If the weapon has already idled, the after-fire stage is
	/// skipped and IdleAnimation01 runs directly; otherwise after-fire plays and then idles.
	/// </summary>
	public virtual  void  IdleAnimation (){
		SpriteFire.gameObject.active =  false;
		SpriteIdle.gameObject.active =  false;
		ReloadAnim = false;
		SpriteBeforeFire.gameObject.active =  false;
		SpriteAfterFire.gameObject.active =  true;
		SpriteSwitch.gameObject.active =  false;
		 if ( !IdleAnim ) {
			SpriteAfterFire.PlayAnim ( 0 );
			SpriteAfterFire.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(IdleAnimation01));
		}
		 if ( IdleAnim ) {
			IdleAnimation01 (); 
		}
	}
	/// <summary>
	/// Plays the switch animation forwards with no completion delegate, so the switch sprite
	/// remains shown afterwards until another state method runs.
	/// </summary>
	public virtual  void  SwitchAnimationEnd (){
		 if ( gameObject.active ) {
			IdleAnim = false;
			SpriteIdle.gameObject.active =  false;
			ReloadAnim = false;
			SpriteBeforeFire.gameObject.active =  false;
			SpriteAfterFire.gameObject.active =  false;
			FireAnim = false;
			SpriteFire.gameObject.active =  false;
			SpriteSwitch.gameObject.active =  true;
			SpriteSwitch.PlayAnim ( 0 );
		}
	}
	public virtual  void  Main (){
	}
}
