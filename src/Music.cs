/*
 * Plays in-game music on this object's AudioSource. Start loads an intro clip and a loop clip
 * (day, or night when Night is set), and MusicStart plays the intro once, then loops the second
 * clip. Both steps are skipped when PlayerPrefs MusicOn is -1 or MediaPlayerOn is 1. Other code
 * calls MusicDie, MusicFade, MusicOff and MusicOn to switch to the death clip, fade out, pause or
 * resume. MusicOn hands off to MusicVolume, which maps the stored 0–4 volume setting to a level.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Music : MonoBehaviour
{
	private AudioSource myAudio;
	private AudioClip Music00;
	private AudioClip Music01;
	private AudioClip Music02;
	public int MusicSetting;
	public float VolumeFade;
	public int MusicPrecent;
	public bool Night;
	private GameManager manager;
	public bool Zombie;
	public int MediaPlayer;

	public virtual void Start()
	{
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
		myAudio = GetComponent<AudioSource>();
		Music00 = (AudioClip)Resources.Load("Music/Game0", typeof(AudioClip));
		// Both night branches load the same clip. Zombie mode only sets Zombie, which raises the
		// loop volume to 1 instead of 0.4. Night requires the GameManager to exist.
		if (!Night)
		{
			Music01 = (AudioClip)Resources.Load("Music/Game1", typeof(AudioClip));
		}
		else
		{
			if (Night && !manager.ZombieMode)
			{
				Music01 = (AudioClip)Resources.Load("Music/MusicNight", typeof(AudioClip));
			}
			else
			{
				if (Night && manager.ZombieMode)
				{
					Music01 = (AudioClip)Resources.Load("Music/MusicNight", typeof(AudioClip));
					Zombie = true;
				}
			}
		}
		MediaPlayer = PlayerPrefs.GetInt("MediaPlayerOn");
		// The source ignores AudioListener.volume, so only the volume values set in this class
		// affect it.
		myAudio.ignoreListenerVolume = true;
		StartCoroutine(MusicStart());
	}

	public virtual IEnumerator MusicStart()
	{
		// Settings are read after the one-second delay, so a change made during that second takes
		// effect.
		yield return new WaitForSeconds(1);
		MediaPlayer = PlayerPrefs.GetInt("MediaPlayerOn");
		MusicSetting = PlayerPrefs.GetInt("MusicOn");
		if (!(MusicSetting == - 1))
		{
			if (MediaPlayer != 1)
			{
				myAudio.clip = Music00;
				myAudio.loop = false;
				myAudio.Play();
				yield return new WaitForSeconds(myAudio.clip.length);
				// If MusicDie, MusicOff or MusicOn swapped the clip during the intro, the
				// coroutine stops here instead of overriding their choice.
				if (myAudio.clip != Music00)
				{
					yield break;
				}
				myAudio.clip = Music01;
				GetComponent<AudioSource>().Play();
				myAudio.volume = 0.4f;
				if (Zombie)
				{
					myAudio.volume = 1f;
				}
				myAudio.loop = true;
			}
		}
	}

	public virtual void MusicDie()
	{
		myAudio.loop = false;
		Music02 = (AudioClip)Resources.Load("Music/Game2", typeof(AudioClip));
		myAudio.clip = Music02;
		myAudio.volume = 0.3f;
		GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Starts at 0.3 and subtracts sin(10·deltaTime)·0.1 every 0.1 s. At a deltaTime of 0.0167 each
	/// step is about 0.0166, so the fade takes roughly 18 steps. The last assigned volume stays
	/// slightly above 0.
	/// </summary>
	public virtual IEnumerator MusicFade()
	{
		VolumeFade = 0.3f;
		while (VolumeFade > 0)
		{
			myAudio.volume = VolumeFade;
			VolumeFade -= Mathf.Sin(10 * Time.deltaTime) * 0.1f;
			yield return new WaitForSeconds(0.1f);
		}
	}

	public virtual void MusicOff()
	{
		MusicSetting = PlayerPrefs.GetInt("MusicOn");
		MediaPlayer = PlayerPrefs.GetInt("MediaPlayerOn");
		// Leaves the loop clip loaded and paused at volume 0, so a later MusicOn restarts from the
		// loop clip.
		myAudio.clip = Music01;
		myAudio.Pause();
		myAudio.loop = false;
		myAudio.volume = 0f;
	}

	public virtual void MusicOn()
	{
		MusicSetting = PlayerPrefs.GetInt("MusicOn");
		MediaPlayer = PlayerPrefs.GetInt("MediaPlayerOn");
		if (!(MusicSetting == - 1))
		{
			if (MediaPlayer != 1)
			{
				myAudio.clip = Music01;
				myAudio.Play();
				myAudio.loop = true;
				StartCoroutine(MusicVolume());
			}
		}
		// Pausing here requires both music off and the media player on; music off alone leaves the
		// source untouched.
		if (MusicSetting == - 1)
		{
			if (MediaPlayer == 1)
			{
				myAudio.Pause();
				myAudio.loop = false;
				myAudio.volume = 0f;
			}
		}
	}

	/// <summary>
	/// Maps 4 to 0.8, 3 to 0.6, 2 to 0.4, 1 to 0.1 and 0 to paused at 0; any other value keeps the
	/// current volume. Each level restarts Music01 from its start. The checks use the MusicSetting
	/// and MediaPlayer values read by MusicOn.
	/// </summary>
	public virtual IEnumerator MusicVolume()
	{
		MusicPrecent = PlayerPrefs.GetInt("MusicVolume");
		yield return new WaitForSeconds(0.1f);
		if (!(MusicSetting == - 1))
		{
			if (MediaPlayer != 1)
			{
				if (MusicPrecent == 4)
				{
					myAudio.clip = Music01;
					myAudio.Play();
					myAudio.loop = true;
					myAudio.volume = 0.8f;
				}
				if (MusicPrecent == 3)
				{
					myAudio.clip = Music01;
					myAudio.Play();
					myAudio.loop = true;
					myAudio.volume = 0.6f;
				}
				if (MusicPrecent == 2)
				{
					myAudio.clip = Music01;
					myAudio.Play();
					myAudio.loop = true;
					myAudio.volume = 0.4f;
				}
				if (MusicPrecent == 1)
				{
					myAudio.clip = Music01;
					myAudio.Play();
					myAudio.loop = true;
					myAudio.volume = 0.1f;
				}
				if (MusicPrecent == 0)
				{
					myAudio.clip = Music01;
					myAudio.Pause();
					myAudio.loop = false;
					myAudio.volume = 0f;
				}
			}
		}
	}
}
