/*
 * Drives the visible sprites of a weapon that fires an electric ball. Each state method shows one
 * of the idle, fire and switch sprites and hides the other two, while the ball sprite plays on its
 * own. The fire and reverse-switch animations register IdleAnimation as their sprite's completion
 * handler, so a shot or switch-in returns to idle by itself. NightColor sets the Night flag, and
 * the tint methods read it when restoring colour, so day and night each return to their own base
 * tint.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ElectricWeaponSpriteAnimator : MonoBehaviour {

	 public bool IdleAnim;

	 public bool ReloadAnim;

	 public bool FireAnim;

	 private int WeaponIdle;

	 private int WeaponReload;

	 private int WeaponFire;

	 public PackedSprite SpriteIdle;

	 public PackedSprite SpriteFire;

	 public PackedSprite SpriteSwitch;

	 public PackedSprite SpriteElectricBall;

	 /// <summary>
	 /// Set to true by NightColor, and nothing in this class clears it. SetHotColor and the opacity
	 /// methods read it to choose between the full tint and the 0.7 grey tint when restoring.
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
	 /// Coroutine, so it must be started with StartCoroutine. It tints only the idle sprite, waits
	 /// 2 seconds, then restores it. Night is read after the wait, so a NightColor call during
	 /// those 2 seconds gives the night tint.
	 /// </summary>
	 public IEnumerator SetHotColor (){
		SpriteIdle.SetColor(new Color (2, 0, 0));
		yield return new WaitForSeconds (2);
		if(!Night) SpriteIdle.SetColor(new Color (255, 255, 255));
		else if(Night) SpriteIdle.SetColor(new Color (0.7f, 0.7f, 0.7f));
	}

	 /// <summary>
	 /// Coroutine that gives the three weapon sprites alpha 0.5 for InvisibleTime seconds. It then
	 /// restores full alpha in the tint that matches Night at that moment. SpriteElectricBall is
	 /// not touched.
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
	 /// Restores the same colours as the end of SpritesOpacity, but without waiting. A
	 /// SpritesOpacity still running sets them again when its wait ends.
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
	 /// Shows the switch sprite, plays its animation backwards and registers IdleAnimation to run
	 /// when it completes, so the weapon settles into idle. It does nothing while this object is
	 /// inactive.
	 /// </summary>
	 public void SwitchAnimation (){
		if(gameObject.active == true){
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		ReloadAnim = false;
		SpriteElectricBall.gameObject.active = false;
		FireAnim = false;
		SpriteFire.gameObject.active = false;
		SpriteSwitch.gameObject.active = true;
		SpriteSwitch.PlayAnimInReverse(0);
		SpriteSwitch.SetAnimCompleteDelegate(IdleAnimation);
		}
	}

	 /// <summary>
	 /// Target of the fire and switch completion handlers. It leaves SpriteElectricBall as it is,
	 /// so a ball animation still playing is not cut off.
	 /// </summary>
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
	 /// Runs even while this object is inactive. When the fire animation completes, IdleAnimation
	 /// brings back the idle sprite.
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
	 /// Plays the ball animation independently of the weapon state. EndElectricAnimation hides the
	 /// ball again once the animation completes.
	 /// </summary>
	 public void ElectricBallAnimation (){
		if(gameObject.active == true){
			SpriteElectricBall.gameObject.active = true;
			SpriteElectricBall.PlayAnim(0);
			SpriteElectricBall.SetAnimCompleteDelegate(EndElectricAnimation);
		}
	}
	 public void EndElectricAnimation (){
		SpriteElectricBall.gameObject.active = false;
		}

	 /// <summary>
	 /// Plays the switch animation forward and registers no completion handler here, so the switch
	 /// sprite stays visible until another state method runs.
	 /// </summary>
	 public void SwitchAnimationEnd (){
		if(gameObject.active == true){
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		SpriteElectricBall.gameObject.active = false;
		ReloadAnim = false;
		FireAnim = false;
		SpriteFire.gameObject.active = false;
		SpriteSwitch.gameObject.active = true;
		SpriteSwitch.PlayAnim(0);
		}
	}

}
