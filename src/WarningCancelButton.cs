/*
 * Acts as the cancel button of a warning panel. A touch on Button plays the click and shows the
 * pressed frame for 0.5 s. It then reactivates MainMenu and deactivates WarningMenu with all their
 * children.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class WarningCancelButton : MonoBehaviour
{
	public GameObject Button;
	public PackedSprite ButtonSprite;
	public GameObject WarningMenu;
	public GameObject MainMenu;
	private GameManager manager;
	public AudioClip ButtonSound;

	public virtual void Start()
	{
		ButtonSprite.PlayAnim(0);
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
	}

	public virtual void Update()
	{
		RaycastHit hit = default(RaycastHit);
		if (Button)
		{
			Ray ray;
			Touch[] touches = Input.touches;
			for (int i = 0; i < touches.Length; i++)
			{
				Touch touch = touches[i];
				ray = Camera.main.ScreenPointToRay(touch.position);
				if (touch.phase == TouchPhase.Began)
				{
					if (Physics.Raycast(ray, out hit, 1000f))
					{
						if (hit.collider.gameObject == Button)
						{
							// Each new tap starts its own coroutine, and every one of them
							// performs the same swap, so repeated taps end in the same state.
							StartCoroutine(ButtonPress());
						}
					}
				}
			}
		}
	}

	public virtual IEnumerator ButtonPress()
	{
		AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
		ButtonSprite.PlayAnim(1);
		yield return new WaitForSeconds(0.5f);
		ButtonSprite.PlayAnim(0);
		// The swap happens only after the 0.5 s pressed frame has been shown.
		MainMenu.transform.gameObject.SetActiveRecursively(true);
		WarningMenu.transform.gameObject.SetActiveRecursively(false);
	}
}
