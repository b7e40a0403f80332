using System.Collections;
using System;

/// <summary>
/// Opens the help screen from the main menu after the press animation plays.
/// </summary>
[System.Serializable]
public class OpenHelpButton : UnityEngine.MonoBehaviour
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
// The help menu starts hidden, so only the main menu takes touches when the scene opens.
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
// Any touch that begins on Button counts; a touch that moves onto it later does not.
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

// The half-second delay lets the pressed frame show before the menus are swapped.
yield return new UnityEngine.WaitForSeconds(0.5f);

ButtonSprite.PlayAnim(0);

// The help menu is enabled before the main menu that holds this button is disabled.
HelpMenu.transform.gameObject.SetActiveRecursively(true);
MainMenu.transform.gameObject.SetActiveRecursively(false);

}
#endregion
/////////////////////////////////////// 5 - Button Pressed ///////////////////////////////////////////
}
