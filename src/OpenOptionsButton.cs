using System.Collections;
using System;

/// <summary>
/// Opens the options menu from the main menu after the press animation plays.
/// </summary>
[System.Serializable]
public class OpenOptionsButton : UnityEngine.MonoBehaviour
{
public UnityEngine.GameObject Button;
public PackedSprite ButtonSprite;
public UnityEngine.GameObject OptionsMenu;
public UnityEngine.GameObject MainMenu;

private GameManager manager;

public UnityEngine.AudioClip ButtonSound;


/////////////////////////////////////// 2 - Initialize ///////////////////////////////////////////
#region Initialize

//Initialize all
public virtual void  Start (){
ButtonSprite.PlayAnim(0);
manager = UnityEngine.Object.FindObjectOfType(typeof(GameManager)) as GameManager;
// The options menu is hidden at start, so the main menu alone is visible until this button is
// pressed.
OptionsMenu.transform.gameObject.SetActiveRecursively(false);
}
#endregion
/////////////////////////////////////// 2 - Initialize ///////////////////////////////////////////





/////////////////////////////////////// 3 - Button Update ///////////////////////////////////////////
#region Button Update
//Check if the Player chose the Button
public virtual void  Update ()
{
//Check if the object has a Button attached to it
if(Button){
// Every touch that begins this frame is tested, so a multi-finger tap can trigger more than one
// press.
foreach (UnityEngine.Touch finger in UnityEngine.Input.touches) {
UnityEngine.Ray screenPointToRay = UnityEngine.Camera.main.ScreenPointToRay(finger.position);
UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();

//Check if the Player started to touch the screen
if (finger.phase == UnityEngine.TouchPhase.Began) {
	if (UnityEngine.Physics.Raycast(screenPointToRay, out hit, 1000)){
		if (hit.collider.gameObject == Button) {
		//Start coroutine for Button pressed
		StartCoroutine (ButtonPress());
		}
	}
}
}
}
}
#endregion
/////////////////////////////////////// 3 - Button Update ///////////////////////////////////////////







/////////////////////////////////////// 5 - Button Pressed ///////////////////////////////////////////
#region Button Pressed

//Coroutine for ButtonPressed
public virtual IEnumerator  ButtonPress (){

UnityEngine.AudioSource.PlayClipAtPoint(ButtonSound, UnityEngine.Camera.main.transform.position);

ButtonSprite.PlayAnim(1);

// The half-second delay lets the pressed sprite show before the main menu is hidden.
yield return new UnityEngine.WaitForSeconds(0.5f);

ButtonSprite.PlayAnim(0);

// If this button sits under MainMenu, this coroutine stops here, so nothing that must run can
// follow.
MainMenu.transform.gameObject.SetActiveRecursively(false);
OptionsMenu.transform.gameObject.SetActiveRecursively(true);
}
#endregion
/////////////////////////////////////// 5 - Button Pressed ///////////////////////////////////////////
}
