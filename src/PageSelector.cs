/*
 * Switches between two pages of grouped content with left and right arrows. Update sends new
 * touches on either arrow to ButtonPress, recording the direction, unless a switch is already
 * running. ButtonPress wraps the page index within 1–2 and parks all three groups at x = 400. It
 * blanks the "n / 2" label, waits 0.3 s, then moves in the chosen page's group and sets the label.
 * Group03 is only ever moved to x = 400 here.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PageSelector : MonoBehaviour
{
	public GameObject RightButton;
	public PackedSprite RightButtonSprite;
	public GameObject LeftButton;
	public PackedSprite LeftButtonSprite;
	public GameObject Group01;
	public GameObject Group02;
	public GameObject Group03;
	/// <summary>
	/// True after page 1 has been shown and false after page 2.
	/// </summary>
	public bool FirstPress;
	public bool pressed;
	public bool selected;
	public AudioClip ButtonSound;
	/// <summary>
	/// Read once in Start; -1 mutes the click.
	/// </summary>
	public int SFX;
	/// <summary>
	/// Current page, kept at 1 or 2 and starting at 1; the groups are not placed in Start.
	/// </summary>
	public int PressIndex;
	public bool RightButtonTrue;
	public bool LeftButtonTrue;
	public TextMesh IndexText;
	public TextMesh IndexTextShadow;

	public virtual void Start()
	{
		SFX = PlayerPrefs.GetInt("SFXOn");
		RightButtonSprite.PlayAnim(0);
		PressIndex = 1;
	}

	public virtual void Update()
	{
		Ray ray;
		RaycastHit hit = default(RaycastHit);
		Touch[] touches = Input.touches;
		for (int i = 0; i < touches.Length; i++)
		{
			Touch touch = touches[i];
			ray = Camera.main.ScreenPointToRay(touch.position);
			if (touch.phase == TouchPhase.Began)
			{
				if (Physics.Raycast(ray, out hit, 1000f))
				{
					if (hit.collider.gameObject == RightButton)
					{
						// StartCoroutine runs ButtonPress up to its first wait, which sets
						// pressed. A second touch in the same loop, or any tap during the 0.3 s
						// transition, is therefore ignored.
						if (!pressed)
						{
							selected = true;
							RightButtonTrue = true;
							LeftButtonTrue = false;
							StartCoroutine(ButtonPress());
						}
					}
					if (hit.collider.gameObject == LeftButton)
					{
						if (!pressed)
						{
							selected = true;
							RightButtonTrue = false;
							LeftButtonTrue = true;
							StartCoroutine(ButtonPress());
						}
					}
				}
			}
			else
			{
				if (touch.phase == TouchPhase.Ended)
				{
					selected = false;
				}
			}
		}
	}

	public virtual IEnumerator ButtonPress()
	{
		Vector3 position;
		// Wrap traced: right from 2 sets 0 and then increments to 1, and right from 1 gives 2.
		// Left from 1 sets 3 and then decrements to 2, and left from 2 gives 1.
		if (RightButtonTrue)
		{
			if (PressIndex == 2)
			{
				PressIndex = 0;
			}
			PressIndex++;
			RightButtonSprite.PlayAnim(1);
		}
		if (LeftButtonTrue)
		{
			if (PressIndex == 1)
			{
				PressIndex = 3;
			}
			LeftButtonSprite.PlayAnim(1);
			PressIndex--;
		}
		// The click respects the SFX setting cached in Start.
		if (SFX != - 1)
		{
			AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
		}
		pressed = true;
		if (PressIndex == 1)
		{
			// x = 400 parks a group. Incoming pages use x = -160 for Group01 and x = -202 for
			// Group02.
			position = Group01.transform.localPosition;
			position.x = 400f;
			Group01.transform.localPosition = position;
			position = Group02.transform.localPosition;
			position.x = 400f;
			Group02.transform.localPosition = position;
			position = Group03.transform.localPosition;
			position.x = 400f;
			Group03.transform.localPosition = position;
			IndexText.text = " ";
			IndexTextShadow.text = " ";
			yield return new WaitForSeconds(0.3f);
			position = Group01.transform.localPosition;
			position.x = -160f;
			Group01.transform.localPosition = position;
			FirstPress = true;
			IndexText.text = "1 / 2";
			IndexTextShadow.text = "1 / 2";
		}
		if (PressIndex == 2)
		{
			position = Group01.transform.localPosition;
			position.x = 400f;
			Group01.transform.localPosition = position;
			position = Group02.transform.localPosition;
			position.x = 400f;
			Group02.transform.localPosition = position;
			position = Group03.transform.localPosition;
			position.x = 400f;
			Group03.transform.localPosition = position;
			IndexText.text = " ";
			IndexTextShadow.text = " ";
			yield return new WaitForSeconds(0.3f);
			position = Group02.transform.localPosition;
			position.x = -202f;
			Group02.transform.localPosition = position;
			FirstPress = false;
			IndexText.text = "2 / 2";
			IndexTextShadow.text = "2 / 2";
		}
		// Released after whichever page branch ran, so the arrows respond again and return to
		// their idle frame.
		pressed = false;
		RightButtonSprite.PlayAnim(0);
		LeftButtonSprite.PlayAnim(0);
	}
}
