/*
 * Plays the looping win clip from Resources when the "MusicOn" preference is 1, and MusicFade
 * lowers its volume from 0.5 toward zero in 0.1 s steps when that preference is not -1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class MusicWin : MonoBehaviour {
	private AudioSource myAudio;
	private AudioClip Music00;
	private AudioClip Music01;
	public int Music = 0;
	public float VolumeFade = 0.0f;
	public virtual void Awake (){
		myAudio = this.audio;
	}
	public virtual IEnumerator Start (){
		Music00 = (AudioClip)Resources.Load("Music/Win0", typeof(AudioClip));
		Music = PlayerPrefs.GetInt("MusicOn");
		if (Music == 1) {
			myAudio.loop = true;
			myAudio.clip = Music00;
			myAudio.Play();
			// After one clip length the coroutine ends; looping playback carries on.
			yield return new WaitForSeconds(myAudio.clip.length);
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
	public virtual void Main (){
	}
}
