/*
 * Opacity applies the saved HUD preferences. It reads "Hud" and "LeftHand", sets NoseSwitch's
 * alpha from the Hud level, and makes the touch pad texture fully transparent. It then places
 * NoseSwitch on the chosen side.
 */
using UnityEngine;

[System.Serializable]
public class GuiTextureAlpha : MonoBehaviour {

	public GUITexture moveTouchPadTexture;
	public PackedSprite NoseSwitch;
	public int HudPrecent; //Задаеться при старте уровня
	public int LeftHand;
	public virtual void Opacity() {

		LeftHand = PlayerPrefs.GetInt("LeftHand");
		HudPrecent = PlayerPrefs.GetInt("Hud");

		// Hud levels 0 to 4 map to alpha 0.05, 0.25, 0.5, 0.75 and 1. Any other value leaves the
		// colour as it was.
		if (HudPrecent == 4)
			NoseSwitch.SetColor(new Color(255,255,255,1f));
		if (HudPrecent == 3)
			NoseSwitch.SetColor(new Color(255,255,255,0.75f));
		if (HudPrecent == 2)
			NoseSwitch.SetColor(new Color(255,255,255,0.5f));
		if (HudPrecent == 1)
			NoseSwitch.SetColor(new Color(255,255,255,0.25f));
		if (HudPrecent == 0)
			NoseSwitch.SetColor(new Color(255,255,255,0.05f));





		// Color is a struct, so the alpha is changed on a copy that is then assigned back.
		Color color = moveTouchPadTexture.color;
		color.a = 0;//Alpha GUITexture
		moveTouchPadTexture.color = color;
	

		NoseSwitch.renderer.enabled = true;

		// Only -1 and 1 move the sprite; 0, which GetInt returns for a missing key, leaves its
		// position unchanged.
		if (LeftHand == -1){
			//левая рука
			NoseSwitch.transform.position = new Vector3(-175, -98, -225);
		}
		if (LeftHand == 1){
			//правая рука
			NoseSwitch.transform.position = new Vector3(180, -98, -225);
		}



	}



	public virtual void Main () {

	}
}
