/*
 * Drives a legacy particle emitter as a flame. Start silences it, StartFlame turns on emission
 * within a rate range, EndFlame stops new particles, and two methods switch world-space
 * simulation.
 */
using System;
using UnityEngine;

[Serializable]
public class FlameThrowerParticle : MonoBehaviour
{
	public ParticleEmitter myEmitter;

	public bool ClownBoss;

	public FlameThrowerParticle()
	{
	}

	public virtual void Start()
	{
		myEmitter = base.particleEmitter;
		myEmitter.enabled = false;
		myEmitter.emit = false;
		myEmitter.minEmission = 0f;
		myEmitter.maxEmission = 0f;
	}

	public virtual void StartFlame()
	{
		myEmitter.minEmission = 75f;
		myEmitter.maxEmission = 125f;
		if (ClownBoss)
		{
			// Only the upper rate rises for this variant; the minimum stays at 75.
			myEmitter.maxEmission = 200f;
		}
		myEmitter.enabled = true;
		myEmitter.emit = true;
	}

	public virtual void EndFlame()
	{
		myEmitter.emit = false;
	}

	public virtual void YesWorldSpace()
	{
		myEmitter.useWorldSpace = true;
	}

	public virtual void NoWorldSpace()
	{
		myEmitter.useWorldSpace = false;
	}
}
