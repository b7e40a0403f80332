/*
 * Drives an elevator door sprite through the ElavatorOpen coroutine, which raises countTime on
 * each call. The first call opens the door with a sound. Later calls play animation 2 and schedule
 * a close after a second, which is skipped if countTime has grown past that block's bound.
 * ElavatorEnd resets the shared flags and counter and deactivates the object, which also stops its
 * coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SpriteElevatorLobby : MonoBehaviour
{
	public PackedSprite Elavator;

	public bool ElevatorOpenTrue;

	public bool ElevatorCloseTrue;

	public int countTime;

	private AudioSource myAudio;

	private AudioClip OpenSound;

	public bool SecondTime;

	public bool DoorClosing;

	public bool DoorEnd;

	public virtual void Awake()
	{
		myAudio = this.audio;
		// Loaded at Awake so the clip is ready before the first open.
		OpenSound = (AudioClip)Resources.Load("sound/newsound/ElevatorOpen01", typeof(AudioClip));
	}

	public virtual void Start()
	{
		countTime = 0;
		Elavator.Hide(true);
		ElevatorOpenTrue = false;
		ElevatorCloseTrue = true;
		Elavator.PlayAnim(1);
	}

	public virtual IEnumerator ElavatorOpen()
	{
		// Calls after the fifth in a cycle do nothing; each block below waits, then starts a close
		// only if countTime is still within its bound.
		if (countTime < 5)
		{
			countTime++;
			if (!ElevatorOpenTrue)
			{
				yield return new WaitForSeconds(0.2f);
				Elavator.Hide(false);
				Elavator.PlayAnim(0);
				myAudio.clip = OpenSound;
				myAudio.Play();
				ElevatorOpenTrue = true;
				ElevatorCloseTrue = false;
				yield return new WaitForSeconds(2f);
				// Example: one call sets countTime to 1, and if no other call comes within the 2
				// s, the door closes.
				if (countTime <= 1)
				{
					StartCoroutine(ElavatorClose());
				}
			}
			else if (ElevatorOpenTrue)
			{
				if (countTime <= 2)
				{
					SecondTime = true;
					if (!DoorClosing)
					{
						Elavator.PlayAnim(2);
					}
					yield return new WaitForSeconds(1f);
					if (countTime <= 2)
					{
						StartCoroutine(ElavatorClose());
					}
				}
				if (countTime <= 3)
				{
					if (!DoorClosing)
					{
						Elavator.PlayAnim(2);
					}
					yield return new WaitForSeconds(1f);
					if (countTime <= 3)
					{
						StartCoroutine(ElavatorClose());
					}
				}
				if (countTime <= 4)
				{
					if (!DoorClosing)
					{
						Elavator.PlayAnim(2);
					}
					yield return new WaitForSeconds(1f);
					if (countTime <= 4)
					{
						StartCoroutine(ElavatorClose());
					}
				}
				if (countTime <= 5)
				{
					if (!DoorClosing)
					{
						Elavator.PlayAnim(2);
					}
					yield return new WaitForSeconds(1f);
					if (countTime <= 5)
					{
						StartCoroutine(ElavatorClose());
					}
				}
			}
		}
	}

	public virtual IEnumerator ElavatorClose()
	{
		yield return new WaitForSeconds(0.1f);
		Elavator.PlayAnimInReverse(0);
		// Set before the second wait so that pending open steps skip replaying animation 2 over
		// the closing door.
		DoorClosing = true;
		yield return new WaitForSeconds(0.5f);
		Elavator.PlayAnim(1);
		Elavator.Hide(true);
		ElavatorEnd();
	}

	public virtual void ElavatorEnd()
	{
		DoorEnd = true;
		DoorClosing = false;
		SecondTime = false;
		ElevatorOpenTrue = false;
		ElevatorCloseTrue = true;
		Elavator.Hide(true);
		countTime = 0;
		DoorEnd = false;
		this.gameObject.active = false;
	}

	public virtual void Main()
	{
	}
}
