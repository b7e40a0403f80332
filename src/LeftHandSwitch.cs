/*
 * Keeps a left-hand setting as an on/off toggle stored in PlayerPrefs under "LeftHand". Start
 * loads the value and shows the matching on/off frame. Update turns a touch on the button into a
 * press, and each press flips between TurnOn, which stores 1, and TurnOff, which stores -1.
 */
using System;
using UnityEngine;

[Serializable]
public class LeftHandSwitch : MonoBehaviour
{
	public GameObject Button;

	public PackedSprite ButtonSprite;

	public PackedSprite ButtonOnOffSprite;

	public bool On;

	public int LeftHand;

	private GameManager manager;

	public AudioClip ButtonSound;

	public LeftHandSwitch()
	{
	}

	public virtual void Start()
	{
		LeftHand = PlayerPrefs.GetInt("LeftHand");
		// GetInt returns 0 for a key that was never saved, so only an explicit -1 counts as off
		// and a fresh install starts on.
		if (LeftHand != -1)
		{
			On = true;
			ButtonOnOffSprite.PlayAnim(0);
		}
		if (LeftHand == -1)
		{
			On = false;
			ButtonOnOffSprite.PlayAnim(1);
		}
		ButtonSprite.PlayAnim(0);
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
	}

	public virtual void Update()
	{
		if (Button)
		{
			Touch[] touches = Input.touches;
			for (int i = 0; i < touches.Length; i++)
			{
				Ray ray = Camera.main.ScreenPointToRay(touches[i].position);
				RaycastHit hitInfo = default(RaycastHit);
				// Only touches in their Began phase are tested, so holding a finger on the button
				// fires once; the ray reaches 1000 units.
				if (touches[i].phase == TouchPhase.Began)
				{
					if (Physics.Raycast(ray, out hitInfo, 1000f) && hitInfo.collider.gameObject == Button)
					{
						StartCoroutine(ButtonPress());
					}
				}
			}
		}
	}

	public virtual System.Collections.IEnumerator ButtonPress()
	{
		AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
		ButtonSprite.PlayAnim(1);
		// Frame 1 stays up for the shortest possible wait, about one frame, as press feedback
		// before the toggle runs.
		yield return new WaitForSeconds(1E-05f);
		ButtonSprite.PlayAnim(0);
		if (On)
		{
			TurnOff();
		}
		else if (!On)
		{
			TurnOn();
		}
	}

	public virtual void TurnOff()
	{
		ButtonOnOffSprite.PlayAnim(1);
		PlayerPrefs.SetInt("LeftHand", -1);
		LeftHand = PlayerPrefs.GetInt("LeftHand");
		On = false;
	}

	public virtual void TurnOn()
	{
		ButtonOnOffSprite.PlayAnim(0);
		PlayerPrefs.SetInt("LeftHand", 1);
		LeftHand = PlayerPrefs.GetInt("LeftHand");
		On = true;
	}
}
