/*
 * Sequences a weapon's sprite animations by keeping one PackedSprite visible at a time and
 * chaining each step through that sprite's completion delegate. A shot runs SpriteFire, then
 * SpriteFire02, then a four-part reload (SpriteReload01 to 04), then idle. SwitchAnimation plays
 * SpriteSwitch in reverse and feeds into the same reload chain, while SwitchAnimationEnd plays it
 * forward and chains nothing. The IdleAnim, ReloadAnim and FireAnim flags mirror the current step,
 * and Night, set by NightColor, picks the tint the opacity methods restore.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ReloadingWeaponAnimator : MonoBehaviour
{
	public bool IdleAnim;
	public bool ReloadAnim;
	public bool FireAnim;
	/// <summary>
	/// Cleared by ReloadAnimation and IdleAnimationYesAmmo; nothing in this class sets it true.
	/// </summary>
	public bool NoAmmo;
	
	private int WeaponIdle;
	private int WeaponReload;
	private int WeaponFire;
	
	
	// Sprites
	public PackedSprite SpriteIdle;
	public PackedSprite SpriteReload01;
	public PackedSprite SpriteReload02;
	public PackedSprite SpriteReload03;
	public PackedSprite SpriteReload04;
	public PackedSprite SpriteFire;
	public PackedSprite SpriteFire02;
	public PackedSprite SpriteSwitch;
	
	/// <summary>
	/// Set only by NightColor and never cleared here, so once the night tint is applied every later
	/// restore keeps it.
	/// </summary>
	public bool Night;
	
	public virtual void  Awake (){
		WeaponIdle = 1;
		WeaponReload = 0;
		WeaponFire = 2;
		
	}
	
	/// <summary>
	/// Tints all eight sprites, hidden ones included, so whichever sprite a later step shows
	/// already carries the night tint.
	/// </summary>
	public virtual void NightColor (){
		
		SpriteIdle.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteReload01.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteReload02.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteReload03.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteReload04.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteFire.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteFire02.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteSwitch.SetColor(new Color(0.7f,0.7f,0.7f));
		
		Night = true;
	}
	
	/// <summary>
	/// This is a coroutine and needs StartCoroutine. It applies half alpha to all eight sprites,
	/// waits InvisibleTime seconds, then reapplies full alpha. Night is read again after the wait,
	/// so if NightColor runs during the wait, the restore uses the night tint.
	/// </summary>
	public virtual IEnumerator SpritesOpacity (float InvisibleTime){
		if(Night == false){
		SpriteIdle.SetColor(new Color(255,255,255, 0.5f));
		SpriteReload01.SetColor(new Color(255,255,255, 0.5f));
		SpriteReload02.SetColor(new Color(255,255,255, 0.5f));
		SpriteReload03.SetColor(new Color(255,255,255, 0.5f));
		SpriteReload04.SetColor(new Color(255,255,255, 0.5f));
		SpriteFire.SetColor(new Color(255,255,255, 0.5f));
		SpriteFire02.SetColor(new Color(255,255,255, 0.5f));
		SpriteSwitch.SetColor(new Color(255,255,255, 0.5f));
		}
		else if(Night == true){
		SpriteIdle.SetColor(new Color(0.7f,0.7f,0.7f, 0.5f));
		SpriteReload01.SetColor(new Color(0.7f,0.7f,0.7f, 0.5f));
		SpriteReload02.SetColor(new Color(0.7f,0.7f,0.7f, 0.5f));
		SpriteReload03.SetColor(new Color(0.7f,0.7f,0.7f, 0.5f));
		SpriteReload04.SetColor(new Color(0.7f,0.7f,0.7f, 0.5f));
		SpriteFire.SetColor(new Color(0.7f,0.7f,0.7f, 0.5f));
		SpriteFire02.SetColor(new Color(0.7f,0.7f,0.7f, 0.5f));
		SpriteSwitch.SetColor(new Color(0.7f,0.7f,0.7f, 0.5f));
		}
		
		yield return new WaitForSeconds(InvisibleTime);
		
		
		if(Night == false){
		SpriteIdle.SetColor(new Color (255, 255, 255));
		SpriteReload01.SetColor(new Color (255, 255, 255));
		SpriteReload02.SetColor(new Color (255, 255, 255));
		SpriteReload03.SetColor(new Color (255, 255, 255));
		SpriteReload04.SetColor(new Color (255, 255, 255));
		SpriteFire.SetColor(new Color (255, 255, 255));
		SpriteFire02.SetColor(new Color (255, 255, 255));
		SpriteSwitch.SetColor(new Color (255, 255, 255));
		}
		else if(Night == true){
		SpriteIdle.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteReload01.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteReload02.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteReload03.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteReload04.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteFire.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteFire02.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteSwitch.SetColor(new Color(0.7f,0.7f,0.7f));
		}
	}
	
	/// <summary>
	/// This is the restore half of SpritesOpacity on its own and ends the half-alpha look at once.
	/// A SpritesOpacity coroutine that is still running will apply its restore again when its wait
	/// ends.
	/// </summary>
	public virtual void SpritesOpacityBack (){
		if(Night == false){
		SpriteIdle.SetColor(new Color (255, 255, 255));
		SpriteReload01.SetColor(new Color (255, 255, 255));
		SpriteReload02.SetColor(new Color (255, 255, 255));
		SpriteReload03.SetColor(new Color (255, 255, 255));
		SpriteReload04.SetColor(new Color (255, 255, 255));
		SpriteFire.SetColor(new Color (255, 255, 255));
		SpriteFire02.SetColor(new Color (255, 255, 255));
		SpriteSwitch.SetColor(new Color (255, 255, 255));
		}
		else if(Night == true){
		SpriteIdle.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteReload01.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteReload02.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteReload03.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteReload04.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteFire.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteFire02.SetColor(new Color(0.7f,0.7f,0.7f));
		SpriteSwitch.SetColor(new Color(0.7f,0.7f,0.7f));
		}
	}
	
	/// <summary>
	/// Hides every other sprite and plays SpriteSwitch backward, then chains into ReloadAnimation.
	/// A switch-in therefore runs through the whole reload and ends in idle.
	/// </summary>
	public virtual void SwitchAnimation (){
	
	if(gameObject.active == true)
		{
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		
		ReloadAnim = false;
		SpriteReload01.gameObject.active = false;
		SpriteReload02.gameObject.active = false;
		SpriteReload03.gameObject.active = false;
		SpriteReload04.gameObject.active = false;
		
		FireAnim = false;
		SpriteFire.gameObject.active = false;
		SpriteFire02.gameObject.active = false;
		SpriteSwitch.gameObject.active = true;
		
		SpriteSwitch.PlayAnimInReverse(0);
		SpriteSwitch.SetAnimCompleteDelegate(this.ReloadAnimation);
		}
	
	}
	
	/// <summary>
	/// Shows only SpriteIdle and registers no completion delegate, so the chain stops here until
	/// another method starts a new sequence.
	/// </summary>
	public virtual void IdleAnimation (){
	
	if(gameObject.active == true)
		{
		
		IdleAnim = true;
		SpriteIdle.gameObject.active = true;
		
		ReloadAnim = false;
		SpriteReload01.gameObject.active = false;
		SpriteReload02.gameObject.active = false;
		SpriteReload03.gameObject.active = false;
		SpriteReload04.gameObject.active = false;
		
		FireAnim = false;
		SpriteFire.gameObject.active = false;
		SpriteFire02.gameObject.active = false;
		SpriteSwitch.gameObject.active = false;
		
		}
	}
	
	/// <summary>
	/// ReloadAnimation also clears NoAmmo, but only while this object is active; clearing it here
	/// first means NoAmmo is false even if the reload is skipped.
	/// </summary>
	public virtual void IdleAnimationYesAmmo (){
	
	NoAmmo = false;
	
	ReloadAnimation();
	
	}
	
	/// <summary>
	/// First reload step. It shows only SpriteReload01 and chains to ReloadAnimation02. FireAnim is
	/// not touched here or in the later reload steps, so after a shot it stays true until
	/// IdleAnimation clears it.
	/// </summary>
	public virtual void ReloadAnimation (){
	
	if(gameObject.active == true)
		{
		
		ReloadAnim = true;
		SpriteReload01.gameObject.active = true;
		SpriteReload02.gameObject.active = false;
		SpriteReload03.gameObject.active = false;
		SpriteReload04.gameObject.active = false;
		
		IdleAnim = false;
		NoAmmo = false;
		SpriteIdle.gameObject.active = false;
		SpriteFire.gameObject.active = false;
		SpriteFire02.gameObject.active = false;
		SpriteSwitch.gameObject.active = false;
		
		SpriteReload01.PlayAnim(0);
		SpriteReload01.SetAnimCompleteDelegate(this.ReloadAnimation02);
		}
		
	}
	
	/// <summary>
	/// Reached when SpriteReload01 completes; moves visibility to SpriteReload02 and chains to
	/// ReloadAnimation03.
	/// </summary>
	public virtual void ReloadAnimation02 (){
		
		ReloadAnim = true;
		SpriteReload01.gameObject.active = false;
		SpriteReload02.gameObject.active = true;
		SpriteReload03.gameObject.active = false;
		SpriteReload04.gameObject.active = false;
		
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		SpriteFire.gameObject.active = false;
		SpriteFire02.gameObject.active = false;
		SpriteSwitch.gameObject.active = false;
		
		SpriteReload02.PlayAnim(0);
		
		SpriteReload02.SetAnimCompleteDelegate(this.ReloadAnimation03);

	}
	
	public virtual void ReloadAnimation03 (){
	// If this object is inactive when the call arrives, nothing changes and no further step is
	// chained, so SpriteReload02 stays the visible sprite.
	if(gameObject.active == true)
		{
		ReloadAnim = true;
		SpriteReload01.gameObject.active = false;
		SpriteReload02.gameObject.active = false;
		SpriteReload03.gameObject.active = true;
		SpriteReload04.gameObject.active = false;
		
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		SpriteFire.gameObject.active = false;
		SpriteFire02.gameObject.active = false;
		SpriteSwitch.gameObject.active = false;
		
		SpriteReload03.PlayAnim(0);
		
		SpriteReload03.SetAnimCompleteDelegate(this.ReloadAnimation04);
		}
	}
	
	/// <summary>
	/// Final reload step; its completion delegate is IdleAnimation, which closes the cycle.
	/// </summary>
	public virtual void ReloadAnimation04 (){
	
	if(gameObject.active == true)
		{
		ReloadAnim = true;
		SpriteReload01.gameObject.active = false;
		SpriteReload02.gameObject.active = false;
		SpriteReload03.gameObject.active = false;
		SpriteReload04.gameObject.active = true;
		
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		SpriteFire.gameObject.active = false;
		SpriteFire02.gameObject.active = false;
		SpriteSwitch.gameObject.active = false;
		
		SpriteReload04.PlayAnim(0);
		SpriteReload04.SetAnimCompleteDelegate(this.IdleAnimation);
		}
	}
	
	/// <summary>
	/// Starts a shot from any state: it hides everything except SpriteFire, and unlike most steps
	/// it has no active check.
	/// </summary>
	public virtual void FireAnimation (){
		
		FireAnim = true;
		SpriteFire.gameObject.active = true;
		SpriteFire02.gameObject.active = false;
		
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		
		ReloadAnim = false;
		SpriteReload01.gameObject.active = false;
		SpriteReload02.gameObject.active = false;
		SpriteReload03.gameObject.active = false;
		SpriteReload04.gameObject.active = false;
		
		SpriteSwitch.gameObject.active = false;
		
		SpriteFire.PlayAnim(0);
		SpriteFire.SetAnimCompleteDelegate(this.FireAnimation02);

	}
	
	/// <summary>
	/// Chains directly into ReloadAnimation. A shot that plays through runs FireAnimation,
	/// FireAnimation02, ReloadAnimation, ReloadAnimation02, 03 and 04, then IdleAnimation.
	/// </summary>
	public virtual void FireAnimation02 (){
		
		FireAnim = true;
		SpriteFire02.gameObject.active = true;
		SpriteFire.gameObject.active = false;
		
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		
		ReloadAnim = false;
		SpriteReload01.gameObject.active = false;
		SpriteReload02.gameObject.active = false;
		SpriteReload03.gameObject.active = false;
		SpriteReload04.gameObject.active = false;
		
		SpriteSwitch.gameObject.active = false;
		
		SpriteFire02.PlayAnim(0);
		SpriteFire02.SetAnimCompleteDelegate(this.ReloadAnimation);

	}
	
	/// <summary>
	/// Plays SpriteSwitch forward with every other sprite hidden and all three flags false; no
	/// completion delegate is registered here.
	/// </summary>
	public virtual void SwitchAnimationEnd (){
	
	if(gameObject.active == true)
		{
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		
		ReloadAnim = false;
		SpriteReload01.gameObject.active = false;
		SpriteReload02.gameObject.active = false;
		SpriteReload03.gameObject.active = false;
		SpriteReload04.gameObject.active = false;
		
		FireAnim = false;
		SpriteFire.gameObject.active = false;
		SpriteFire02.gameObject.active = false;
		SpriteSwitch.gameObject.active = true;
		
		SpriteSwitch.PlayAnim(0);
		}
	
	}
}
