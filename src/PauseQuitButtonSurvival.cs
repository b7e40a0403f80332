/*
 * Restarts play and leaves the scene when its button is tapped. The touch handling matches the
 * other pause buttons. ButtonPress calls manager.Retry first, then fades to black. After 1.2
 * seconds it loads scene index 8. In survival mode it also writes weapon1 as 7 and weapon2 as 1 to
 * PlayerPrefs before loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class PauseQuitButtonSurvival : MonoBehaviour
{
	public GameObject Button;
	public PackedSprite ButtonSprite;
	private GameManager manager;
	public FadeController FadeSprite;
	public AudioClip ButtonSound;
	public virtual void Start()
	{
		ButtonSprite.PlayAnim(0);
		// ButtonPress dereferences manager, so a GameManager must exist in the scene when Start
		// runs.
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
					if (Physics.Raycast(ray, out hitInfo, 1000) && (hitInfo.collider.gameObject == Button))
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
		ButtonSprite.PlayAnim(1);
		ButtonSprite.PlayAnim(0);
		AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
		// Retry runs right away, before the fade and the scene load.
		manager.Retry();
		yield return new WaitForSeconds(0.01f);
		FadeSprite.StartCoroutine(FadeSprite.FadeToBlack());
		yield return new WaitForSeconds(1.2f);
		// These writes happen just before the load, so the next scene can read them. Outside
		// survival mode the saved weapon values stay as they were.
		if (manager.SurvivalMode)
		{
			PlayerPrefs.SetInt("weapon1", 7);
			PlayerPrefs.SetInt("weapon2", 1);
		}
		Application.LoadLevel(8);
	}
}
