/*
 * Opens the pause menu from a button, but only once two seconds have passed since Start. Start
 * hides the pause menu and launches PauseStart, which raises PauseEnabled after the delay. On a
 * hit, ButtonPress shows the pause menu and hides the main menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class PauseMenuController : MonoBehaviour
{
	public GameObject Button;
	public GameObject PauseMenu;
	public GameObject MainMenu;
	public AudioClip ButtonSound;
	private GameManager manager;
	public int LevelIndex;
	/// <summary>
	/// Stays false until PauseStart finishes, and Update ignores taps until then.
	/// </summary>
	public bool PauseEnabled;
	public virtual void Start()
	{
		// The pause menu begins hidden, and ButtonPress is the only place here that shows it.
		PauseMenu.transform.gameObject.SetActiveRecursively(false);
		manager = (GameManager)(FindObjectOfType(typeof(GameManager)));
		StartCoroutine(PauseStart());
	}

	public virtual IEnumerator PauseStart()
	{
		// WaitForSeconds runs on scaled time, so this delay stretches if Time.timeScale is
		// lowered.
		yield return new WaitForSeconds(2);
		PauseEnabled = true;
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
					// PauseEnabled is tested first, so no raycast is made during the opening
					// delay.
					if (PauseEnabled && Physics.Raycast(ray, out hitInfo, 1000) && (hitInfo.collider.gameObject == Button))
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
		PauseMenu.transform.gameObject.SetActiveRecursively(true);
		MainMenu.transform.gameObject.SetActiveRecursively(false);
		yield return new WaitForSeconds(1);
	}
}
