/*
 * Sets a 480x320 fullscreen resolution, then loads scene 2 once any touch begins.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class TouchToContinue : MonoBehaviour
{
	public virtual void Awake()
	{
		Screen.SetResolution(480, 320, true);
	}

	public virtual void Update()
	{
		int index = 0;
		Touch[] touches = Input.touches;
		int length = touches.Length;
		while (index < length)
		{
			// Canceled touches count too, so a touch interrupted by the system still moves on.
			if (touches[index].phase == TouchPhase.Began || touches[index].phase == TouchPhase.Canceled)
			{
				Application.LoadLevel(2);
			}
			index++;
		}
	}
}
