/*
 * Toggles the saved "LeftHand" preference between 1 and -1 when a touch lands on the button, with
 * ButtonOnOffSprite frame 0 for on and 1 for off. Update raycasts new touches from AimCamera, and
 * ButtonPress flashes the pressed frame and then calls TurnOn or TurnOff, each of which saves the
 * value before calling Player.LeftHandChoice.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class LeftHandButton : MonoBehaviour {
	public GameObject Button;
	public PackedSprite ButtonSprite;
	public PackedSprite ButtonOnOffSprite;
	public bool On = false;
	public int LeftHand = 0;
	private GameManager manager;
	public Camera AimCamera;
	public AudioClip ButtonSound;
	public FirstPersonControl Player;
	public virtual void  Start (){
		LeftHand = PlayerPrefs.GetInt("LeftHand");
		// Any value but -1, including 0 from a never-saved key, is treated as on.
		if (LeftHand != -1) {
			On = true;
			ButtonOnOffSprite.PlayAnim(0);
		}
		if (LeftHand == -1) {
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
		PlayerPrefs.SetInt("LeftHand", -1);
		// The field is read back from PlayerPrefs rather than set directly, so it holds what was
		// stored.
		LeftHand = PlayerPrefs.GetInt("LeftHand");
		On = false;
		Player.LeftHandChoice();
	}
	public virtual void  TurnOn (){
		ButtonOnOffSprite.PlayAnim(0);
		PlayerPrefs.SetInt("LeftHand", 1);
		LeftHand = PlayerPrefs.GetInt("LeftHand");
		On = true;
		Player.LeftHandChoice();
	}
	public virtual void Main (){
	}
}
