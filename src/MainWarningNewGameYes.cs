/*
 * Acts as the confirm button of a new-game warning. A touch plays the click, fades the menu music,
 * and shows the pressed frame for 0.5 s. It then stores the difficulty for the chosen chapter,
 * resets progress through GameManager, sets the mode flags, fades to black and loads that
 * chapter's first scene. Which chapter and difficulty apply comes from the inspector flags
 * Easy/Normal/Hard and Chapter01/Chapter02.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MainWarningNewGameYes : MonoBehaviour
{
	public GameObject Button;
	public PackedSprite ButtonSprite;
	public FadeController FadeSprite;
	private GameManager manager;
	private MusicMainMenu MenuMusic;
	public AudioClip ButtonSound;
	public bool Easy;
	public bool Normal;
	public bool Hard;
	public bool Chapter01;
	public bool Chapter02;

	public virtual void Start()
	{
		ButtonSprite.PlayAnim(0);
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
		MenuMusic = (MusicMainMenu)FindObjectOfType(typeof(MusicMainMenu));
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
						// Each tap in the Began phase starts its own coroutine, so a second tap
						// during the waits starts an overlapping press.
						if (hit.collider.gameObject == Button)
						{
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
		// Looked up again at press time. MusicFade runs on the music object, so the fade goes on
		// by itself while this coroutine waits.
		MenuMusic = (MusicMainMenu)FindObjectOfType(typeof(MusicMainMenu));
		MenuMusic.StartCoroutine(MenuMusic.MusicFade());
		ButtonSprite.PlayAnim(1);
		yield return new WaitForSeconds(0.5f);
		ButtonSprite.PlayAnim(0);
		// Difficulty encoding is Easy -1, Normal 0 and Hard 1. The checks are independent, so with
		// several flags set the last match (Hard) wins, and with none set the stored value is left
		// as it was. Chapter01 is tested first, so Chapter02 is ignored when both are set.
		if (Chapter01)
		{
			if (Easy)
			{
				PlayerPrefs.SetInt("Difficult", - 1);
			}
			if (Normal)
			{
				PlayerPrefs.SetInt("Difficult", 0);
			}
			if (Hard)
			{
				PlayerPrefs.SetInt("Difficult", 1);
			}
			manager.FirstGamePlay();
			manager.Chapter01 = true;
			manager.Chapter02 = false;
			manager.SurvivalMode = false;
			manager.ZombieMode = false;
			FadeSprite.StartCoroutine(FadeSprite.FadeToBlack());
			// The one-second wait gives FadeToBlack time to run before LoadLevel replaces the
			// scene by build index.
			yield return new WaitForSeconds(1);
			Application.LoadLevel(9);
		}
		else
		{
			if (Chapter02)
			{
				if (Easy)
				{
					PlayerPrefs.SetInt("DifficultChapterTwo", - 1);
				}
				if (Normal)
				{
					PlayerPrefs.SetInt("DifficultChapterTwo", 0);
				}
				if (Hard)
				{
					PlayerPrefs.SetInt("DifficultChapterTwo", 1);
				}
				manager.FirstGamePlayChapterTwo();
				manager.Chapter01 = false;
				manager.Chapter02 = true;
				manager.SurvivalMode = false;
				manager.ZombieMode = false;
				FadeSprite.StartCoroutine(FadeSprite.FadeToBlack());
				yield return new WaitForSeconds(1);
				// Chapter two loads build index 26, while chapter one loads build index 9.
				Application.LoadLevel(26);
			}
		}
	}
}
