/*
 * A tappable button that, after its sound and a half-second press animation, opens a store review
 * page through Application.OpenURL. Start resets the sprite and finds the GameManager. Update
 * raycasts each touch that began this frame and starts ButtonPress when it hits Button.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuPlayHaven : MonoBehaviour
{
	public GameObject Button;

	public PackedSprite ButtonSprite;

	private GameManager manager;

	public AudioClip ButtonSound;

	public MainPlayHavenButton PlayHaven;

	public MainMenuPlayHaven()
	{
	}

	public virtual void Start()
	{
		ButtonSprite.PlayAnim(0);
		manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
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
		// Runs only after the wait, so the press animation is seen before the app hands off to the
		// store.
		UnityEngine.Application.OpenURL("itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=376049023");
	}
}
