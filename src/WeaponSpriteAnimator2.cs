/*
 * Drives a weapon's on-screen sprite animations by keeping one PackedSprite child visible at a
 * time and chaining their completion callbacks. A switch plays into idle, while a shot runs
 * SpriteFire, then a second stage chosen by GotNose, then SpriteFire03 and SpriteFire04, and
 * returns to idle. HitEnemyNose must be called before SpriteFire finishes for the nose stage to be
 * used. Night tinting and a timed half-transparency effect recolor all seven sprites, and the
 * opaque color they return to depends on Night.
 */
using UnityEngine;
using System.Collections;
[System.Serializable] public class WeaponSpriteAnimator2 : MonoBehaviour {
  /// <summary>
  /// These flags record which state the sprites are in. Each state method rewrites them alongside
  /// the sprite activation, so they match the visible sprite.
  /// </summary>
  public bool IdleAnim;
  public bool ReloadAnim;
  public bool FireAnim;
  /// <summary>
  /// Set by HitEnemyNose and read only when SpriteFire completes. IdleAnimation and both switch
  /// methods clear it, but FireAnimation does not, so a hit registered earlier in the shot still
  /// counts.
  /// </summary>
  public bool GotNose;
  private int WeaponIdle;
  private int WeaponReload;
  private int WeaponFire;
  public PackedSprite SpriteIdle;
  public PackedSprite SpriteFire;
  public PackedSprite SpriteFire02;
  public PackedSprite SpriteFire02NoNose;
  public PackedSprite SpriteFire03;
  public PackedSprite SpriteFire04;
  public PackedSprite SpriteSwitch;
  /// <summary>
  /// Once NightColor sets this, the opacity methods restore the 0.7 grey tint instead of full
  /// white. No method shown here sets it back to false.
  /// </summary>
  public bool Night;
  
  public virtual void Awake() {
    WeaponIdle = 1;
    WeaponReload = 0;
    WeaponFire = 2;
  }
  
  /// <summary>
  /// Applies the same 0.7 grey to every sprite, including inactive ones, so whichever sprite is
  /// shown later already carries the night tint.
  /// </summary>
  public virtual void NightColor() {
    SpriteIdle.SetColor(new Color(0.7f,0.7f,0.7f));
    SpriteFire.SetColor(new Color(0.7f,0.7f,0.7f));
    SpriteFire02.SetColor(new Color(0.7f,0.7f,0.7f));
    SpriteFire02NoNose.SetColor(new Color(0.7f,0.7f,0.7f));
    SpriteFire03.SetColor(new Color(0.7f,0.7f,0.7f));
    SpriteFire04.SetColor(new Color(0.7f,0.7f,0.7f));
    SpriteSwitch.SetColor(new Color(0.7f,0.7f,0.7f));
    Night = true;
  }
  
  /// <summary>
  /// Shows every sprite at alpha 0.5 for InvisibleTime seconds, then restores full opacity in the
  /// current day or night tint. For example, with InvisibleTime 2 the sprites stay half transparent
  /// for two seconds. Night is checked again after the wait, so a change during the wait affects
  /// the restored color.
  /// </summary>
  public virtual IEnumerator SpritesOpacity(float InvisibleTime) {
    if(Night == false) {
      SpriteIdle.SetColor(new Color(255,255,255,0.5f));
      SpriteFire.SetColor(new Color(255,255,255,0.5f));
      SpriteFire02.SetColor(new Color(255,255,255,0.5f));
      SpriteFire02NoNose.SetColor(new Color(255,255,255,0.5f));
      SpriteFire03.SetColor(new Color(255,255,255,0.5f));
      SpriteFire04.SetColor(new Color(255,255,255,0.5f));
      SpriteSwitch.SetColor(new Color(255,255,255,0.5f));
    } else if (Night == true) {
      SpriteIdle.SetColor(new Color(0.7f,0.7f,0.7f,0.5f));
      SpriteFire.SetColor(new Color(0.7f,0.7f,0.7f,0.5f));
      SpriteFire02.SetColor(new Color(0.7f,0.7f,0.7f,0.5f));
      SpriteFire02NoNose.SetColor(new Color(0.7f,0.7f,0.7f,0.5f));
      SpriteFire03.SetColor(new Color(0.7f,0.7f,0.7f,0.5f));
      SpriteFire04.SetColor(new Color(0.7f,0.7f,0.7f,0.5f));
      SpriteSwitch.SetColor(new Color(0.7f,0.7f,0.7f,0.5f));
    }
    // The three-argument Color constructor used after this wait sets alpha to 1, which undoes the
    // 0.5 alpha.
    yield return new WaitForSeconds(InvisibleTime);
    if(Night == false) {
      SpriteIdle.SetColor(new Color(255,255,255));
      SpriteFire.SetColor(new Color(255,255,255));
      SpriteFire02.SetColor(new Color(255,255,255));
      SpriteFire02NoNose.SetColor(new Color(255,255,255));
      SpriteFire03.SetColor(new Color(255,255,255));
      SpriteFire04.SetColor(new Color(255,255,255));
      SpriteSwitch.SetColor(new Color(255,255,255));
    } else if (Night == true) {
      SpriteIdle.SetColor(new Color(0.7f,0.7f,0.7f));
      SpriteFire.SetColor(new Color(0.7f,0.7f,0.7f));
      SpriteFire02.SetColor(new Color(0.7f,0.7f,0.7f));
      SpriteFire02NoNose.SetColor(new Color(0.7f,0.7f,0.7f));
      SpriteFire03.SetColor(new Color(0.7f,0.7f,0.7f));
      SpriteFire04.SetColor(new Color(0.7f,0.7f,0.7f));
      SpriteSwitch.SetColor(new Color(0.7f,0.7f,0.7f));
    }
  }
  
  /// <summary>
  /// Sets the same colors as the end of SpritesOpacity, but at once and without waiting.
  /// </summary>
  public virtual void SpritesOpacityBack() {
    if(Night == false) {
      SpriteIdle.SetColor(new Color(255,255,255));
      SpriteFire.SetColor(new Color(255,255,255));
      SpriteFire02.SetColor(new Color(255,255,255));
      SpriteFire02NoNose.SetColor(new Color(255,255,255));
      SpriteFire03.SetColor(new Color(255,255,255));
      SpriteFire04.SetColor(new Color(255,255,255));
      SpriteSwitch.SetColor(new Color(255,255,255));
    } else if (Night == true) {
      SpriteIdle.SetColor(new Color(0.7f,0.7f,0.7f));
      SpriteFire.SetColor(new Color(0.7f,0.7f,0.7f));
      SpriteFire02.SetColor(new Color(0.7f,0.7f,0.7f));
      SpriteFire02NoNose.SetColor(new Color(0.7f,0.7f,0.7f));
      SpriteFire03.SetColor(new Color(0.7f,0.7f,0.7f));
      SpriteFire04.SetColor(new Color(0.7f,0.7f,0.7f));
      SpriteSwitch.SetColor(new Color(0.7f,0.7f,0.7f));
    }
  }
  
  public virtual void HitEnemyNose() {
    GotNose = true;
  }
  
  /// <summary>
  /// If the weapon object is inactive, this does nothing. Otherwise it hides every other sprite,
  /// plays SpriteSwitch in reverse and hands control to IdleAnimation when that animation
  /// completes.
  /// </summary>
  public virtual void SwitchAnimation() {
    if(gameObject.active) {
      IdleAnim = false;
      SpriteIdle.gameObject.active = false;
      ReloadAnim = false ;
      GotNose = false;
      FireAnim = false ;
      SpriteFire.gameObject.active = false;
      SpriteFire02.gameObject.active = false;
      SpriteFire02NoNose.gameObject.active = false;
      SpriteFire03.gameObject.active = false;
      SpriteFire04.gameObject.active = false;
      SpriteSwitch.gameObject.active = true;
      SpriteSwitch.PlayAnimInReverse(0);
      // The completion delegate is what links the switch animation to idle. Without it,
      // SpriteSwitch would stay visible after playing.
      SpriteSwitch.SetAnimCompleteDelegate(this.IdleAnimation);
    }
  }
  
  /// <summary>
  /// This is the end state of both the switch chain and the fire chain. The activity guard keeps a
  /// callback that arrives while the weapon is hidden from showing the idle sprite again.
  /// </summary>
  public virtual void IdleAnimation() {
    if(gameObject.active) {
      IdleAnim = true;
      SpriteIdle.gameObject.active = true;
      ReloadAnim = false ;
      GotNose = false;
      FireAnim = false ;
      SpriteFire.gameObject.active = false;
      SpriteFire02.gameObject.active = false;
      SpriteFire02NoNose.gameObject.active = false;
      SpriteFire03.gameObject.active = false;
      SpriteFire04.gameObject.active = false;
      SpriteSwitch.gameObject.active = false;
    }
  }
  
  /// <summary>
  /// Starts the firing chain with SpriteFire. It has no activity guard, unlike the idle and switch
  /// methods.
  /// </summary>
  public virtual IEnumerator FireAnimation() {
    SpriteFire.gameObject.active = true;
    SpriteFire02.gameObject.active = false;
    SpriteFire02NoNose.gameObject.active = false;
    SpriteFire03.gameObject.active = false;
    SpriteFire04.gameObject.active = false;
    IdleAnim = false;
    SpriteIdle.gameObject.active = false;
    ReloadAnim = false ;
    SpriteSwitch.gameObject.active = false;
    FireAnim = true;
    SpriteFire.PlayAnim(0);
    // The completion handler is registered only after this 0.1 second wait.
    yield return new WaitForSeconds(0.1f);
    SpriteFire.SetAnimCompleteDelegate(this.FireAnimation02NoNose);
  }
  
  /// <summary>
  /// Chooses the second firing stage from GotNose. When false, it plays SpriteFire02NoNose. When
  /// true, it hands off to FireAnimation02, which plays SpriteFire02. Both branches continue to
  /// FireAnimation03.
  /// </summary>
  public virtual void FireAnimation02NoNose() {
    SpriteFire.gameObject.active = false;
    SpriteFire02.gameObject.active = false;
    SpriteFire03.gameObject.active = false;
    SpriteFire04.gameObject.active = false;
    IdleAnim = false;
    SpriteIdle.gameObject.active = false;
    ReloadAnim = false ;
    SpriteSwitch.gameObject.active = false;
    FireAnim = true ;
    if (GotNose == false) {
      SpriteFire02NoNose.gameObject.active = true;
      SpriteFire02NoNose.PlayAnim(0);
      SpriteFire02NoNose.SetAnimCompleteDelegate(this.FireAnimation03);
    }
    if (GotNose == true) {
      FireAnimation02();
    }
  }
  
  public virtual void FireAnimation02() {
    SpriteFire.gameObject.active = false;
    SpriteFire02.gameObject.active = true;
    SpriteFire02NoNose.gameObject.active = false;
    SpriteFire03.gameObject.active = false;
    SpriteFire04.gameObject.active = false;
    IdleAnim = false;
    SpriteIdle.gameObject.active = false;
    ReloadAnim = false ;
    SpriteSwitch.gameObject.active = false;
    FireAnim = true ;
    SpriteFire02.PlayAnim(0);
    SpriteFire02.SetAnimCompleteDelegate(this.FireAnimation03);
  }
  
  /// <summary>
  /// Third firing stage. Its completion leads to FireAnimation04.
  /// </summary>
  public virtual void FireAnimation03() {
    SpriteFire.gameObject.active = false;
    SpriteFire.gameObject.active = false;
    SpriteFire02.gameObject.active = false;
    SpriteFire02NoNose.gameObject.active = false;
    SpriteFire03.gameObject.active = true;
    SpriteFire04.gameObject.active = false;
    IdleAnim = false;
    SpriteIdle.gameObject.active = false;
    ReloadAnim = false ;
    SpriteSwitch.gameObject.active = false;
    FireAnim = true ;
    SpriteFire03.PlayAnim(0);
    SpriteFire03.SetAnimCompleteDelegate(this.FireAnimation04);
  }
  
  /// <summary>
  /// Final firing stage. Its completion returns the weapon to IdleAnimation.
  /// </summary>
  public virtual void FireAnimation04() {
    SpriteFire.gameObject.active = false;
    SpriteFire02.gameObject.active = false;
    SpriteFire02NoNose.gameObject.active = false;
    SpriteFire03.gameObject.active = false;
    SpriteFire04.gameObject.active = true;
    IdleAnim = false;
    SpriteIdle.gameObject.active = false;
    ReloadAnim = false ;
    SpriteSwitch.gameObject.active = false;
    FireAnim = true ;
    SpriteFire04.PlayAnim(0);
    SpriteFire04.SetAnimCompleteDelegate(this.IdleAnimation);
  }
  
  /// <summary>
  /// Plays SpriteSwitch forward with every other sprite hidden. It registers no completion handler
  /// itself, and it does nothing while the weapon object is inactive.
  /// </summary>
  public virtual void SwitchAnimationEnd() {
    if(gameObject.active) {
      IdleAnim = false;
      SpriteIdle.gameObject.active = false;
      ReloadAnim = false ;
      GotNose = false;
      FireAnim = false ;
      SpriteFire.gameObject.active = false;
      SpriteFire02.gameObject.active = false;
      SpriteFire02NoNose.gameObject.active = false;
      SpriteFire03.gameObject.active = false;
      SpriteFire04.gameObject.active = false;
      SpriteSwitch.gameObject.active = true;
      SpriteSwitch.PlayAnim(0);
    }
  }
}
