/*
 * Drives three touch buttons for an in-game media player: a button that switches it on, an on/off
 * toggle, and a volume button that steps through five levels. Its state lives in PlayerPrefs under
 * "MediaPlayerOn" (1 on, -1 off), "MediaPlayerMusicVolumeIndex" and "MediaPlayerMusicVolume".
 * Switching the player also writes "MusicOn" the opposite way, so game music and the player are
 * not both marked on. When MainMenu is set, switching also calls the MusicMainMenu found at Start.
 */
using System;
using UnityEngine;

[Serializable]
public class MediaPlayerControl : MonoBehaviour
{
	public GameObject Button;

	public PackedSprite ButtonSprite;

	public GameObject OnButton;

	public PackedSprite OnButtonSprite;

	public GameObject VolumeButton;

	public PackedSprite MusicNumbersSprite;

	public bool On;

	public int MusicPrecent;

	private GameManager manager;

	public Camera camSpm2;

	public AudioClip ButtonSound;

	public int Music;

	public float MPVolume;

	private MusicMainMenu MainMenuMusic;

	public bool MainMenu;

	public MediaPlayerControl()
	{
	}

	public virtual void Start()
	{
		if (MainMenu)
		{
			MainMenuMusic = (MusicMainMenu)FindObjectOfType(typeof(MusicMainMenu));
		}
		this.Music = PlayerPrefs.GetInt("MediaPlayerOn");
		if (this.Music == 1)
		{
			On = true;
			OnButtonSprite.PlayAnim(0);
			// While the player is on, every Start resets the saved volume to index 4 and 1.0, so a
			// level chosen earlier is not kept across loads.
			PlayerPrefs.SetInt("MediaPlayerMusicVolumeIndex", 4);
			PlayerPrefs.SetFloat("MediaPlayerMusicVolume", 1f);
		}
		if (this.Music != 1)
		{
			OnButtonSprite.PlayAnim(1);
		}
		MusicPrecent = PlayerPrefs.GetInt("MediaPlayerMusicVolumeIndex");
		MPVolume = PlayerPrefs.GetFloat("MediaPlayerMusicVolume");
		MusicNumbersSprite.PlayAnim(MusicPrecent);
		ButtonSprite.PlayAnim(0);
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
		// An index of 0 becomes 5, so the next decrement in VolumeButtonPress lands on 4 (full)
		// instead of -1; the number sprite already shows 0.
		if (MusicPrecent == 0)
		{
			MusicPrecent = 5;
		}
	}

	public virtual void Update()
	{
		if (Button)
		{
			Touch[] touches = Input.touches;
			for (int i = 0; i < touches.Length; i++)
			{
				Ray ray = camSpm2.ScreenPointToRay(touches[i].position);
				RaycastHit hitInfo = default(RaycastHit);
				if (touches[i].phase == TouchPhase.Began)
				{
					// One raycast is checked against all three buttons, so a touch triggers the
					// handler of whichever button owns the hit collider.
					if (Physics.Raycast(ray, out hitInfo, 1000f))
					{
						if (hitInfo.collider.gameObject == Button)
						{
							StartCoroutine(ButtonPress());
						}
						if (hitInfo.collider.gameObject == OnButton)
						{
							StartCoroutine(OnOffButtonPress());
						}
						if (hitInfo.collider.gameObject == VolumeButton)
						{
							StartCoroutine(VolumeButtonPress());
						}
					}
				}
			}
		}
	}

	public virtual System.Collections.IEnumerator ButtonPress()
	{
		ButtonSprite.PlayAnim(1);
		yield return new WaitForSeconds(1E-05f);
		ButtonSprite.PlayAnim(0);
		TurnOn();
		PlayerPrefs.SetInt("MusicOn", -1);
	}

	public virtual System.Collections.IEnumerator OnOffButtonPress()
	{
		AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
		ButtonSprite.PlayAnim(1);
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
		OnButtonSprite.PlayAnim(1);
		PlayerPrefs.SetInt("MediaPlayerOn", -1);
		On = false;
		PlayerPrefs.SetInt("MusicVolume", 4);
		PlayerPrefs.SetInt("MusicOn", 1);
		this.Music = PlayerPrefs.GetInt("MediaPlayerOn");
		if (MainMenu)
		{
			MainMenuMusic.MusicOn();
		}
	}

	public virtual void TurnOn()
	{
		OnButtonSprite.PlayAnim(0);
		MPVolume = PlayerPrefs.GetFloat("MediaPlayerMusicVolume");
		PlayerPrefs.SetInt("MediaPlayerOn", 1);
		PlayerPrefs.SetInt("MusicOn", -1);
		On = true;
		this.Music = PlayerPrefs.GetInt("MediaPlayerOn");
		if (MainMenu)
		{
			MainMenuMusic.MusicOff();
		}
	}

	public virtual System.Collections.IEnumerator VolumeButtonPress()
	{
		AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
		ButtonSprite.PlayAnim(1);
		// Levels cycle downward 4, 3, 2, 1, 0, then back to 4. From 1, a press gives 0 and volume
		// 0 and sets MusicPrecent to 5; the next press gives 4 and volume 1.
		MusicPrecent--;
		MusicVolumePrecent(MusicPrecent);
		if (MusicPrecent == 0)
		{
			MusicPrecent = 5;
		}
		yield return new WaitForSeconds(1E-05f);
		ButtonSprite.PlayAnim(0);
	}

	/// <summary>
	/// Maps an index to volume in quarter steps, from 0 to 0 and 4 to 1.0. Any other index leaves
	/// MPVolume unchanged, but the index is still shown and saved.
	/// </summary>
	public virtual void MusicVolumePrecent(int NumberIndex)
	{
		MusicNumbersSprite.PlayAnim(NumberIndex);
		if (NumberIndex == 0)
		{
			MPVolume = 0f;
		}
		if (NumberIndex == 1)
		{
			MPVolume = 0.25f;
		}
		if (NumberIndex == 2)
		{
			MPVolume = 0.5f;
		}
		if (NumberIndex == 3)
		{
			MPVolume = 0.75f;
		}
		if (NumberIndex == 4)
		{
			MPVolume = 1f;
		}
		PlayerPrefs.SetInt("MediaPlayerMusicVolumeIndex", NumberIndex);
		PlayerPrefs.SetFloat("MediaPlayerMusicVolume", MPVolume);
	}
}
