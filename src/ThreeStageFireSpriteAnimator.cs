/*
 * Plays a three-part fire sequence. FireAnimation plays SpriteFire, whose completion starts
 * FireAnimation01, then FireAnimation02, whose completion calls IdleAnimation to hide all three.
 * NightColor tints SpriteFire and SpriteFire01 and keeps no Night flag.
 */
using UnityEngine;

[System.Serializable]
public class ThreeStageFireSpriteAnimator : MonoBehaviour {

	 public bool IdleAnim;

	 public bool ReloadAnim;

	 public bool FireAnim;

	 private int WeaponIdle;

	 private int WeaponReload;

	 private int WeaponFire;

	 public PackedSprite SpriteFire;

	 public PackedSprite SpriteFire01;

	 public PackedSprite SpriteFire02;

	 public void Awake (){
		WeaponIdle = 1;
		WeaponReload = 0;
		WeaponFire = 2;
	}

	 public void NightColor(){
		SpriteFire.SetColor(new Color (0.7f, 0.7f, 0.7f));
		SpriteFire01.SetColor(new Color (0.7f, 0.7f, 0.7f));
	}


	 /// <summary>
	 /// Hides all three stages. It does nothing while this object is inactive.
	 /// </summary>
	 public void IdleAnimation (){
		if(gameObject.active == true){
		IdleAnim = true;
		ReloadAnim = false;
		FireAnim = false;
		SpriteFire.gameObject.active = false;
		SpriteFire01.gameObject.active = false;
		SpriteFire02.gameObject.active = false;
		}
	}

	 /// <summary>
	 /// Starts the chain by showing only SpriteFire and registering FireAnimation01 to run when it
	 /// completes.
	 /// </summary>
	 public void FireAnimation (){
		SpriteFire.gameObject.active = true;
		SpriteFire01.gameObject.active = false;
		SpriteFire02.gameObject.active = false;
		IdleAnim = false;
		ReloadAnim = false;
		FireAnim = true;
		SpriteFire.PlayAnim(0);
		SpriteFire.SetAnimCompleteDelegate(FireAnimation01);
	}

	 public void FireAnimation01 (){
		SpriteFire.gameObject.active = false;
		SpriteFire01.gameObject.active = true;
		SpriteFire02.gameObject.active = false;
		IdleAnim = false;
		ReloadAnim = false;
		FireAnim = true;
		SpriteFire01.PlayAnim(0);
		SpriteFire01.SetAnimCompleteDelegate(FireAnimation02);
	}

	 /// <summary>
	 /// Final stage, which hands back to IdleAnimation on completion.
	 /// </summary>
	 public void FireAnimation02 (){
		SpriteFire.gameObject.active = false;
		SpriteFire01.gameObject.active = false;
		SpriteFire02.gameObject.active = true;
		IdleAnim = false;
		ReloadAnim = false;
		FireAnim = true;
		SpriteFire02.PlayAnim(0);
		SpriteFire02.SetAnimCompleteDelegate(IdleAnimation);
	}

}
