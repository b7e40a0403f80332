/*
 * Drives a laser weapon's on-screen animation by switching which PackedSprite child objects are
 * active and chaining animations through completion delegates. Each state method hides the other
 * sprites and sets the IdleAnim, ReloadAnim, FireAnim and AfterFire flags to match. Switching
 * plays the switch sprite in reverse and then rests in IdleAnimation01. Reloading plays the two
 * reload sprites in turn and then idles, and IdleAnimation plays the after-fire sprite before
 * idling. The Night flag, set by NightColor, decides which tint the color-restoring methods
 * reapply, and MaxDamage must be set before LaserBallAnimation scales the laser ball.
 */
using System;
using Boo.Lang;
using System.Collections;
[System.Serializable]
public class LaserWeapon : UnityEngine.MonoBehaviour
{
	public bool IdleAnim;
	public bool ReloadAnim;
	public bool FireAnim;
	/// <summary>
	/// Set when IdleAnimation starts the after-fire animation. Every other state method clears it,
	/// so a repeated IdleAnimation call does not restart that animation.
	/// </summary>
	public bool AfterFire;
	private  int WeaponIdle;
	private  int WeaponReload;
	private  int WeaponFire;
	public PackedSprite SpriteIdle;
	public PackedSprite SpriteBeforeFire;
	public PackedSprite SpriteAfterFire;
	public PackedSprite SpriteFire;
	public PackedSprite SpriteSwitch;
	public PackedSprite SpriteReload01;
	public PackedSprite SpriteReload02;
	/// <summary>
	/// Nothing in this class clears this flag. The color-restoring methods read it to choose the
	/// 0.7 gray tint over the normal tint.
	/// </summary>
	public bool Night;
	public PackedSprite LaserBall;
	/// <summary>
	/// This value is the divisor in LaserBallAnimation, and it is set through LaserBallMax or the
	/// Inspector.
	/// </summary>
	public float MaxDamage;
	public float ScaleValue;
	public virtual  void  Awake (){
		WeaponIdle = 1;
		WeaponReload = 0;
		WeaponFire = 2;
	}
	/// <summary>
	/// Dims only the idle, before-fire, after-fire, fire and switch sprites. The reload sprites and
	/// the laser ball keep their colors.
	/// </summary>
	public virtual  void  NightColor (){
		SpriteIdle.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f) );
		SpriteBeforeFire.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f) );
		SpriteAfterFire.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f) );
		SpriteFire.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f) );
		SpriteSwitch.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f) );
		Night = true;
	}
	/// <summary>
	/// This is a coroutine, so calling it without StartCoroutine runs nothing. It tints the idle
	/// sprite red for 4 seconds and then restores it to the tint that matches Night.
	/// </summary>
	public virtual  IEnumerator  SetHotColor (){
		SpriteIdle.SetColor( new UnityEngine.Color ( 2, 0, 0) );
		yield return  new UnityEngine.WaitForSeconds (4);
		 if ( !Night ) {
			SpriteIdle.SetColor( new UnityEngine.Color ( 255, 255, 255) );
		} else if ( Night ) {
			SpriteIdle.SetColor( new UnityEngine.Color ( 0.7f, 0.7f, 0.7f) );
		}
	}
	/// <summary>
	/// A coroutine that sets the five non-reload sprites to half alpha for InvisibleTime seconds,
	/// then restores them to full alpha in the tint that matches Night.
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
	/// Applies the same colors as the end of SpritesOpacity immediately. It does not stop a running
	/// SpritesOpacity, which still reapplies its colors when its wait ends.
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
	public virtual  void  LaserBallMax ( float MaxDamageLaser ){
		MaxDamage = MaxDamageLaser;
	}
	public virtual  void  LaserBallAnimation ( float damage ){
		 // Does nothing while this weapon's object is inactive. Otherwise the ball stays visible
		 // until a state method that hides it runs; FireAnimation does not hide it.
		 if ( gameObject.active ) {
			LaserBall.gameObject.active =  true;
			// The damage is scaled to a 0–4 range when it does not exceed MaxDamage. For example,
			// damage 25 with MaxDamage 100 gives 25/100*4 = 1. This is float division, so a
			// MaxDamage of 0 yields infinity or NaN instead of throwing.
			ScaleValue = damage / MaxDamage * 4;
			// The ball is drawn half as tall as it is wide, so a ScaleValue of 1 gives a scale of
			// (1, 0.5, 0).
			LaserBall.transform.localScale = new UnityEngine.Vector3 ( ScaleValue, ScaleValue / 2, 0 );
		}
	}
	public virtual  void  SwitchAnimation (){
		 if ( gameObject.active ) {
			IdleAnim = false;
			SpriteIdle.gameObject.active =  false;
			ReloadAnim = false;
			SpriteBeforeFire.gameObject.active =  false;
			SpriteAfterFire.gameObject.active =  false;
			SpriteReload01.gameObject.active =  false;
			SpriteReload02.gameObject.active =  false;
			FireAnim = false;
			AfterFire = false;
			SpriteFire.gameObject.active =  false;
			SpriteSwitch.gameObject.active =  true;
			LaserBall.gameObject.active =  false;
			// Plays switch animation 0 backwards. When it completes, the registered delegate moves
			// the weapon into IdleAnimation01.
			SpriteSwitch.PlayAnimInReverse ( 0 );
			SpriteSwitch.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(IdleAnimation01));
		}
	}
	/// <summary>
	/// This is the resting state that the switch, after-fire and second reload animations end in
	/// through their completion delegates. It shows only the idle sprite and sets IdleAnim.
	/// </summary>
	public virtual  void  IdleAnimation01 (){
		 if ( gameObject.active ) {
			IdleAnim = true;
			AfterFire = false;
			SpriteIdle.gameObject.active =  true;
			ReloadAnim = false;
			SpriteBeforeFire.gameObject.active =  false;
			SpriteAfterFire.gameObject.active =  false;
			FireAnim = false;
			SpriteFire.gameObject.active =  false;
			SpriteSwitch.gameObject.active =  false;
			SpriteReload01.gameObject.active =  false;
			SpriteReload02.gameObject.active =  false;
			LaserBall.gameObject.active =  false;
		}
	}
	/// <summary>
	/// Has no active check and registers no completion delegate. The fire sprite therefore stays on
	/// screen until another state method runs, and the laser ball is left as it was.
	/// </summary>
	public virtual  void  FireAnimation (){
		FireAnim = true;
		AfterFire = false;
		SpriteFire.gameObject.active =  true;
		IdleAnim = false;
		SpriteIdle.gameObject.active =  false;
		ReloadAnim = false;
		SpriteBeforeFire.gameObject.active =  false;
		SpriteAfterFire.gameObject.active =  false;
		SpriteReload01.gameObject.active =  false;
		SpriteReload02.gameObject.active =  false;
		SpriteSwitch.gameObject.active =  false;
		SpriteFire.PlayAnim ( 0 );
	}
	/// <summary>
	/// Shows the after-fire sprite and hides the laser ball. IdleAnim is cleared just above, so the
	/// branch below depends only on AfterFire.
	/// </summary>
	public virtual  void  IdleAnimation (){
		SpriteFire.gameObject.active =  false;
		IdleAnim = false;
		SpriteIdle.gameObject.active =  false;
		ReloadAnim = false;
		SpriteBeforeFire.gameObject.active =  false;
		SpriteAfterFire.gameObject.active =  true;
		SpriteReload01.gameObject.active =  false;
		SpriteReload02.gameObject.active =  false;
		SpriteSwitch.gameObject.active =  false;
		LaserBall.gameObject.active =  false;
		 // On the first call AfterFire is false, so the after-fire animation plays and then idles.
		 // A second call before IdleAnimation01 runs finds AfterFire true and leaves the animation
		 // playing.
		 if ( !IdleAnim && !AfterFire ) {
			AfterFire = true;
			SpriteAfterFire.PlayAnim ( 0 );
			SpriteAfterFire.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(IdleAnimation01));
		} else if ( IdleAnim ) {
			IdleAnimation01 (); 
		}
	}
	/// <summary>
	/// Plays the switch animation forwards without a completion delegate. The switch sprite stays
	/// shown when the animation ends until another state method is called.
	/// </summary>
	public virtual  void  SwitchAnimationEnd (){
		 if ( gameObject.active ) {
			IdleAnim = false;
			AfterFire = false;
			SpriteIdle.gameObject.active =  false;
			ReloadAnim = false;
			SpriteBeforeFire.gameObject.active =  false;
			SpriteAfterFire.gameObject.active =  false;
			FireAnim = false;
			SpriteFire.gameObject.active =  false;
			SpriteSwitch.gameObject.active =  true;
			SpriteReload01.gameObject.active =  false;
			SpriteReload02.gameObject.active =  false;
			LaserBall.gameObject.active =  false;
			SpriteSwitch.PlayAnim ( 0 );
		}
	}
	public virtual  void  ReloadAnimation (){
		 if ( gameObject.active ) {
			// Tints the first reload sprite red on every reload. Nothing in this class sets it
			// back.
			SpriteReload01.SetColor( new UnityEngine.Color ( 2, 0, 0) );
			AfterFire = false;
			ReloadAnim = true;
			SpriteReload01.gameObject.active =  true;
			SpriteReload02.gameObject.active =  false;
			IdleAnim = false;
			SpriteIdle.gameObject.active =  false;
			SpriteFire.gameObject.active =  false;
			SpriteSwitch.gameObject.active =  false;
			SpriteBeforeFire.gameObject.active =  false;
			SpriteAfterFire.gameObject.active =  false;
			LaserBall.gameObject.active =  false;
			SpriteReload01.PlayAnim ( 0 );
			// Chains the second reload stage so that it starts when the first reload animation
			// completes.
			SpriteReload01.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(ReloadAnimation02));
		}
	}
	/// <summary>
	/// Reached through SpriteReload01's completion delegate, and it runs without checking
	/// gameObject.active.
	/// </summary>
	public virtual  void  ReloadAnimation02 (){
		AfterFire = false;
		ReloadAnim = true;
		SpriteReload01.gameObject.active =  false;
		SpriteReload02.gameObject.active =  true;
		IdleAnim = false;
		SpriteIdle.gameObject.active =  false;
		SpriteFire.gameObject.active =  false;
		SpriteSwitch.gameObject.active =  false;
		SpriteBeforeFire.gameObject.active =  false;
		SpriteAfterFire.gameObject.active =  false;
		LaserBall.gameObject.active =  false;
		SpriteReload02.PlayAnim ( 0 );
		// Ends the reload sequence in the idle state once the second reload animation completes.
		SpriteReload02.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(IdleAnimation01));
	}
	public virtual  void  Main (){
	}
}
