using System.Collections;
using System;

/// <summary>
/// Swaps from the main menu to the help menu after the press animation plays, despite the class
/// name.
/// </summary>
[System.Serializable]
public class CloseHelpButton : UnityEngine.MonoBehaviour
{

public UnityEngine.GameObject Button;
public PackedSprite ButtonSprite;
public UnityEngine.GameObject HelpMenu;
public UnityEngine.GameObject MainMenu;

private GameManager manager;

public UnityEngine.AudioClip ButtonSound;


/////////////////////////////////////// 2 - Initialize ///////////////////////////////////////////
#region Initialize

//Initialize all
public virtual void  Start (){
ButtonSprite.PlayAnim(0);
manager = UnityEngine.Object.FindObjectOfType(typeof(GameManager)) as GameManager;
// Disabling the help menu at start guarantees it is hidden when the scene opens, even if the
// prefab has it active.
HelpMenu.transform.gameObject.SetActiveRecursively(false);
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
// Touches are tested only while the button object is assigned.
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

// The pressed frame stays on screen for half a second before the menus change.
yield return new UnityEngine.WaitForSeconds(0.5f);

ButtonSprite.PlayAnim(0);

// The main menu is disabled first, and this object stops with it if it sits under that menu.
MainMenu.transform.gameObject.SetActiveRecursively(false);
HelpMenu.transform.gameObject.SetActiveRecursively(true);


}
#endregion
/////////////////////////////////////// 5 - Button Pressed ///////////////////////////////////////////
}
