/*
 * Toggles the same "InvertAim" preference as InvertAimButton, between 1 and -1, when a touch lands
 * on the button, showing on as frame 0 and off as frame 1 of ButtonOnOffSprite. Unlike that class
 * it casts touch rays from Camera.main and notifies no player object, so only the saved value and
 * the sprites change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class InvertAimToggleButton : MonoBehaviour {
	public GameObject Button;
	public PackedSprite ButtonSprite;
	public PackedSprite ButtonOnOffSprite;
	public bool On = false;
	public int InvertAim = 0;
	private GameManager manager;
	public AudioClip ButtonSound;
	public virtual void  Start (){
		InvertAim = PlayerPrefs.GetInt("InvertAim");
		// GetInt returns 0 for a missing key, which counts as on, so the option shows as enabled
		// until first turned off.
		if (InvertAim != -1) {
			On = true;
			ButtonOnOffSprite.PlayAnim(0);
		}
		if (InvertAim == -1) {
			On = false;
			ButtonOnOffSprite.PlayAnim(1);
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
			// The pressed frame stays until this wait resumes on a later frame.
			yield return new WaitForSeconds(0.00001f);
			ButtonSprite.PlayAnim(0);
			if (On)
				TurnOff();
			else if (!On)
				TurnOn();
	}
	public virtual void  TurnOff (){
		ButtonOnOffSprite.PlayAnim(1);
		PlayerPrefs.SetInt("InvertAim", -1);
		InvertAim = PlayerPrefs.GetInt("InvertAim");
		On = false;
	}
	public virtual void  TurnOn (){
		ButtonOnOffSprite.PlayAnim(0);
		PlayerPrefs.SetInt("InvertAim", 1);
		InvertAim = PlayerPrefs.GetInt("InvertAim");
		On = true;
	}
	public virtual void Main (){
	}
}
