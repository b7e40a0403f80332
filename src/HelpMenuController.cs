/*
 * Steps through a two-page help screen, one step per tap on the button object. Update casts a ray
 * from the main camera for each touch that begins this frame and starts ButtonPress on a hit.
 * ButtonPress counts taps in PressIndex and switches which sprite is visible and which animation
 * plays. The third tap hides the help menu, shows the pause menu and resets to the first page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class HelpMenuController : MonoBehaviour
{
	public GameObject Button;
	public GameObject HelpMenu;
	public GameObject PauseMenu;
	/// <summary>
	/// Taps so far in the help sequence. The third tap resets it to 0, so between presses it only
	/// holds 0, 1 or 2.
	/// </summary>
	public int PressIndex;
	public PackedSprite HelpSprite;
	public PackedSprite HelpSprite02;
	public AudioClip ButtonSound;
	private GameManager manager;
	public int LevelIndex;
	public virtual void Start()
	{
		manager = (GameManager)(FindObjectOfType(typeof(GameManager)));
		PressIndex = 0;
		HelpSprite.PlayAnim(0);
		manager = (GameManager)(FindObjectOfType(typeof(GameManager)));
		HelpSprite.renderer.enabled = true;
		HelpSprite02.renderer.enabled = false;
	}

	public virtual void Update()
	{
		if (Button)
		{
			int index = 0;
			Touch[] touches = Input.touches;
			int length = touches.Length;
			// Every touch that begins on the button starts its own ButtonPress, so two fingers
			// landing in one frame advance two steps.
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
		AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
		// Trace: tap 1 plays HelpSprite anim 1, tap 2 swaps to HelpSprite02 anim 0, and tap 3
		// returns to the pause menu with PressIndex back at 0.
		PressIndex++;
		if (PressIndex == 1)
		{
			HelpSprite.renderer.enabled = true;
			HelpSprite02.renderer.enabled = false;
			HelpSprite.PlayAnim(1);
		}
		if (PressIndex == 2)
		{
			HelpSprite.renderer.enabled = false;
			HelpSprite02.renderer.enabled = true;
			HelpSprite02.PlayAnim(0);
		}
		if (PressIndex == 3)
		{
			// Restoring the first sprite here means the help menu opens on page one the next time
			// it is shown.
			HelpSprite.renderer.enabled = true;
			HelpSprite02.renderer.enabled = false;
			HelpMenu.transform.gameObject.SetActiveRecursively(false);
			PauseMenu.transform.gameObject.SetActiveRecursively(true);
			PressIndex = 0;
			HelpSprite.PlayAnim(0);
		}
		// Nothing waits on this coroutine, so this half-second pause does not hold back later
		// taps.
		yield return new WaitForSeconds(0.5f);
	}
}
