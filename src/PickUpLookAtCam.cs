/*
 * Faces the main camera on enable, then repeats every 0.5 s, or every 0.2 s when pompa is set.
 */
using UnityEngine;

public class PickUpLookAtCam : MonoBehaviour {
	
	private Transform myTransform;
    public bool pompa;

	void Awake () {
		myTransform = transform;
	}
	
	void OnEnable () {
		myTransform.LookAt (Camera.main.transform);
        if (!pompa)
		InvokeRepeating ("LookAtCam", 0, 0.5f);
        if (pompa)
		InvokeRepeating ("LookAtCam", 0, 0.2f);
	}
	

	void LookAtCam () {
		myTransform.LookAt (Camera.main.transform);
	}

	void OnDisable () {
		CancelInvoke ();
	}
	
	/// <summary>
	/// Visibility toggles the component, so OnDisable stops the repeats off screen and OnEnable
	/// restarts them.
	/// </summary>
	void OnBecameVisible () {
		enabled = true;
	}
	
	void OnBecameInvisible () {
		enabled = false;
	}
}
