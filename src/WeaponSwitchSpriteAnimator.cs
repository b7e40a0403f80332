/*
 * Switches a weapon's display among three sprites (idle, fire and switch), showing one per state.
 * FireAnimation and SwitchAnimation play their sprite and register IdleAnimation as its completion
 * handler, so both return to idle on their own. SwitchAnimation plays the switch sprite backwards
 * and SwitchAnimationEnd plays it forward. NightColor sets Night, which the opacity methods read
 * to restore either the full tint or the 0.7 grey tint.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WeaponSwitchSpriteAnimator : MonoBehaviour {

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
	 /// Read when restoring the tint. Within this class only NightColor changes it, setting it to
	 /// true.
	 /// </summary>
	 public bool Night;

	 public void Awake (){
		WeaponIdle = 1;
		WeaponReload = 0;
		WeaponFire = 2;
	}

	 public void NightColor (){
		SpriteIdle.SetColor(new Color (0.7f, 0.7f, 0.7f));
		SpriteFire.SetColor(new Color (0.7f, 0.7f, 0.7f));
		SpriteSwitch.SetColor(new Color (0.7f, 0.7f, 0.7f));
		Night = true;
	}

	 /// <summary>
	 /// Coroutine that gives all three sprites alpha 0.5 for InvisibleTime seconds. It then
	 /// restores full alpha using Night as it stands after the wait.
	 /// </summary>
	 public IEnumerator SpritesOpacity (float InvisibleTime){
		if(!Night){
			SpriteIdle.SetColor(new Color (255, 255, 255, 0.5f));
			SpriteFire.SetColor(new Color (255, 255, 255, 0.5f));
			SpriteSwitch.SetColor(new Color (255, 255, 255, 0.5f));
		}
		else if(Night){
			SpriteIdle.SetColor(new Color (0.7f, 0.7f, 0.7f, 0.5f));
			SpriteFire.SetColor(new Color (0.7f, 0.7f, 0.7f, 0.5f));
			SpriteSwitch.SetColor(new Color (0.7f, 0.7f, 0.7f, 0.5f));
		}
		yield return new WaitForSeconds (InvisibleTime);
		if(!Night){
			SpriteIdle.SetColor(new Color (255, 255, 255));
			SpriteFire.SetColor(new Color (255, 255, 255));
			SpriteSwitch.SetColor(new Color (255, 255, 255));
		}
		else if(Night){
			SpriteIdle.SetColor(new Color (0.7f, 0.7f, 0.7f));
			SpriteFire.SetColor(new Color (0.7f, 0.7f, 0.7f));
			SpriteSwitch.SetColor(new Color (0.7f, 0.7f, 0.7f));
		}
	}

	 /// <summary>
	 /// Same restore as the end of SpritesOpacity, without the wait.
	 /// </summary>
	 public void SpritesOpacityBack (){
		if(!Night){
			SpriteIdle.SetColor(new Color (255, 255, 255));
			SpriteFire.SetColor(new Color (255, 255, 255));
			SpriteSwitch.SetColor(new Color (255, 255, 255));
		}
		else if(Night){
			SpriteIdle.SetColor(new Color (0.7f, 0.7f, 0.7f));
			SpriteFire.SetColor(new Color (0.7f, 0.7f, 0.7f));
			SpriteSwitch.SetColor(new Color (0.7f, 0.7f, 0.7f));
		}
	}

	 /// <summary>
	 /// Guarded by the object's active flag, so a switch requested while the weapon is hidden
	 /// leaves the sprites unchanged.
	 /// </summary>
	 public void SwitchAnimation (){
		if(gameObject.active == true){
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		ReloadAnim = false;
		FireAnim = false;
		SpriteFire.gameObject.active = false;
		SpriteSwitch.gameObject.active = true;
		SpriteSwitch.PlayAnimInReverse(0);
		SpriteSwitch.SetAnimCompleteDelegate(IdleAnimation);
		}
	}

	 public void IdleAnimation (){
		if(gameObject.active == true){
		IdleAnim = true;
		SpriteIdle.gameObject.active = true;
		ReloadAnim = false;
		FireAnim = false;
		SpriteFire.gameObject.active = false;
		SpriteSwitch.gameObject.active = false;
		}
	}

	 /// <summary>
	 /// Not guarded, so it shows the fire sprite even while this object is inactive. On completion,
	 /// IdleAnimation swaps back to the idle sprite.
	 /// </summary>
	 public void FireAnimation (){
		SpriteFire.gameObject.active = true;
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		ReloadAnim = false;
		SpriteSwitch.gameObject.active = false;
		FireAnim = true;
		SpriteFire.PlayAnim(0);
		SpriteFire.SetAnimCompleteDelegate(IdleAnimation);
	}

	 /// <summary>
	 /// Plays the switch animation forward with no completion handler set here, so the switch
	 /// sprite stays up until another state method runs.
	 /// </summary>
	 public void SwitchAnimationEnd (){
		if(gameObject.active == true){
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
