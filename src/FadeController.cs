/*
 * Runs a black PackedSprite overlay as a screen fade: Start shows it opaque, waits 0.5 s, then
 * fades it out unless CutScene02 is set. Every fade coroutine writes the shared public Alpha into
 * the sprite colour once per frame, so two fades running together would interleave their steps.
 * Fades from black hide the renderer when they finish; fades to black leave it visible.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class FadeController : MonoBehaviour {
	
	public PackedSprite FadeSprite;
	
	public float Alpha;
	
	public bool CutScene02;
	
	public virtual IEnumerator Start ()
	{
		FadeSprite.SetColor(new Color(0f, 0f, 0f, 1f));
		yield return new WaitForSeconds(0.5f);
		if ( !CutScene02 )
		{
			StartCoroutine( FadeFromBlack() );
		}
	}
	
	public virtual IEnumerator FadeToBlack ()
	{
		Alpha = 0;
		FadeSprite.renderer.enabled = true;
		while ( Alpha < 1f )
		{
			FadeSprite.SetColor(new Color(0f, 0f, 0f, Alpha));
			// At 60 fps, sin(15·0.0167)·0.1 ≈ 0.025 per frame, so going from 0 to 1 takes about 41
			// frames, roughly 0.7 s.
			Alpha += Mathf.Sin(15 * Time.deltaTime) * 0.1f;
			yield return new WaitForSeconds(0.0001f);
		}
	}
	
	public virtual IEnumerator FadeFromBlack ()
	{
		Alpha = 1;
		FadeSprite.renderer.enabled = true;
		while ( Alpha > 0f )
		{
			FadeSprite.SetColor(new Color(0f, 0f, 0f, Alpha));
			Alpha -= Mathf.Sin(15 * Time.deltaTime) * 0.1f;
			yield return new WaitForSeconds(0.0001f);
		}
		FadeSprite.renderer.enabled = false;
	}
	
	public virtual IEnumerator FastFadeFromBlack ()
	{
		Alpha = 1;
		FadeSprite.renderer.enabled = true;
		while ( Alpha > 0f )
		{
			FadeSprite.SetColor(new Color(0f, 0f, 0f, Alpha));
			// The ×5 factor makes the 60 fps step about 1.24, so this fade ends after a single
			// frame.
			Alpha -= Mathf.Sin(15 * Time.deltaTime) * 5f;
			yield return new WaitForSeconds(0.0001f);
		}
		FadeSprite.renderer.enabled = false;
	}
	
	public virtual IEnumerator FastFadeToBlack ()
	{
		Alpha = 0;
		FadeSprite.renderer.enabled = true;
		while ( Alpha < 1f )
		{
			FadeSprite.SetColor(new Color(0f, 0f, 0f, Alpha));
			Alpha += Mathf.Sin(15 * Time.deltaTime) * 5f;
			yield return new WaitForSeconds(0.0001f);
		}
	}
	
	public virtual void Main ()
	{
	}
	
	public FadeController()
	{
	}
}
