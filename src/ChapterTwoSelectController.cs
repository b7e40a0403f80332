/*
 * A tappable button that, after a sound and a half-second press animation, hides the current menu
 * and shows one of two chapter-two menus, depending on whether the game manager reports chapter
 * two as bought. Start finds the shared GameManager and hides both target menus. Update raycasts
 * touches and starts ButtonPress when one hits Button.
 */
using System;
using UnityEngine;

[Serializable]
public class ChapterTwoSelectController : MonoBehaviour
{
	public GameObject Button;

	public PackedSprite ButtonSprite;

	public GameObject CH02LockedMenu;

	public GameObject CH02BoughtMenu;

	public GameObject CurrentMenu;

	private GameManager manager;

	public AudioClip ButtonSound;

	public bool Chapter02;

	public ChapterTwoSelectController()
	{
	}

	public virtual void Start()
	{
		ButtonSprite.PlayAnim(0);
		// Looked up once here. ButtonPress reads ChapterTwoBoughtTrue from it at press time, so a
		// purchase made after Start is still seen.
		manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
		CH02LockedMenu.transform.gameObject.SetActiveRecursively(false);
		CH02BoughtMenu.transform.gameObject.SetActiveRecursively(false);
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
				// Only touches in their Began phase count, so a held finger fires once. The ray
				// reaches 1000 units and must hit Button's own collider, not a child's.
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
		if (manager.ChapterTwoBoughtTrue)
		{
			CH02BoughtMenu.transform.gameObject.SetActiveRecursively(true);
			CurrentMenu.transform.gameObject.SetActiveRecursively(false);
			yield break;
		}
		if (!manager.ChapterTwoBoughtTrue)
		{
			CH02LockedMenu.transform.gameObject.SetActiveRecursively(true);
			CurrentMenu.transform.gameObject.SetActiveRecursively(false);
		}
	}
}
