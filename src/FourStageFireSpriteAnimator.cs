/*
 * Plays a four-part fire sequence across four sprites, showing one part at a time. Each step
 * registers the next step as its sprite's completion handler. One call to FireAnimation therefore
 * runs SpriteFire, SpriteFire01, SpriteFire02 and SpriteFire03 in order, then IdleAnimation, which
 * hides all four. NightColor tints only the first two sprites and sets Night.
 */
using UnityEngine;

[System.Serializable]
public class FourStageFireSpriteAnimator : MonoBehaviour {

	 public bool IdleAnim;

	 public bool ReloadAnim;

	 public bool FireAnim;

	 private int WeaponIdle;

	 private int WeaponReload;

	 private int WeaponFire;

	 public PackedSprite SpriteFire;

	 public PackedSprite SpriteFire01;

	 public PackedSprite SpriteFire02;

	 public PackedSprite SpriteFire03;

	 public bool Night;

	 public void Awake (){
		WeaponIdle = 1;
		WeaponReload = 0;
		WeaponFire = 2;
	}

	 public void NightColor(){
		SpriteFire.SetColor(new Color (0.7f, 0.7f, 0.7f));
		SpriteFire01.SetColor(new Color (0.7f, 0.7f, 0.7f));
		Night = true;
	}

	 /// <summary>
	 /// Hides every fire sprite, since there is no separate idle sprite. It is skipped while this
	 /// object is inactive, and in that case the last stage stays shown.
	 /// </summary>
	 public void IdleAnimation (){
		if(gameObject.active == true){
		IdleAnim = true;
		ReloadAnim = false;
		FireAnim = false;
		SpriteFire.gameObject.active = false;
		SpriteFire01.gameObject.active = false;
		SpriteFire02.gameObject.active = false;
		SpriteFire03.gameObject.active = false;
		}
	}

	 /// <summary>
	 /// Entry point of the chain. Calling it again shows the first stage and hides the other three.
	 /// </summary>
	 public void FireAnimation (){
		SpriteFire.gameObject.active = true;
		SpriteFire01.gameObject.active = false;
		SpriteFire02.gameObject.active = false;
		SpriteFire03.gameObject.active = false;
		IdleAnim = false;
		ReloadAnim = false;
		FireAnim = true;
		SpriteFire.PlayAnim(0);
		SpriteFire.SetAnimCompleteDelegate(FireAnimation01);
	}

	 /// <summary>
	 /// Second stage. Its completion handler moves on to FireAnimation02.
	 /// </summary>
	 public void FireAnimation01 (){
		SpriteFire.gameObject.active = false;
		SpriteFire01.gameObject.active = true;
		SpriteFire02.gameObject.active = false;
		SpriteFire03.gameObject.active = false;
		IdleAnim = false;
		ReloadAnim = false;
		FireAnim = true;
		SpriteFire01.PlayAnim(0);
		SpriteFire01.SetAnimCompleteDelegate(FireAnimation02);
	}

	 public void FireAnimation02 (){
		SpriteFire.gameObject.active = false;
		SpriteFire01.gameObject.active = false;
		SpriteFire02.gameObject.active = true;
		SpriteFire03.gameObject.active = false;
		IdleAnim = false;
		ReloadAnim = false;
		FireAnim = true;
		SpriteFire02.PlayAnim(0);
		SpriteFire02.SetAnimCompleteDelegate(FireAnimation03);
	}

	 /// <summary>
	 /// Last stage. Its completion hands control back to IdleAnimation.
	 /// </summary>
	 public void FireAnimation03 (){
		SpriteFire.gameObject.active = false;
		SpriteFire01.gameObject.active = false;
		SpriteFire02.gameObject.active = false;
		SpriteFire03.gameObject.active = true;
		IdleAnim = false;
		ReloadAnim = false;
		FireAnim = true;
		SpriteFire03.PlayAnim(0);
		SpriteFire03.SetAnimCompleteDelegate(IdleAnimation);
	}

}
