using System;

/// <summary>
/// Opens outside links. Site, Rate, Trailer and Lite are checked in order and only the first one
/// set runs, but FaceBook is checked on its own and can open along with any of them.
/// </summary>
[System.Serializable]
public class MainMenuCreditsSite : UnityEngine.MonoBehaviour
{
public UnityEngine.GameObject Button;

private GameManager manager;

public UnityEngine.AudioClip ButtonSound;

public bool Site;
public bool Rate;
public bool Trailer;
public bool Lite;
public bool FaceBook;


/////////////////////////Initialize///////////////////////////////////
#region Initialize

//Initialize before transform calls
public virtual void  Start (){

// GameManager is found in Start with no frame delay, unlike the buttons that need it right away.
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
		//Handle Button pressed
		ButtonPress ();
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

//Handle ButtonPressed
public virtual void  ButtonPress (){

UnityEngine.AudioSource.PlayClipAtPoint(ButtonSound, UnityEngine.Camera.main.transform.position);

if(Site){
// The first argument is the title shown on the in-app web view.
EtceteraAndroid.showWebView("puppetwar", "http://www.game.example/");
}
else
if(Rate){
UnityEngine.Application.OpenURL ("market://details?id=YOUR_APP_ID");
}
else
if(Trailer){
EtceteraAndroid.showWebView("Trailer", "http://www.game.example/youtube.html");
}
else
if(Lite){
UnityEngine.Application.OpenURL ("itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=YOUR_APP_ID");
}
if(FaceBook){
EtceteraAndroid.showWebView("PuppetWar Facebook", "https://facebook.com/pages/YOUR_PAGE/YOUR_PAGE_ID");
}

}

#endregion
////////////////////////// Button Pressed ///////////////////////////////////
}
