/*
 * Fades the scene in from black at start by running FadeSprite's FadeFromBlack coroutine.
 */
using System.Collections;
using System;

[System.Serializable]
public class MainMCamFadeFromBlack : UnityEngine.MonoBehaviour
{
public FadeController FadeSprite;

public UnityEngine.GameObject MainMenu;


/////////////////////////Initialize///////////////////////////////////
#region Initialize

//Initialize before transform calls
public virtual void  Start (){
StartCoroutine (MainMenuStart());
}

public virtual IEnumerator  MainMenuStart (){


// Started on FadeSprite, so the fade runs as that component's coroutine, not this one's.
FadeSprite.StartCoroutine (FadeSprite.FadeFromBlack());

			yield return new UnityEngine.WaitForSeconds (1);
		
}


#endregion
/////////////////////////Initialize///////////////////////////////////










}
