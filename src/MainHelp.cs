/*
 * Pages through a two-sprite help screen on touch, then returns to the main menu on the third
 * press. Start resets PressIndex to 0 and shows only HelpSprite. Each touch that begins on Button,
 * found by a raycast from the main camera, starts ButtonPress. ButtonPress advances PressIndex and
 * uses it to choose which sprite renders and which animation plays.
 */
using System.Collections;
using System;

[System.Serializable]
public class MainHelp : UnityEngine.MonoBehaviour
{
public UnityEngine.GameObject Button;
public UnityEngine.GameObject HelpMenu;
public UnityEngine.GameObject MainMenu;
/// <summary>
/// Counts presses since the last reset; ButtonPress acts only on 1, 2 and 3 and sets it back to 0
/// at 3, so it cycles 0, 1, 2, 3, 0.
/// </summary>
public int PressIndex;

public PackedSprite HelpSprite;
public PackedSprite HelpSprite02;

public UnityEngine.AudioClip ButtonSound;

private GameManager manager;



/////////////////////////Initialize///////////////////////////////////
#region Initialize

//Initialize all
public virtual void  Start ()
{
manager = UnityEngine.Object.FindObjectOfType(typeof(GameManager)) as GameManager;
PressIndex = 0;
HelpSprite.PlayAnim(0);
// The first page starts visible and the second hidden, so press 1 keeps this visibility and only
// switches HelpSprite to animation 1.
HelpSprite.GetComponent<UnityEngine.Renderer>().enabled = true;
HelpSprite02.GetComponent<UnityEngine.Renderer>().enabled = false;
}
#endregion
/////////////////////////Initialize///////////////////////////////////







////////////////////////// Button Update ///////////////////////////////////
#region Button Update
//Check if the Player chose the Button
public virtual void  Update ()
{
//Check if the object has a Button attached to it
if(Button){
// Each touch is checked on its own, so two fingers beginning on Button in one frame start two
// coroutines and advance PressIndex twice.
foreach (UnityEngine.Touch finger in UnityEngine.Input.touches) {
UnityEngine.Ray screenPointToRay = UnityEngine.Camera.main.ScreenPointToRay(finger.position);
UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();

//Check if the Player started to touch the screen
if (finger.phase == UnityEngine.TouchPhase.Began) {
	// The ray reaches 1000 units, and Button needs a collider and must be the nearest hit along
	// it.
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
////////////////////////// Button Update ///////////////////////////////////


////////////////////////// Button Pressed ///////////////////////////////////
#region Button Pressed


//Coroutine for ButtonPressed
public virtual IEnumerator  ButtonPress (){

UnityEngine.AudioSource.PlayClipAtPoint(ButtonSound, UnityEngine.Camera.main.transform.position);

// The increment comes before the checks, so the first press sees 1; from 0, three presses give 1
// (page one), 2 (page two) and 3 (exit).
PressIndex++;

if(PressIndex == 1){
HelpSprite.GetComponent<UnityEngine.Renderer>().enabled = true;
HelpSprite02.GetComponent<UnityEngine.Renderer>().enabled = false;
HelpSprite.PlayAnim(1);
}
if(PressIndex == 2){
HelpSprite.GetComponent<UnityEngine.Renderer>().enabled = false;
HelpSprite02.GetComponent<UnityEngine.Renderer>().enabled = true;
HelpSprite02.PlayAnim(0);
}
if(PressIndex == 3){
HelpSprite.GetComponent<UnityEngine.Renderer>().enabled = true;
HelpSprite02.GetComponent<UnityEngine.Renderer>().enabled = false;
// Restores the main menu and resets to the first-page state, so reopening help starts again at
// press 1.
MainMenu.transform.gameObject.SetActiveRecursively(true);
HelpMenu.transform.gameObject.SetActiveRecursively(false);
PressIndex = 0;
HelpSprite.PlayAnim(0);
}

yield return new UnityEngine.WaitForSeconds(0.5f);

}

#endregion
////////////////////////// Button Pressed ///////////////////////////////////
}
