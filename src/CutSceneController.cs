/*
 * Plays a timed intro cut scene and then loads level 3. Start hides every frame except Frame01 and
 * launches CutScene01. Each scene coroutine picks which renderers are visible, starts animations
 * and fades through the Fade controller, waits, and then starts the next scene, ending in
 * CutScene10. Meanwhile Update watches for touches on Button, and a second hit fades out and loads
 * level 3 early while the scene chain is still running.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class CutSceneController : MonoBehaviour
{
	/// <summary>
	/// Text-card sprite: scenes 1, 2, 4, 6 and 8 show it with animation indexes 0 to 4, and the two
	/// local fade coroutines tint it.
	/// </summary>
	public PackedSprite Frame01;

	public GameObject FrameGO01;

	public GameObject FramePan02;

	public GameObject FrameSoldiers03;

	public GameObject FrameSoldiers04;

	public GameObject FramePan04;

	public GameObject ElevatorGroup01;

	public GameObject FrameElevator01;

	public GameObject FrameElevator02;

	public GameObject FrameElevator03;

	public GameObject FrameElevator04;

	public GameObject FrameElevator05;

	/// <summary>
	/// Written on every step by both FadeFromBlack and FadeToBlack, which reset it on entry, so
	/// running them at once makes them overwrite each other.
	/// </summary>
	public float Alpha;

	public float ScaleSize;

	public MusicCutScene Music;

	/// <summary>
	/// Counts touch hits on Button; Start resets it to 0, and only the exact value 2 acts.
	/// </summary>
	public int PressIndex;

	public GameObject Button;

	public FadeController Fade;

	public bool selected;

	private AudioSource myAudio;

	public AudioClip LaughSound;

	public virtual void Awake()
	{
		// Awake runs before Start, so the source is cached before any scene coroutine uses it.
		myAudio = audio;
	}

	public virtual void Start()
	{
		PressIndex = 0;
		// Only Frame01 stays visible during the 2 s wait at the start of CutScene01.
		Frame01.renderer.enabled = true;
		FramePan02.renderer.enabled = false;
		FrameSoldiers03.renderer.enabled = false;
		FrameSoldiers04.renderer.enabled = false;
		FramePan04.renderer.enabled = false;
		FrameElevator01.renderer.enabled = false;
		FrameElevator02.renderer.enabled = false;
		FrameElevator03.renderer.enabled = false;
		FrameElevator04.renderer.enabled = false;
		FrameElevator05.renderer.enabled = false;
		StartCoroutine_Auto(CutScene01());
	}

	public virtual void Update()
	{
		// Unity's object test skips input entirely while Button is unassigned or destroyed.
		if (Button)
		{
			Touch[] touches = Input.touches;
			foreach (Touch touch in touches)
			{
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hitInfo = default(RaycastHit);
				// Only the Began phase counts, so a held finger registers one press; several
				// fingers in one frame can each register.
				if (touch.phase == TouchPhase.Began)
				{
					// Casts up to 1000 units from the main camera; the collider hit must belong to
					// Button itself, not to a child.
					if (Physics.Raycast(ray, out hitInfo, 1000f) && hitInfo.collider.gameObject == Button)
					{
						StartCoroutine_Auto(ButtonPress());
					}
				}
			}
		}
	}

	public virtual IEnumerator ButtonPress()
	{
		PressIndex++;
		// First press: PressIndex becomes 1 and nothing happens. Second press: 2, so it fades
		// picture and music, waits 0.5 s, then loads level 3. Later presses (3, 4…) do nothing.
		if (PressIndex == 2)
		{
			Fade.StartCoroutine_Auto(Fade.FadeToBlack());
			Music.StartCoroutine_Auto(Music.MusicFade());
			yield return new WaitForSeconds(0.5f);
			Application.LoadLevel(3);
		}
	}

	public virtual IEnumerator CutScene01()
	{
		yield return new WaitForSeconds(2f);
		Fade.StartCoroutine_Auto(Fade.FadeFromBlack());
		Frame01.renderer.enabled = true;
		FramePan02.renderer.enabled = false;
		FrameSoldiers03.renderer.enabled = false;
		FrameSoldiers04.renderer.enabled = false;
		FramePan04.renderer.enabled = false;
		FrameElevator01.renderer.enabled = false;
		FrameElevator02.renderer.enabled = false;
		FrameElevator03.renderer.enabled = false;
		FrameElevator04.renderer.enabled = false;
		FrameElevator05.renderer.enabled = false;
		// Each text scene shows its card for 4 s, then starts FadeToBlack and waits 1 s before the
		// next scene swaps the visible frames.
		FrameGO01.animation.Play("TextScale");
		Frame01.PlayAnim(0);
		yield return new WaitForSeconds(4f);
		Fade.StartCoroutine_Auto(Fade.FadeToBlack());
		yield return new WaitForSeconds(1f);
		StartCoroutine_Auto(CutScene02());
	}

	public virtual IEnumerator CutScene02()
	{
		Frame01.PlayAnim(1);
		FrameGO01.animation.Play("TextScale");
		Frame01.renderer.enabled = true;
		FramePan02.renderer.enabled = false;
		FrameSoldiers03.renderer.enabled = false;
		FrameSoldiers04.renderer.enabled = false;
		FramePan04.renderer.enabled = false;
		FrameElevator01.renderer.enabled = false;
		FrameElevator02.renderer.enabled = false;
		FrameElevator03.renderer.enabled = false;
		FrameElevator04.renderer.enabled = false;
		FrameElevator05.renderer.enabled = false;
		Fade.StartCoroutine_Auto(Fade.FadeFromBlack());
		yield return new WaitForSeconds(4f);
		Fade.StartCoroutine_Auto(Fade.FadeToBlack());
		yield return new WaitForSeconds(1f);
		StartCoroutine_Auto(CutScene03());
	}

	public virtual IEnumerator CutScene03()
	{
		Fade.StartCoroutine_Auto(Fade.FadeFromBlack());
		Frame01.renderer.enabled = false;
		FramePan02.renderer.enabled = true;
		// Both soldier layers are shown, but only FramePan02 and FrameSoldiers03 are animated
		// here.
		FrameSoldiers03.renderer.enabled = true;
		FrameSoldiers04.renderer.enabled = true;
		FramePan04.renderer.enabled = false;
		FrameElevator01.renderer.enabled = false;
		FrameElevator02.renderer.enabled = false;
		FrameElevator03.renderer.enabled = false;
		FrameElevator04.renderer.enabled = false;
		FrameElevator05.renderer.enabled = false;
		FramePan02.animation.Play("PanR");
		FrameSoldiers03.animation.Play("SoldiersPan");
		yield return new WaitForSeconds(5f);
		Fade.StartCoroutine_Auto(Fade.FadeToBlack());
		yield return new WaitForSeconds(1f);
		StartCoroutine_Auto(CutScene04());
	}

	public virtual IEnumerator CutScene04()
	{
		Frame01.PlayAnim(2);
		FrameGO01.animation.Play("TextScale");
		Frame01.renderer.enabled = true;
		FramePan02.renderer.enabled = false;
		FrameSoldiers03.renderer.enabled = false;
		FrameSoldiers04.renderer.enabled = false;
		FramePan04.renderer.enabled = false;
		FrameElevator01.renderer.enabled = false;
		FrameElevator02.renderer.enabled = false;
		FrameElevator03.renderer.enabled = false;
		FrameElevator04.renderer.enabled = false;
		FrameElevator05.renderer.enabled = false;
		Fade.StartCoroutine_Auto(Fade.FadeFromBlack());
		yield return new WaitForSeconds(4f);
		Fade.StartCoroutine_Auto(Fade.FadeToBlack());
		yield return new WaitForSeconds(1f);
		StartCoroutine_Auto(CutScene05());
	}

	public virtual IEnumerator CutScene05()
	{
		// FrameSoldiers04 is not set in scenes 5 to 8, so it stays hidden as CutScene04 left it.
		Frame01.renderer.enabled = false;
		FramePan02.renderer.enabled = false;
		FrameSoldiers03.renderer.enabled = false;
		FramePan04.renderer.enabled = true;
		FrameElevator01.renderer.enabled = false;
		FrameElevator02.renderer.enabled = false;
		FrameElevator03.renderer.enabled = false;
		FrameElevator04.renderer.enabled = false;
		FrameElevator05.renderer.enabled = false;
		Fade.StartCoroutine_Auto(Fade.FadeFromBlack());
		FramePan04.animation.Play("PanR02");
		yield return new WaitForSeconds(5f);
		Fade.StartCoroutine_Auto(Fade.FadeToBlack());
		yield return new WaitForSeconds(1f);
		StartCoroutine_Auto(CutScene06());
	}

	public virtual IEnumerator CutScene06()
	{
		Frame01.renderer.enabled = true;
		FramePan02.renderer.enabled = false;
		FrameSoldiers03.renderer.enabled = false;
		FramePan04.renderer.enabled = false;
		FrameElevator01.renderer.enabled = false;
		FrameElevator02.renderer.enabled = false;
		FrameElevator03.renderer.enabled = false;
		FrameElevator04.renderer.enabled = false;
		FrameElevator05.renderer.enabled = false;
		Frame01.PlayAnim(3);
		FrameGO01.animation.Play("TextScale");
		Fade.StartCoroutine_Auto(Fade.FadeFromBlack());
		yield return new WaitForSeconds(4f);
		Fade.StartCoroutine_Auto(Fade.FadeToBlack());
		yield return new WaitForSeconds(1f);
		StartCoroutine_Auto(CutScene07());
	}

	public virtual IEnumerator CutScene07()
	{
		Frame01.renderer.enabled = false;
		FramePan02.renderer.enabled = false;
		FrameSoldiers03.renderer.enabled = false;
		FramePan04.renderer.enabled = false;
		FrameElevator01.renderer.enabled = true;
		FrameElevator02.renderer.enabled = true;
		FrameElevator03.renderer.enabled = true;
		FrameElevator04.renderer.enabled = true;
		// Timeline: scale at 0 s, doors open at 1 s, laugh and clown at 5.3 s, next scene at 7.3
		// s. There is no FadeToBlack, so CutScene08 cuts straight in.
		ElevatorGroup01.animation.Play("ElvatorScale");
		Fade.StartCoroutine_Auto(Fade.FadeFromBlack());
		yield return new WaitForSeconds(1f);
		FrameElevator03.animation.Play("LeftOpen");
		FrameElevator04.animation.Play("RightOpen");
		yield return new WaitForSeconds(4.3f);
		myAudio.clip = LaughSound;
		// Played once; CutScene10 stops it before the level loads.
		myAudio.loop = false;
		myAudio.Play();
		FrameElevator05.renderer.enabled = true;
		FrameElevator05.animation.Play("Clown");
		yield return new WaitForSeconds(2f);
		StartCoroutine_Auto(CutScene08());
	}

	public virtual IEnumerator CutScene08()
	{
		Frame01.renderer.enabled = true;
		FramePan02.renderer.enabled = false;
		FrameSoldiers03.renderer.enabled = false;
		FramePan04.renderer.enabled = false;
		FrameElevator01.renderer.enabled = false;
		FrameElevator02.renderer.enabled = false;
		FrameElevator03.renderer.enabled = false;
		FrameElevator04.renderer.enabled = false;
		FrameElevator05.renderer.enabled = false;
		Frame01.PlayAnim(4);
		FrameGO01.animation.Play("TextScale");
		// Uses the fast fade-in, since the cut from CutScene07 was not faded out.
		Fade.StartCoroutine_Auto(Fade.FastFadeFromBlack());
		yield return new WaitForSeconds(4f);
		Fade.StartCoroutine_Auto(Fade.FadeToBlack());
		yield return new WaitForSeconds(1f);
		// CutScene09 and CutScene10 are plain calls, so level 3 loads in the same frame that this
		// 1 s wait ends.
		CutScene09();
	}

	public virtual void CutScene09()
	{
		CutScene10();
	}

	public virtual void CutScene10()
	{
		// Unlike ButtonPress, there is no 0.5 s wait between starting the music fade and loading
		// the level.
		Music.StartCoroutine_Auto(Music.MusicFade());
		myAudio.Stop();
		Application.LoadLevel(3);
	}

	/// <summary>
	/// Raises Alpha by sin(15·deltaTime)·0.1 per step, so the step size follows the frame time. At
	/// 60 fps: sin(0.25)≈0.247, giving a step of ≈0.0247 and about 41 steps to reach 1. The tiny
	/// wait resumes it on roughly every frame.
	/// </summary>
	public virtual IEnumerator FadeFromBlack()
	{
		Alpha = 0f;
		while (Alpha < 1f)
		{
			Frame01.SetColor(new Color(255f, 255f, 255f, Alpha));
			Alpha += Mathf.Sin(15f * Time.deltaTime) * 0.1f;
			yield return new WaitForSeconds(0.0001f);
		}
	}

	/// <summary>
	/// Color is set before each subtraction, so the last tint applied is the final positive Alpha.
	/// Alpha itself may end slightly below 0.
	/// </summary>
	public virtual IEnumerator FadeToBlack()
	{
		Alpha = 1f;
		while (Alpha > 0f)
		{
			Frame01.SetColor(new Color(255f, 255f, 255f, Alpha));
			Alpha -= Mathf.Sin(15f * Time.deltaTime) * 0.1f;
			yield return new WaitForSeconds(0.0001f);
		}
	}
}
