/*
 * A survival-mode start button that is dimmed and ignores touches when the saved NewGame value is
 * -1. On a touch that began on Button, ButtonPress plays the sound, starts the menu music fade and
 * animates the press. It then sets the GameManager's SurvivalMode, fades to black and loads scene
 * index 4.
 */
using System;
using UnityEngine;

[Serializable]
public class NewGameButton2 : MonoBehaviour
{
	public GameObject Button;

	public PackedSprite ButtonSprite;

	public FadeController FadeSprite;

	public bool isLoading;

	public int IsNewGame;

	private GameManager manager;

	public MusicMainMenu MenuMusic;

	public AudioClip ButtonSound;

	public NewGameButton2()
	{
	}

	public virtual void Start()
	{
		ButtonSprite.PlayAnim(0);
		manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
		// Read once in Start, so the button keeps this value for the scene. A missing key reads as
		// 0, which leaves the button enabled.
		IsNewGame = PlayerPrefs.GetInt("NewGame");
		if (IsNewGame == -1)
		{
			ButtonSprite.SetColor(new Color(255f, 255f, 255f, 0.2f));
		}
	}

	public virtual void Update()
	{
		if (Button && IsNewGame != -1)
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
		MenuMusic.StartCoroutine(MenuMusic.MusicFade());
		ButtonSprite.PlayAnim(1);
		yield return new UnityEngine.WaitForSeconds(0.5f);
		ButtonSprite.PlayAnim(0);
		manager.SurvivalMode = true;
		FadeSprite.StartCoroutine(FadeSprite.FadeToBlack());
		yield return new UnityEngine.WaitForSeconds(1f);
		UnityEngine.Application.LoadLevel(4);
	}
}
