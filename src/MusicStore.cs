/*
 * Plays the looping store clip from Resources when the "MusicOn" preference is 1, fading it in to
 * about 0.4 through the PlayMusic coroutine that Start launches. MusicOn and MusicOff re-read the
 * preferences to resume or pause it, and MusicFade lowers the volume from 0.5 toward zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class MusicStore : MonoBehaviour {
	private AudioSource myAudio;
	private AudioClip Music00;
	private AudioClip Music01;
	public int Music = 0;
	public float VolumeFade = 0.0f;
	public virtual void Awake (){
		myAudio = this.audio;
	}
	public virtual void Start (){
		Music00 = (AudioClip)Resources.Load("Music/Store0", typeof(AudioClip));
		Music = PlayerPrefs.GetInt("MusicOn");
		StartCoroutine(PlayMusic());
	}
	public virtual IEnumerator PlayMusic (){
		myAudio.volume = 0;
		myAudio.ignoreListenerVolume = true;
		if (Music == 1) {
			myAudio.clip = Music00;
			myAudio.loop = true;
			myAudio.Play();
			VolumeFade = 0;
			while (VolumeFade < 0.4f) {
				myAudio.volume = VolumeFade;
				// At 60 fps each 0.1 s step adds about sin(0.167)·0.1 ≈ 0.017, so reaching 0.4
				// takes about 25 steps.
				VolumeFade += Mathf.Sin(10*Time.deltaTime)*0.1f;
				yield return new WaitForSeconds(0.1f);
			}
		}
	}
	public virtual IEnumerator MusicFade (){
		if (Music != -1) {
			VolumeFade = 0.5f;
			while (VolumeFade > 0) {
				myAudio.volume = VolumeFade;
				VolumeFade -= Mathf.Sin(10*Time.deltaTime)*0.1f;
				yield return new WaitForSeconds(0.1f);
			}
		}
	}
	public virtual void MusicOff (){
		Music = PlayerPrefs.GetInt("MusicOn");
		var MediaPlayer = PlayerPrefs.GetInt("MediaPlayerOn");
		myAudio.clip = Music00;
		myAudio.Pause();
		myAudio.loop = false;
		myAudio.volume = 0;
	}
	public virtual void MusicOn (){
		Music = PlayerPrefs.GetInt("MusicOn");
		var MediaPlayer = PlayerPrefs.GetInt("MediaPlayerOn");
		if (Music != -1 && MediaPlayer != 1) {
			myAudio.clip = Music00;
			myAudio.volume = 0.4f;
			myAudio.Play();
			myAudio.loop = true;
		}
		// Other combinations, such as music off with the media player setting not 1, leave
		// playback unchanged.
		if (Music == -1 && MediaPlayer == 1) {
			myAudio.Pause();
			myAudio.loop = false;
			myAudio.volume = 0;
		}
	}
	public virtual void Main (){
	}
}
