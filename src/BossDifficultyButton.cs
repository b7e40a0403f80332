using System.Collections;
using System;

/// <summary>
/// Starts a boss challenge at the chosen difficulty, with no save check and no chapter selection.
/// </summary>
[System.Serializable]
public class BossDifficultyButton : UnityEngine.MonoBehaviour
{
public UnityEngine.GameObject Button;
public PackedSprite ButtonSprite;
public FadeController FadeSprite;

public bool isLoading;
public int IsNewGame;

private GameManager manager;
public MusicMainMenu MenuMusic;

public UnityEngine.AudioClip ButtonSound;

public bool Easy;
public bool Normal;
public bool Hard;
public bool Chapter01;
public bool Chapter02;


/////////////////////////Initialize///////////////////////////////////
#region Initialize

//Initialize before transform calls
public virtual void  Start (){
StartCoroutine (Initialize());
}

//Coroutine Initialize
public virtual IEnumerator  Initialize (){

// One frame's delay lets GameManager exist before it is looked up.
yield return null;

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

yield return new UnityEngine.WaitForSeconds(0.5f);

ButtonSprite.PlayAnim(0);

if(Easy){
// Uses the same scale as the chapters: -1 easy, 0 normal, 1 hard, under its own key.
UnityEngine.PlayerPrefs.SetInt("DifficultBoss", -1);
}
if(Normal){
UnityEngine.PlayerPrefs.SetInt("DifficultBoss", 0);
}
if(Hard){
UnityEngine.PlayerPrefs.SetInt("DifficultBoss", 1);
}

FadeSprite.StartCoroutine (FadeSprite.FadeToBlack());

// Loading waits one second for the fade to black to finish.
yield return new UnityEngine.WaitForSeconds (1);

// Build index 4 is the boss scene; reordering the build settings changes which scene loads.
UnityEngine.Application.LoadLevel(4);

}

#endregion
////////////////////////// Button Pressed ///////////////////////////////////
}
