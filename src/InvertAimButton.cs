/*
 * Toggles the saved "InvertAim" preference between 1 and -1 when a touch lands on the button,
 * showing on as frame 0 and off as frame 1 of ButtonOnOffSprite. Update raycasts new touches from
 * AimCamera and starts ButtonPress, which animates the press and then flips the state through
 * TurnOn or TurnOff, each of which passes the change to Player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class InvertAimButton : MonoBehaviour {
	public GameObject Button;
	public PackedSprite ButtonSprite;
	public PackedSprite ButtonOnOffSprite;
	public bool On = false;
	public int InvertAim = 0;
	private GameManager manager;
	public Camera AimCamera;
	public AudioClip ButtonSound;
	public JoystickR Player;
	public virtual void  Start (){
		InvertAim = PlayerPrefs.GetInt("InvertAim");
		// Every value but -1 counts as on, including the 0 that GetInt returns when the key was
		// never saved.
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
				var ray = AimCamera.ScreenPointToRay (touch.position);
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
		// InvertAimChoice is called only after the new value has been written to PlayerPrefs.
		Player.InvertAimChoice();
	}
	public virtual void  TurnOn (){
		ButtonOnOffSprite.PlayAnim(0);
		PlayerPrefs.SetInt("InvertAim", 1);
		InvertAim = PlayerPrefs.GetInt("InvertAim");
		On = true;
		Player.InvertAimChoice();
	}
	public virtual void Main (){
	}
}
