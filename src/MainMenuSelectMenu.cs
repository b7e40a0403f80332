/*
 * A tappable button that swaps the current menu for MenuSelection. Start hides MenuSelection, and
 * Update watches for a new touch whose ray hits Button. ButtonPress then plays the sound and press
 * animation, waits half a second, shows MenuSelection and hides CurrentMenu.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuSelectMenu : MonoBehaviour
{
	public GameObject Button;

	public PackedSprite ButtonSprite;

	public GameObject MenuSelection;

	public GameObject CurrentMenu;

	private GameManager manager;

	public AudioClip ButtonSound;

	public MainMenuSelectMenu()
	{
	}

	public virtual void Start()
	{
		ButtonSprite.PlayAnim(0);
		manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
		MenuSelection.transform.gameObject.SetActiveRecursively(false);
	}

	public virtual void Update()
	{
		if (Button)
		{
			int i = 0;
			Touch[] touches = Input.touches;
			int length = touches.Length;
			while (i < length)
			{
				Ray ray = Camera.main.ScreenPointToRay(touches[i].position);
				RaycastHit hit = default(RaycastHit);
				if (touches[i].phase == TouchPhase.Began && Physics.Raycast(ray, out hit, 1000f) && hit.collider.gameObject == Button)
				{
					StartCoroutine(ButtonPress());
				}
				i++;
			}
		}
	}

	public virtual System.Collections.IEnumerator ButtonPress()
	{
		AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
		ButtonSprite.PlayAnim(1);
		yield return new UnityEngine.WaitForSeconds(0.5f);
		ButtonSprite.PlayAnim(0);
		// MenuSelection is shown before CurrentMenu is hidden, and both happen only after the
		// half-second press animation.
		MenuSelection.transform.gameObject.SetActiveRecursively(true);
		CurrentMenu.transform.gameObject.SetActiveRecursively(false);
	}
}
