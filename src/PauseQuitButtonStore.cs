/*
 * Leaves the current scene when its button is tapped. Update casts a ray from the main camera for
 * each touch that begins this frame. On a hit, ButtonPress plays the click sound, starts
 * FadeSprite's fade to black and loads scene index 8 after 1.2 seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class PauseQuitButtonStore : MonoBehaviour
{
	public GameObject Button;
	public PackedSprite ButtonSprite;
	private GameManager manager;
	public FadeController FadeSprite;
	public AudioClip ButtonSound;
	public int MoneyRefound;
	public int Money;
	public int PerkPrice27;
	public int PerkPrice28;
	public int PerkPrice29;
	public int PerkPrice30;
	public int PerkPrice31;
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
					if (Physics.Raycast(ray, out hitInfo, 1000) && (hitInfo.collider.gameObject == Button))
					{
						// Each hit starts a separate coroutine, so repeated taps within 1.2
						// seconds start extra fades and loads.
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
		yield return new WaitForSeconds(0.01f);
		// The fade runs as a coroutine owned by FadeSprite, so it runs alongside this one while
		// the wait below counts down.
		FadeSprite.StartCoroutine(FadeSprite.FadeToBlack());
		yield return new WaitForSeconds(1.2f);
		// Loading by build index replaces the current scene, ending this object and its coroutine.
		Application.LoadLevel(8);
	}
}
