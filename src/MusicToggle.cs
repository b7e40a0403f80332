/*
 * Toggles game music with a touch button, storing the state in PlayerPrefs under "MusicOn" (-1
 * off, 1 on) and telling the Music object to stop or start. Start reads the stored value, and any
 * value other than -1, including 0 for an unset key, counts as on.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicToggle : MonoBehaviour
{
	public GameObject Button;

	public PackedSprite ButtonSprite;

	public PackedSprite ButtonOnOffSprite;

	public bool On;

	public int MusicOn;

	private GameManager manager;

	public Camera camSpm2;

	public Music GameMusic;

	public AudioClip ButtonSound;

	public MusicToggle()
	{
	}

	public virtual void Start()
	{
		MusicOn = PlayerPrefs.GetInt("MusicOn");
		if (MusicOn != -1)
		{
			On = true;
			ButtonOnOffSprite.PlayAnim(0);
		}
		if (MusicOn == -1)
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
				// Rays come from camSpm2 rather than the main camera, while the click sound plays
				// at the main camera's position.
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
		yield return new WaitForSeconds(1E-05f);
		ButtonSprite.PlayAnim(0);
		if (On)
		{
			// This write repeats the one inside TurnOff and TurnOn, so calling those directly
			// leaves the same stored state.
			PlayerPrefs.SetInt("MusicOn", -1);
			TurnOff();
		}
		else if (!On)
		{
			PlayerPrefs.SetInt("MusicOn", 1);
			TurnOn();
		}
	}

	public virtual void TurnOff()
	{
		ButtonOnOffSprite.PlayAnim(1);
		PlayerPrefs.SetInt("MusicOn", -1);
		MusicOn = PlayerPrefs.GetInt("MusicOn");
		On = false;
		GameMusic.MusicOff();
	}

	public virtual void TurnOn()
	{
		ButtonOnOffSprite.PlayAnim(0);
		PlayerPrefs.SetInt("MusicOn", 1);
		MusicOn = PlayerPrefs.GetInt("MusicOn");
		On = true;
		GameMusic.MusicOn();
	}
}
