/*
 * Controls a weapon's idle sprite, switch sprite and two alternative fire sprites, showing one per
 * state. FireAnimation and FireAnimation02 each play their own fire sprite once and register
 * IdleAnimation as its completion handler, so either shot returns to idle. SwitchAnimation does
 * the same with the switch sprite played backwards. NightColor sets Night, and the tint coroutines
 * read it when restoring, so day and night each keep their base tint after a temporary red or
 * half-alpha effect.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WeaponSpriteAnimator4 : MonoBehaviour {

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

	 /// <summary>
	 /// Set by NightColor and read only when restoring colours. Nothing in this class sets it back
	 /// to false.
	 /// </summary>
	 public bool Night;

	 public void Awake (){
		WeaponIdle = 1;
		WeaponReload = 0;
		WeaponFire = 2;
	}

	 /// <summary>
	 /// Coroutine that tints the idle sprite for 4 seconds, then restores it using the value of
	 /// Night at the end of the wait.
	 /// </summary>
	 public IEnumerator SetHotColor (){
		SpriteIdle.SetColor(new Color (2, 0, 0));
		yield return new WaitForSeconds (4);
		if(!Night) SpriteIdle.SetColor(new Color (255, 255, 255));
		else if(Night) SpriteIdle.SetColor(new Color (0.7f, 0.7f, 0.7f));
	}

	 public void NightColor (){
		SpriteIdle.SetColor(new Color (0.7f, 0.7f, 0.7f));
		SpriteFire.SetColor(new Color (0.7f, 0.7f, 0.7f));
		SpriteFire02.SetColor(new Color (0.7f, 0.7f, 0.7f));
		SpriteSwitch.SetColor(new Color (0.7f, 0.7f, 0.7f));
		Night = true;
	}

	 /// <summary>
	 /// Coroutine that gives all four sprites alpha 0.5 for InvisibleTime seconds. It then restores
	 /// full alpha in the day or night tint, chosen by Night after the wait.
	 /// </summary>
	 public IEnumerator SpritesOpacity (float InvisibleTime){
		if(!Night){
			SpriteIdle.SetColor(new Color (255, 255, 255, 0.5f));
			SpriteFire.SetColor(new Color (255, 255, 255, 0.5f));
			SpriteFire02.SetColor(new Color (255, 255, 255, 0.5f));
			SpriteSwitch.SetColor(new Color (255, 255, 255, 0.5f));
		}
		else if(Night){
			SpriteIdle.SetColor(new Color (0.7f, 0.7f, 0.7f, 0.5f));
			SpriteFire.SetColor(new Color (0.7f, 0.7f, 0.7f, 0.5f));
			SpriteFire02.SetColor(new Color (0.7f, 0.7f, 0.7f, 0.5f));
			SpriteSwitch.SetColor(new Color (0.7f, 0.7f, 0.7f, 0.5f));
		}
		yield return new WaitForSeconds (InvisibleTime);
		if(!Night){
			SpriteIdle.SetColor(new Color (255, 255, 255));
			SpriteFire.SetColor(new Color (255, 255, 255));
			SpriteFire02.SetColor(new Color (255, 255, 255));
			SpriteSwitch.SetColor(new Color (255, 255, 255));
		}
		else if(Night){
			SpriteIdle.SetColor(new Color (0.7f, 0.7f, 0.7f));
			SpriteFire.SetColor(new Color (0.7f, 0.7f, 0.7f));
			SpriteFire02.SetColor(new Color (0.7f, 0.7f, 0.7f));
			SpriteSwitch.SetColor(new Color (0.7f, 0.7f, 0.7f));
		}
	}

	 /// <summary>
	 /// Restores the same colours at once. A SpritesOpacity still waiting reapplies them later.
	 /// </summary>
	 public void SpritesOpacityBack (){
		if(!Night){
			SpriteIdle.SetColor(new Color (255, 255, 255));
			SpriteFire.SetColor(new Color (255, 255, 255));
			SpriteFire02.SetColor(new Color (255, 255, 255));
			SpriteSwitch.SetColor(new Color (255, 255, 255));
		}
		else if(Night){
			SpriteIdle.SetColor(new Color (0.7f, 0.7f, 0.7f));
			SpriteFire.SetColor(new Color (0.7f, 0.7f, 0.7f));
			SpriteFire02.SetColor(new Color (0.7f, 0.7f, 0.7f));
			SpriteSwitch.SetColor(new Color (0.7f, 0.7f, 0.7f));
		}
	}

	 /// <summary>
	 /// Plays the switch animation in reverse, then runs IdleAnimation through the completion
	 /// handler. It is skipped while this object is inactive.
	 /// </summary>
	 public void SwitchAnimation (){
		if(gameObject.active == true){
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

	 /// <summary>
	 /// Completion target for both fire sprites and for the reverse switch. It acts only while this
	 /// object is active.
	 /// </summary>
	 public void IdleAnimation (){
		if(gameObject.active == true){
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
	 /// Hides SpriteFire02 so that only one fire sprite shows. It runs even while this object is
	 /// inactive.
	 /// </summary>
	 public void FireAnimation (){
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
	 /// Alternative shot using the second fire sprite. It mirrors FireAnimation with the roles of
	 /// SpriteFire and SpriteFire02 swapped.
	 /// </summary>
	 public void FireAnimation02 (){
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
	 /// Plays the switch animation forward with no completion handler set here, leaving the switch
	 /// sprite visible until another state method runs.
	 /// </summary>
	 public void SwitchAnimationEnd (){
		if(gameObject.active == true){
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
