/*
 * Cycles the sprite's colour every frame, driving each channel and alpha with sines and cosines of
 * one growing counter at different rates.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SpriteFade : MonoBehaviour
{
	public PackedSprite Sprite;

	public float stepper;

	public virtual void Update()
	{
		stepper += 2 * Time.deltaTime;
		Sprite.SetColor(new Color(Mathf.Sin(stepper * 0.5f), Mathf.Cos(stepper * 0.1f), Mathf.Sin(stepper * 0.3f), 0.8f + Mathf.Sin(stepper * 0.2f)));
	}

	public virtual void Main()
	{
	}
}
