/*
 * Steps a saved HUD setting through 4, 3, 2, 1, 0 and round again on each touch of the button,
 * storing it under the "Hud" key and showing it as a HudNumbersSprite frame. Update hit-tests new
 * touches and starts ButtonPress, which saves the value and animates each press.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class HudButton : MonoBehaviour {
	public GameObject Button;
	public PackedSprite ButtonSprite;
	public PackedSprite HudNumbersSprite;
	public bool On = false;
	public int HudPrecent = 0;
	private GameManager manager;
	public FirstPersonControl Player;
	public Camera AimCamera;
	public AudioClip ButtonSound;
	public virtual void  Start (){
		HudPrecent = PlayerPrefs.GetInt("Hud");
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
				var ray = AimCamera.ScreenPointToRay (touch.position);
				var hit = new RaycastHit ();
				if (touch.phase == TouchPhase.Began) {
					// Only touches in their Began phase count, so a finger held on the button
					// presses it once.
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
			HudVisibltyPrecent(HudPrecent);
			// The value is saved before this wrap, so a press from 1 stores and shows 0, and only
			// the next press starts from 5 and gives 4.
			if (HudPrecent <= 0) {
				HudPrecent = 5;
			}
			yield return new WaitForSeconds(0.00001f);
			ButtonSprite.PlayAnim(0);
	}
	public virtual void  HudVisibltyPrecent ( int NumberIndex  ){
		PlayerPrefs.SetInt("Hud", NumberIndex);
		HudNumbersSprite.PlayAnim(NumberIndex);
	}
	public virtual void Main (){
	}
}
