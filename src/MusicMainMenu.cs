/*
 * Plays the looping main menu clip from Resources on the object's AudioSource, fading it in at
 * start when the "MusicOn" preference is 1 or SplashScreen is set. MusicFade, MusicOff and MusicOn
 * fade, pause or restart it, and DestroyMe removes the whole object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class MusicMainMenu : MonoBehaviour {
	private AudioSource myAudio;
	private AudioClip Music01;
	public int Music = 0;
	private AudioClip Music00;
	public float VolumeFade = 0.0f;
	public bool SplashScreen;
	public int MediaPlayer = 0;
	public virtual void Awake (){
		myAudio = this.audio;
	}
	public virtual void DestroyMe (){
		Destroy (gameObject);
	}
	public virtual IEnumerator Start (){
		Music00 = (AudioClip)Resources.Load("Music/MainMenu1", typeof(AudioClip));
		Music = PlayerPrefs.GetInt("MusicOn");
		MediaPlayer = PlayerPrefs.GetInt("MediaPlayerOn");
		myAudio.clip = Music00;
		myAudio.volume = 0;
		myAudio.ignoreListenerVolume = true;
		if (Music == 1 || SplashScreen) {
			myAudio.Play();
			myAudio.loop = true;
			VolumeFade = 0;
			while (VolumeFade < 0.8f) {
				myAudio.volume = VolumeFade;
				// Each 0.1 s step adds sin(20·deltaTime)·0.1; at 60 fps that is about 0.033, so
				// the fade takes about 25 steps, and because volume is set before adding, the last
				// applied volume stays just under 0.8.
				VolumeFade += Mathf.Sin(20*Time.deltaTime)*0.1f;
				yield return new WaitForSeconds(0.1f);
			}
		}
	}
	public virtual IEnumerator MusicFade (){
		if (Music != -1) {
			VolumeFade = 0.9f;
			while (VolumeFade > 0) {
				myAudio.volume = VolumeFade;
				VolumeFade -= Mathf.Sin(10*Time.deltaTime)*0.1f;
				yield return new WaitForSeconds(0.01f);
			}
		}
	}
	public virtual void MusicOff (){
		Music00 = (AudioClip)Resources.Load("Music/MainMenu1", typeof(AudioClip));
		myAudio.clip = Music00;
		myAudio.Pause();
		myAudio.loop = false;
		myAudio.volume = 0;
	}
	public virtual void MusicOn (){
		Music00 = (AudioClip)Resources.Load("Music/MainMenu1", typeof(AudioClip));
		Music = PlayerPrefs.GetInt("MusicOn");
		myAudio.clip = Music00;
		myAudio.Play();
		myAudio.loop = true;
		myAudio.volume = 0.9f;
	}
	public virtual void Main (){
	}
}
