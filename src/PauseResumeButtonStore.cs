/*
 * Returns from the pause menu to the main menu. On a hit, it plays the sound and shows animation 1
 * for 0.1 seconds. It then restores animation 0, activates MainMenu and deactivates PauseMenu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class PauseResumeButtonStore : MonoBehaviour
{
	public GameObject Button;
	public PackedSprite ButtonSprite;
	public GameObject MainMenu;
	public GameObject PauseMenu;
	public bool selected;
	public AudioClip ButtonSound;
	private GameManager manager;
	public virtual void Start()
	{
		ButtonSprite.PlayAnim(0);
		manager = (GameManager)(FindObjectOfType(typeof(GameManager)));
	}

	public virtual void Update()
	{
		if (Button)
		{
			int index = 0;
			Touch[] touches = Input.touches;
			int length = touches.Length;
			while (index < length)
			{
				Ray ray = Camera.main.ScreenPointToRay(touches[index].position);
				RaycastHit hitInfo = default(RaycastHit);
				if (touches[index].phase == TouchPhase.Began)
				{
					// The ray reaches 10000 units here, against 1000 in the main-camera buttons
					// above.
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
		ButtonSprite.PlayAnim(1);
		yield return new WaitForSeconds(0.1f);
		ButtonSprite.PlayAnim(0);
		// The menu swap comes last, so nothing in this coroutine remains to run if this button
		// sits under PauseMenu.
		MainMenu.transform.gameObject.SetActiveRecursively(true);
		PauseMenu.transform.gameObject.SetActiveRecursively(false);
	}
}
