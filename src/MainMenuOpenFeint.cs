using System.Collections;
using System;

/// <summary>
/// Button with OpenfeintButton, Achivments and LeaderBoards modes; pressing it plays the sound and
/// animation, and the mode branches do nothing.
/// </summary>
[System.Serializable]
public class MainMenuOpenFeint : UnityEngine.MonoBehaviour
{
public UnityEngine.GameObject Button;
public PackedSprite ButtonSprite;

private GameManager manager;

public UnityEngine.AudioClip ButtonSound;

public bool OpenfeintButton;
public bool Achivments;
public bool LeaderBoards;



/////////////////////////Initialize///////////////////////////////////
#region Initialize

//Initialize before transform calls
public virtual void  Start (){
// Frame 0 is the idle frame and frame 1 the pressed frame, matching the other menu buttons.
ButtonSprite.PlayAnim(0);
manager = UnityEngine.Object.FindObjectOfType(typeof(GameManager)) as GameManager;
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
// Touches are only tested while Button is assigned.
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
////////////////////////// Button Update ///////////////////////////////////


////////////////////////// Button Pressed ///////////////////////////////////
#region Button Pressed

//Coroutine for ButtonPressed
public virtual IEnumerator  ButtonPress (){

UnityEngine.AudioSource.PlayClipAtPoint(ButtonSound, UnityEngine.Camera.main.transform.position);


ButtonSprite.PlayAnim(1);

// The pressed frame shows for half a second before the sprite returns to idle.
yield return new UnityEngine.WaitForSeconds(0.5f);

ButtonSprite.PlayAnim(0);

if(LeaderBoards){

}
if(Achivments){

}
}

#endregion
////////////////////////// Button Pressed ///////////////////////////////////
}
