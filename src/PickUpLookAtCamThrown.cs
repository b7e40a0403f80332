/*
 * Keeps the object facing the main camera, refreshing every 0.05 s while enabled; becoming
 * invisible disables it and cancels the repeats until it is visible again.
 */
using UnityEngine;

public class PickUpLookAtCamThrown : MonoBehaviour {
	
	private Transform myTransform;

	void Awake () {
		myTransform = transform;
	}
	
	void OnEnable () {
		myTransform.LookAt (Camera.main.transform);
		InvokeRepeating ("LookAtCam", 0, 0.05f);
	}
	

	void LookAtCam () {
		myTransform.LookAt (Camera.main.transform);
	}

	void OnDisable () {
		CancelInvoke ();
	}
	
	void OnBecameVisible () {
		enabled = true;
	}
	
	void OnBecameInvisible () {
		enabled = false;
	}
}
