/*
 * Resumes play from the pause menu. Unlike the other buttons, it casts rays through camSpm2 with a
 * range of 10000. On a hit, it starts ResumeGame on FirstPersonControlScript, flashes the button
 * sprite and clears the PauseMenu flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class PauseResumeButton : MonoBehaviour
{
	public GameObject Button;
	public PackedSprite ButtonSprite;
	/// <summary>
	/// While this is false, Update forces animation 0 every frame. ButtonPress clears it, and
	/// nothing here sets it true.
	/// </summary>
	public bool PauseMenu;
	public bool selected;
	public FirstPersonControl FirstPersonControlScript;
	private GameManager manager;
	public Camera camSpm2;
	public AudioClip ButtonSound;
	public virtual void Start()
	{
		ButtonSprite.PlayAnim(0);
		manager = (GameManager)(FindObjectOfType(typeof(GameManager)));
	}

	public virtual void Update()
	{
		if (Button)
		{
			if (!PauseMenu)
			{
				ButtonSprite.PlayAnim(0);
			}
			int index = 0;
			Touch[] touches = Input.touches;
			int length = touches.Length;
			while (index < length)
			{
				Ray ray = camSpm2.ScreenPointToRay(touches[index].position);
				RaycastHit hitInfo = default(RaycastHit);
				if (touches[index].phase == TouchPhase.Began)
				{
					if (Physics.Raycast(ray, out hitInfo, 10000) && (hitInfo.collider.gameObject == Button))
					{
						StartCoroutine(ButtonPress());
					}
				}
				index++;
			}
		}
	}

	public virtual IEnumerator ButtonPress()
	{
		AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
		// The coroutine belongs to the control script, so it keeps running even if this button's
		// object is deactivated.
		FirstPersonControlScript.StartCoroutine(FirstPersonControlScript.ResumeGame());
		ButtonSprite.PlayAnim(1);
		// Any positive wait resumes on a later frame, so animation 1 shows for at least one frame.
		yield return new WaitForSeconds(1E-05f);
		ButtonSprite.PlayAnim(0);
		PauseMenu = false;
	}
}
