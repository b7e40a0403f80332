/*
 * Starts a new game for one chapter at one difficulty when its button is touched, or shows a
 * warning menu first. Initialize waits one frame, finds the GameManager and hides WarningMenu.
 * Update raycasts each touch as it begins and starts ButtonPress when Button is hit. ButtonPress
 * reads the chapter's saved flag into IsNewGame. Any value other than -1 hands the chosen
 * difficulty and chapter to WarningNewGame. A value of -1 saves the difficulty, fades music and
 * screen, sets up the GameManager and loads the chapter's scene.
 */
using System.Collections;
using System;

[System.Serializable]
public class NewGameButton : UnityEngine.MonoBehaviour
{
public UnityEngine.GameObject Button;
public PackedSprite ButtonSprite;
public FadeController FadeSprite;
public UnityEngine.GameObject WarningMenu;
public UnityEngine.GameObject MainMenu;

public bool isLoading;
/// <summary>
/// Holds the flag read on each press; it keeps its earlier value if neither chapter flag is set.
/// </summary>
public int IsNewGame;

private GameManager manager;
public MusicMainMenu MenuMusic;

public UnityEngine.AudioClip ButtonSound;

public bool Easy;
public bool Normal;
public bool Hard;

public MainWarningNewGameYes WarningNewGame;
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

// Pushes these steps to the next frame instead of running them inside Start.
yield return null;

ButtonSprite.PlayAnim(0);

manager = UnityEngine.Object.FindObjectOfType(typeof(GameManager)) as GameManager;

WarningMenu.transform.gameObject.SetActiveRecursively(false);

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

if (Chapter01) {
// GetInt returns 0 for a missing key, so a missing key leads to the warning path, not a direct
// start.
IsNewGame = (UnityEngine.PlayerPrefs.GetInt ("NewGame"));
} else if (Chapter02) {
IsNewGame = (UnityEngine.PlayerPrefs.GetInt ("NewGameChapterTwo"));
}
ButtonSprite.PlayAnim(1);

yield return new UnityEngine.WaitForSeconds(0.5f);

ButtonSprite.PlayAnim(0);

if (IsNewGame != -1){
// If several difficulty flags are true, the last block wins: Hard over Normal over Easy.
if(Easy){
WarningNewGame.Easy = true;
WarningNewGame.Normal = false;
WarningNewGame.Hard = false;
}
if(Normal){
WarningNewGame.Easy = false;
WarningNewGame.Normal = true;
WarningNewGame.Hard = false;
}
if(Hard){
WarningNewGame.Easy = false;
WarningNewGame.Normal = false;
WarningNewGame.Hard = true;
}
if (Chapter01) {
WarningNewGame.Chapter01 = true;
WarningNewGame.Chapter02 = false;
} else if (Chapter02) {
WarningNewGame.Chapter01 = false;
WarningNewGame.Chapter02 = true;
}
MainMenu.transform.gameObject.SetActiveRecursively(false);
WarningMenu.transform.gameObject.SetActiveRecursively(true);
}
if (IsNewGame == -1){
if (Chapter01) {
if(Easy){
// Difficulty is stored as -1, 0 or 1 for Easy, Normal and Hard, under a separate key for each
// chapter.
UnityEngine.PlayerPrefs.SetInt("Difficult", -1);
}
if(Normal){
UnityEngine.PlayerPrefs.SetInt("Difficult", 0);
}
if(Hard){
UnityEngine.PlayerPrefs.SetInt("Difficult", 1);
}
}
if (Chapter02) {
if(Easy){
UnityEngine.PlayerPrefs.SetInt("DifficultChapterTwo", -1);
}
if(Normal){
UnityEngine.PlayerPrefs.SetInt("DifficultChapterTwo", 0);
}
if(Hard){
UnityEngine.PlayerPrefs.SetInt("DifficultChapterTwo", 1);
}
}

MenuMusic.StartCoroutine (MenuMusic.MusicFade());

if (Chapter01) {
// manager is assigned in Initialize, one frame after Start.
manager.FirstGamePlay();
manager.Chapter01 = true;
manager.Chapter02 = false;
FadeSprite.StartCoroutine (FadeSprite.FadeToBlack());

// Gives the fade to black one second before LoadLevel replaces the scene.
yield return new UnityEngine.WaitForSeconds (1);

UnityEngine.Application.LoadLevel(9);

} else if (Chapter02) {
manager.FirstGamePlayChapterTwo();
manager.Chapter01 = false;
manager.Chapter02 = true;
FadeSprite.StartCoroutine (FadeSprite.FadeToBlack());

yield return new UnityEngine.WaitForSeconds (1);

UnityEngine.Application.LoadLevel(26);
}
}
}

#endregion
////////////////////////// Button Pressed ///////////////////////////////////
}
