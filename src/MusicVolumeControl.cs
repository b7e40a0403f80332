/*
 * Steps the game music volume through five levels with one touch button and saves the index under
 * "MusicVolume". While the media player is on, each press also copies the level into the media
 * player's volume keys as a fraction.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicVolumeControl : MonoBehaviour
{
	public GameObject Button;

	public PackedSprite ButtonSprite;

	public PackedSprite MusicNumbersSprite;

	public bool On;

	public int MusicPrecent;

	private GameManager manager;

	public Camera camSpm2;

	public AudioClip ButtonSound;

	public int Music;

	public int MediaPlayer;

	public float MPVolume;

	public MusicVolumeControl()
	{
	}

	public virtual void Start()
	{
		this.Music = PlayerPrefs.GetInt("MusicOn");
		MediaPlayer = PlayerPrefs.GetInt("MediaPlayerOn");
		// Unless music is explicitly off, each Start resets the volume index to 4; an unset key
		// reads 0 and also triggers the reset.
		if (this.Music != -1)
		{
			PlayerPrefs.SetInt("MusicVolume", 4);
		}
		MusicPrecent = PlayerPrefs.GetInt("MusicVolume");
		MusicNumbersSprite.PlayAnim(MusicPrecent);
		ButtonSprite.PlayAnim(0);
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
		// 0 becomes 5 so the next press decrements to 4 rather than -1, giving the cycle 4, 3, 2,
		// 1, 0, 4.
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
		MusicPrecent--;
		MusicVolumePrecent(MusicPrecent);
		if (MusicPrecent == 0)
		{
			MusicPrecent = 5;
		}
		yield return new WaitForSeconds(1E-05f);
		ButtonSprite.PlayAnim(0);
	}

	public virtual void MusicVolumePrecent(int NumberIndex)
	{
		PlayerPrefs.SetInt("MusicVolume", NumberIndex);
		MusicNumbersSprite.PlayAnim(NumberIndex);
		MediaPlayer = PlayerPrefs.GetInt("MediaPlayerOn");
		// MediaPlayerOn is re-read on every press, so a change made by MediaPlayerControl is
		// picked up; index 2, for example, stores 0.5.
		if (MediaPlayer == 1)
		{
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
}
