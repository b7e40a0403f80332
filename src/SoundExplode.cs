/*
 * Plays a one-shot sound for an effect object under flag-selected rules: at Start for RPG, on each
 * enable for ClownGift, otherwise when its renderer comes into view. NotPlayed lets the on-view
 * sound play once per visible spell, and it is cleared when the object leaves view.
 */
using UnityEngine;

[System.Serializable]
public class SoundExplode : MonoBehaviour
{
	Transform myTransform;
	AudioSource myAudio;
	public AudioClip myClip;
	public int SFX;
	public bool Bullet = false;
	public bool NotPlayed = false;
	public bool NoSound = false;
	public bool RPG = false;
	public bool ClownGift = false;
	
	public void Awake()
	{	
		myTransform = transform;
		myAudio = audio;		
	}

	public void Start()
	{
		if (RPG == true)
			AudioSource.PlayClipAtPoint(myClip, myTransform.position, 1f);
	}
	
	public void OnEnable()
	{
		if (ClownGift == true)
		{	
			myAudio.enabled = true;
			myAudio.clip = myClip;
			myAudio.loop = false;
			myAudio.Play();
		}
	}
	
	public void OnBecameVisible()
	{
		this.enabled = true;
		if (NoSound == false && Bullet == false && NotPlayed == false)
		{
			AudioSource.PlayClipAtPoint(myClip, myTransform.position, 1f);
			NotPlayed = true;
		}
		// Bullet objects play through their own AudioSource, on only about 30% of appearances.
		if (Bullet == true && NotPlayed == false && Random.value < 0.3f)
		{
			myAudio.clip = myClip;
			myAudio.loop = false;
			myAudio.Play();
			NotPlayed = true;
		}
	}
	
	public void OnBecameInvisible()
	{
		NotPlayed = false;
		// Disabling while out of view is undone by OnBecameVisible.
		this.enabled = false;
	}
}
