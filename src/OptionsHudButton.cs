/*
 * Steps the saved "Hud" preference through 4, 3, 2, 1, 0 on each touch of the button, as HudButton
 * does, but raycasts from Camera.main and keeps the pressed frame for 0.2 s. ButtonPress starts
 * HudVisibltyPrecent as a coroutine to save and show each value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class OptionsHudButton : MonoBehaviour {
	public GameObject Button;
	public PackedSprite ButtonSprite;
	public PackedSprite HudNumbersSprite;
	public bool On = false;
	public int HudPrecent = 0;
	private GameManager manager;
	public AudioClip ButtonSound;
	public virtual void  Start (){
		HudPrecent = PlayerPrefs.GetInt("Hud");
		// Shows the stored value, then wraps 0 (or a missing key) to 5 as HudButton does, so the
		// first press saves and shows 4, not -1.
		HudNumbersSprite.PlayAnim(HudPrecent);
		if (HudPrecent <= 0) {
			HudPrecent = 5;
		}
		ButtonSprite.PlayAnim(0);
		manager = (GameManager) FindObjectOfType(typeof(GameManager));
	}
	public virtual void  Update (){
		if (Button) {
			foreach (var touch in Input.touches) {
				var ray = Camera.main.ScreenPointToRay (touch.position);
				var hit = new RaycastHit ();
				if (touch.phase == TouchPhase.Began) {
					if (Physics.Raycast (ray, out hit, 1000) && hit.collider.gameObject == Button) {
						StartCoroutine(ButtonPress());
					}
				}
			}
		}
	}
	public virtual IEnumerator  ButtonPress (){
		AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
			ButtonSprite.PlayAnim(1);
			HudPrecent--;
			// StartCoroutine runs HudVisibltyPrecent up to its first yield at once, so the value
			// is saved and shown before the wrap below; its later 0.2 s wait delays nothing here.
			StartCoroutine(HudVisibltyPrecent(HudPrecent));
			if (HudPrecent <= 0) {
				HudPrecent = 5;
			}
			yield return new WaitForSeconds(0.2f);
			ButtonSprite.PlayAnim(0);
	}
	public virtual IEnumerator  HudVisibltyPrecent ( int NumberIndex  ){
		PlayerPrefs.SetInt("Hud", NumberIndex);
		HudNumbersSprite.PlayAnim(NumberIndex);
		yield return new WaitForSeconds(0.2f);
	}
	public virtual void Main (){
	}
}
