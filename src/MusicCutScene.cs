/*
 * Plays the cut-scene clip once with a fade-in to about 0.9 and offers MusicFade for a fade-out
 * started by other code. Both fades are skipped when PlayerPrefs MusicOn is -1. DestroyMe removes
 * the whole object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MusicCutScene : MonoBehaviour
{
	private AudioSource myAudio;
	private AudioClip Music00;
	public int Music;
	public float VolumeFade;

	public virtual void Awake()
	{
		myAudio = GetComponent<AudioSource>();
		Music = PlayerPrefs.GetInt("MusicOn");
	}

	public virtual void DestroyMe()
	{
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Start()
	{
		StartCoroutine(MusicStart());
	}

	public virtual IEnumerator MusicStart()
	{
		Music00 = (AudioClip)Resources.Load("Music/CutScene1", typeof(AudioClip));
		yield return new WaitForSeconds(0.1f);
		Music = PlayerPrefs.GetInt("MusicOn");
		if (!(Music == - 1))
		{
			myAudio.clip = Music00;
			myAudio.loop = false;
			myAudio.Play();
			VolumeFade = 0f;
			while (VolumeFade < 0.9f)
			{
				myAudio.volume = VolumeFade;
				// Adds sin(20·deltaTime)·0.1 every 0.1 s, about 0.033 at a deltaTime of 0.0167,
				// which makes roughly 27 steps. Volume is assigned before the increment, so it
				// stays below 0.9.
				VolumeFade += Mathf.Sin(20 * Time.deltaTime) * 0.1f;
				yield return new WaitForSeconds(0.1f);
			}
		}
	}

	public virtual IEnumerator MusicFade()
	{
		// Uses the MusicOn value read by Awake or MusicStart, and steps every 0.01 s.
		if (!(Music == - 1))
		{
			VolumeFade = 0.9f;
			while (VolumeFade > 0)
			{
				myAudio.volume = VolumeFade;
				VolumeFade -= Mathf.Sin(10 * Time.deltaTime) * 0.1f;
				yield return new WaitForSeconds(0.01f);
			}
		}
	}
}
