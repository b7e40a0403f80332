/*
 * Plays a two-stage firing effect on two sprites. FireAnimation shows and plays SpriteFire and
 * registers FireAnimation01 as its completion delegate. FireAnimation01 swaps to SpriteFire01 and
 * chains to IdleAnimation, which hides both sprites. NightColor sets Night, and Night decides
 * which tint the opacity methods restore.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DualFireAnimator : MonoBehaviour
{
	/// <summary>
	/// Each step sets these flags so that exactly one of IdleAnim and FireAnim is true; ReloadAnim
	/// is only ever cleared here.
	/// </summary>
	public bool IdleAnim;
	public bool ReloadAnim;
	public bool FireAnim;
	private int WeaponIdle;
	private int WeaponReload;
	private int WeaponFire;
	
	
	// Sprites
	public PackedSprite SpriteFire;
	public PackedSprite SpriteFire01;
	
	public bool Night;
	
	public virtual void  Awake (){
		WeaponIdle = 1;
		WeaponReload = 0;
		WeaponFire = 2;
		
	}
	
	public virtual void NightColor (){
		SpriteFire.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteFire01.SetColor(new Color(0.7f,0.7f,0.7f));
		
		Night = true;
	}
	
	/// <summary>
	/// This is a coroutine, so it must be started with StartCoroutine. It sets half alpha on both
	/// sprites, waits InvisibleTime seconds, then restores full alpha with the same day or night
	/// tint.
	/// </summary>
	public virtual IEnumerator SpritesOpacity (float InvisibleTime){
		if(Night == false){
		SpriteFire.SetColor(new Color(255,255,255, 0.5f));
		SpriteFire01.SetColor(new Color(255,255,255, 0.5f));
		}
		else if(Night == true){
		SpriteFire.SetColor(new Color(0.7f,0.7f,0.7f, 0.5f));
		SpriteFire01.SetColor(new Color(0.7f,0.7f,0.7f, 0.5f));
		}
		
		yield return new WaitForSeconds(InvisibleTime);
		
		
		if(Night == false){
		SpriteFire.SetColor(new Color (255, 255, 255));
		SpriteFire01.SetColor(new Color (255, 255, 255));
		}
		else if(Night == true){
		SpriteFire.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteFire01.SetColor(new Color(0.7f,0.7f,0.7f));
		}
	}
	
	public virtual void SpritesOpacityBack (){
		if(Night == false){
		SpriteFire.SetColor(new Color (255, 255, 255));
		SpriteFire01.SetColor(new Color (255, 255, 255));
		}
		else if(Night == true){
		SpriteFire.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteFire01.SetColor(new Color(0.7f,0.7f,0.7f));
		}
	}
	
	public virtual void Start (){}
	
	public virtual void IdleAnimation (){
	
	// While this object is inactive the call does nothing, so the flags and the fire sprites keep
	// their current state.
	if(gameObject.active == true)
		{
		
		IdleAnim = true;
		ReloadAnim = false;
		FireAnim = false;
		
		SpriteFire.gameObject.active = false;
		SpriteFire01.gameObject.active = false;

		}
	
	}
	
	
	public virtual void FireAnimation (){
	
		SpriteFire.gameObject.active = true;
		SpriteFire01.gameObject.active = false;
		
		IdleAnim = false;
		ReloadAnim = false;
		FireAnim = true;
		
		SpriteFire.PlayAnim(0);
		SpriteFire.SetAnimCompleteDelegate(this.FireAnimation01);
	
	}
	
	public virtual void FireAnimation01 (){

		SpriteFire.gameObject.active = false;
		SpriteFire01.gameObject.active = true;
		
		IdleAnim = false;
		ReloadAnim = false;
		FireAnim = true;
		
		SpriteFire01.PlayAnim(0);
		SpriteFire01.SetAnimCompleteDelegate(this.IdleAnimation);
	
	}
}
