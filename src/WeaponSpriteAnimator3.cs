/*
 * Drives a weapon's on-screen sprite animations by keeping exactly one of eight PackedSprite
 * objects active at a time and chaining their animations through completion delegates. The fire,
 * switch and reload sequences hand control to IdleAnimation when they finish, except
 * SwitchAnimationEnd, which stays on the switch sprite. Reload is a chain of five stages in which
 * stages 02 and 03 repeat, counted by ReloadCount, before stages 04 and 05 play. The colour
 * methods tint all eight sprites together, with the Night flag choosing between the normal tint
 * and the 0.7 grey one, and SpritesOpacity halving alpha for a set time.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WeaponSpriteAnimator3 : MonoBehaviour {

/// <summary>
/// The animation methods set these flags next to the sprites they show, so other code can read
/// which animation was last started; only the active sprite objects decide what is drawn.
/// </summary>
public bool IdleAnim;
public bool ReloadAnim;
public bool FireAnim;
int WeaponIdle;
int WeaponReload;
int WeaponFire;


public PackedSprite SpriteIdle;
public PackedSprite SpriteReload01;
public PackedSprite SpriteReload02;
public PackedSprite SpriteReload03;
public PackedSprite SpriteReload04;
public PackedSprite SpriteReload05;
public PackedSprite SpriteFire;
public PackedSprite SpriteSwitch;
/// <summary>
/// Counts passes through reload stage 03, which decides whether the chain loops back to stage 02 or
/// moves on to stage 04.
/// </summary>
public int ReloadCount;
/// <summary>
/// Set to true by NightColor, after which the opacity methods restore the grey 0.7 tint instead of
/// the normal one.
/// </summary>
public bool Night;


	public virtual void Awake ()
	{
		WeaponIdle = 1;
		WeaponReload = 0;
		WeaponFire = 2;
		// Starting at 0 gives the first reload its full number of loops through stages 02 and 03.
		ReloadCount = 0;
	}

	/// <summary>
	/// Tints every sprite grey and records the night state, so later opacity changes keep this tint
	/// instead of switching back to the normal one.
	/// </summary>
	public virtual void NightColor ()
	{
		SpriteIdle.SetColor (new Color ( 0.7f, 0.7f, 0.7f));
		SpriteReload01.SetColor (new Color( 0.7f, 0.7f, 0.7f));
		SpriteReload02.SetColor (new Color ( 0.7f, 0.7f, 0.7f));
		SpriteReload03.SetColor (new Color ( 0.7f, 0.7f, 0.7f));
		SpriteReload04.SetColor (new Color ( 0.7f, 0.7f, 0.7f));
		SpriteReload05.SetColor (new Color ( 0.7f, 0.7f, 0.7f));
		SpriteFire.SetColor (new Color ( 0.7f, 0.7f, 0.7f));
		SpriteSwitch.SetColor (new Color ( 0.7f, 0.7f, 0.7f));
		Night = true;
	}

	/// <summary>
	/// Runs as a coroutine, so it takes effect only when started through StartCoroutine; it sets
	/// alpha to 0.5 on all sprites, waits InvisibleTime seconds, then restores full alpha in the
	/// tint that Night selects.
	/// </summary>
	public virtual IEnumerator SpritesOpacity ( float InvisibleTime )
	{
		if ( !Night ) {
			SpriteIdle.SetColor (new Color ( 255f, 255f, 255f, 0.5f));
			SpriteReload01.SetColor (new Color( 255f, 255f, 255f, 0.5f));
			SpriteReload02.SetColor (new Color ( 255f, 255f, 255f, 0.5f));
			SpriteReload03.SetColor (new Color ( 255f, 255f, 255f, 0.5f));
			SpriteReload04.SetColor (new Color ( 255f, 255f, 255f, 0.5f));
			SpriteReload05.SetColor (new Color ( 255f, 255f, 255f, 0.5f));
			SpriteFire.SetColor (new Color ( 255f, 255f, 255f, 0.5f));
			SpriteSwitch.SetColor (new Color ( 255f, 255f, 255f, 0.5f));
		}
		else if ( Night ) {
			SpriteIdle.SetColor (new Color ( 0.7f, 0.7f, 0.7f, 0.5f));
			SpriteReload01.SetColor (new Color( 0.7f, 0.7f, 0.7f, 0.5f));
			SpriteReload02.SetColor (new Color ( 0.7f, 0.7f, 0.7f, 0.5f));
			SpriteReload03.SetColor (new Color ( 0.7f, 0.7f, 0.7f, 0.5f));
			SpriteReload04.SetColor (new Color ( 0.7f, 0.7f, 0.7f, 0.5f));
			SpriteReload05.SetColor (new Color ( 0.7f, 0.7f, 0.7f, 0.5f));
			SpriteFire.SetColor (new Color ( 0.7f, 0.7f, 0.7f, 0.5f));
			SpriteSwitch.SetColor (new Color ( 0.7f, 0.7f, 0.7f, 0.5f));
		}

		// The restore below runs only after this wait, and it reads Night again at that point, so
		// a NightColor call made during the wait is respected.
		yield return new WaitForSeconds ( InvisibleTime );

		if ( !Night ) {
			SpriteIdle.SetColor (new Color ( 255f, 255f, 255f));
			SpriteReload01.SetColor (new Color( 255f, 255f, 255f));
			SpriteReload02.SetColor (new Color ( 255f, 255f, 255f));
			SpriteReload03.SetColor (new Color ( 255f, 255f, 255f));
			SpriteReload04.SetColor (new Color ( 255f, 255f, 255f));
			SpriteReload05.SetColor (new Color ( 255f, 255f, 255f));
			SpriteFire.SetColor (new Color ( 255f, 255f, 255f));
			SpriteSwitch.SetColor (new Color ( 255f, 255f, 255f));
		}
		else if ( Night ) {
			SpriteIdle.SetColor (new Color ( 0.7f, 0.7f, 0.7f));
			SpriteReload01.SetColor (new Color( 0.7f, 0.7f, 0.7f));
			SpriteReload02.SetColor (new Color ( 0.7f, 0.7f, 0.7f));
			SpriteReload03.SetColor (new Color ( 0.7f, 0.7f, 0.7f));
			SpriteReload04.SetColor (new Color ( 0.7f, 0.7f, 0.7f));
			SpriteReload05.SetColor (new Color ( 0.7f, 0.7f, 0.7f));
			SpriteFire.SetColor (new Color ( 0.7f, 0.7f, 0.7f));
			SpriteSwitch.SetColor (new Color ( 0.7f, 0.7f, 0.7f));
		}
	}

	/// <summary>
	/// Restores full alpha at once, without waiting; a SpritesOpacity coroutine that is still
	/// waiting will still apply its own restore when its wait ends.
	/// </summary>
	public virtual void SpritesOpacityBack ()
	{
		if ( !Night ) {
			SpriteIdle.SetColor (new Color ( 255f, 255f, 255f));
			SpriteReload01.SetColor (new Color( 255f, 255f, 255f));
			SpriteReload02.SetColor (new Color ( 255f, 255f, 255f));
			SpriteReload03.SetColor (new Color ( 255f, 255f, 255f));
			SpriteReload04.SetColor (new Color ( 255f, 255f, 255f));
			SpriteReload05.SetColor (new Color ( 255f, 255f, 255f));
			SpriteFire.SetColor (new Color ( 255f, 255f, 255f));
			SpriteSwitch.SetColor (new Color ( 255f, 255f, 255f));
		}
		else if ( Night ) {
			SpriteIdle.SetColor (new Color ( 0.7f, 0.7f, 0.7f));
			SpriteReload01.SetColor (new Color( 0.7f, 0.7f, 0.7f));
			SpriteReload02.SetColor (new Color ( 0.7f, 0.7f, 0.7f));
			SpriteReload03.SetColor (new Color ( 0.7f, 0.7f, 0.7f));
			SpriteReload04.SetColor (new Color ( 0.7f, 0.7f, 0.7f));
			SpriteReload05.SetColor (new Color ( 0.7f, 0.7f, 0.7f));
			SpriteFire.SetColor (new Color ( 0.7f, 0.7f, 0.7f));
			SpriteSwitch.SetColor (new Color ( 0.7f, 0.7f, 0.7f));
		}
	}

	/// <summary>
	/// Hides every other sprite, shows the switch sprite and plays it backwards, then goes to idle;
	/// like most of these methods it does nothing while this GameObject is inactive.
	/// </summary>
	public virtual void SwitchAnimation ()
	{
		if ( gameObject.active ) {
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		ReloadAnim = false;
		SpriteReload01.gameObject.active = false;
		SpriteReload02.gameObject.active = false;
		SpriteReload03.gameObject.active = false;
		SpriteReload04.gameObject.active = false;
		SpriteReload05.gameObject.active = false;
		FireAnim = false;
		SpriteFire.gameObject.active = false;
		SpriteSwitch.gameObject.active = true;

		SpriteSwitch.PlayAnimInReverse (0);
		// When the reversed switch animation completes, IdleAnimation runs and hides the switch
		// sprite again.
		SpriteSwitch.SetAnimCompleteDelegate (IdleAnimation);
		}

	}

	/// <summary>
	/// Shows the static idle sprite without playing an animation, and ends the fire, switch and
	/// reload chains.
	/// </summary>
	public virtual void IdleAnimation ()
	{
		if ( gameObject.active ) {
		IdleAnim = true;
		SpriteIdle.gameObject.active = true;
		ReloadAnim = false;
		SpriteReload01.gameObject.active = false;
		SpriteReload02.gameObject.active = false;
		SpriteReload03.gameObject.active = false;
		SpriteReload04.gameObject.active = false;
		SpriteReload05.gameObject.active = false;
		FireAnim = false;
		SpriteFire.gameObject.active = false;
		SpriteSwitch.gameObject.active = false;
		}
	}

	/// <summary>
	/// Entry point of the reload chain: stage 01 plays, and its completion delegate starts stage
	/// 02.
	/// </summary>
	public virtual void ReloadAnimation ()
	{
		if ( gameObject.active ) {
		ReloadAnim = true;
		SpriteReload01.gameObject.active = true;
		SpriteReload02.gameObject.active = false;
		SpriteReload03.gameObject.active = false;
		SpriteReload04.gameObject.active = false;
		SpriteReload05.gameObject.active = false;
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		SpriteFire.gameObject.active = false;
		SpriteSwitch.gameObject.active = false;


		SpriteReload01.PlayAnim (0);
		SpriteReload01.SetAnimCompleteDelegate (ReloadAnimation02);
		}
	}

	/// <summary>
	/// Reached both from stage 01 and from stage 03 each time the loop repeats; it always hands on
	/// to stage 03.
	/// </summary>
	public virtual void ReloadAnimation02 ()
	{

		ReloadAnim = true;
		SpriteReload01.gameObject.active = false;
		SpriteReload02.gameObject.active = true;
		SpriteReload03.gameObject.active = false;
		SpriteReload04.gameObject.active = false;
		SpriteReload05.gameObject.active = false;
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		SpriteFire.gameObject.active = false;
		SpriteSwitch.gameObject.active = false;

		SpriteReload02.PlayAnim (0);
		SpriteReload02.SetAnimCompleteDelegate (ReloadAnimation03);
	}

	public virtual void ReloadAnimation03 ()
	{
		if ( gameObject.active ) {
		ReloadAnim = true;
		SpriteReload01.gameObject.active = false;
		SpriteReload02.gameObject.active = false;
		SpriteReload03.gameObject.active = true;
		SpriteReload04.gameObject.active = false;
		SpriteReload05.gameObject.active = false;
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		SpriteFire.gameObject.active = false;
		SpriteSwitch.gameObject.active = false;

		SpriteReload03.PlayAnim (0);
			// The decision is made when stage 03 starts. From a count of 0, the counts 0, 1, 2, 3
			// and 4 each loop back to stage 02 and leave the count at 5, so the sixth pass goes to
			// stage 04, and stages 02 and 03 each play six times.
			if ( ReloadCount < 5 ) {
				ReloadCount += 1;
				SpriteReload03.SetAnimCompleteDelegate (ReloadAnimation02);
			}
			else if ( ReloadCount >= 5 ) 
				SpriteReload03.SetAnimCompleteDelegate (ReloadAnimation04);
		}
	}

	public virtual void ReloadAnimation04 ()
	{
		if ( gameObject.active ) {
		// Resetting here, once the loop is over, gives the next reload the full loop count again.
		ReloadCount = 0;
		ReloadAnim = true;
		SpriteReload01.gameObject.active = false;
		SpriteReload02.gameObject.active = false;
		SpriteReload03.gameObject.active = false;
		SpriteReload04.gameObject.active = true;
		SpriteReload05.gameObject.active = false;
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		SpriteFire.gameObject.active = false;
		SpriteSwitch.gameObject.active = false;

		SpriteReload04.PlayAnim (0);
		SpriteReload04.SetAnimCompleteDelegate (ReloadAnimation05);
		}
	}	

	public virtual void ReloadAnimation05 ()
	{
		if ( gameObject.active ) {
		ReloadAnim = true;
		SpriteReload01.gameObject.active = false;
		SpriteReload02.gameObject.active = false;
		SpriteReload03.gameObject.active = false;
		SpriteReload04.gameObject.active = false;
		SpriteReload05.gameObject.active = true;
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		SpriteFire.gameObject.active = false;
		SpriteSwitch.gameObject.active = false;

		SpriteReload05.PlayAnim (0);
		// Stage 05 closes the reload chain by returning to the idle sprite.
		SpriteReload05.SetAnimCompleteDelegate (IdleAnimation);
		}
	}


	/// <summary>
	/// FireAnimation has no check on gameObject.active. It hides every reload stage, including
	/// SpriteReload05.
	/// </summary>
	public virtual void FireAnimation ()
	{
		FireAnim = true;
		SpriteFire.gameObject.active = true;
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		// Firing during a reload hides the reload stages but leaves ReloadCount unchanged, because
		// only Awake and ReloadAnimation04 set it back to 0, so the next reload's loop resumes
		// from that count.
		ReloadAnim = false;
		SpriteReload01.gameObject.active = false;
		SpriteReload02.gameObject.active = false;
		SpriteReload03.gameObject.active = false;
		SpriteReload04.gameObject.active = false;
		SpriteReload05.gameObject.active = false;
		SpriteSwitch.gameObject.active = false;

		SpriteFire.PlayAnim (0);
		// When the fire animation completes, control goes back to IdleAnimation, just as it does
		// after a switch or a full reload.
		SpriteFire.SetAnimCompleteDelegate (IdleAnimation);
	}
	

	/// <summary>
	/// This leaves only the switch sprite shown, and nothing moves on to idle when it finishes.
	/// Stage 05 is hidden here, as in SwitchAnimation.
	/// </summary>
	public virtual void SwitchAnimationEnd ()
	{
		if ( gameObject.active ) {
		IdleAnim = false;
		SpriteIdle.gameObject.active = false;
		ReloadAnim = false;
		SpriteReload01.gameObject.active = false;
		SpriteReload02.gameObject.active = false;
		SpriteReload03.gameObject.active = false;
		SpriteReload04.gameObject.active = false;
		SpriteReload05.gameObject.active = false;
		FireAnim = false;
		SpriteFire.gameObject.active = false;
		SpriteSwitch.gameObject.active = true;
	
		// Plays the switch sprite forwards, the opposite direction from SwitchAnimation, which
		// plays it in reverse.
		SpriteSwitch.PlayAnim (0);
		}
	}
}
