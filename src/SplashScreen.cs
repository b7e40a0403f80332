/*
 * Sets a 480x320 fullscreen resolution on wake, then loads scene 1 on the first Update.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class SplashScreen : MonoBehaviour
{
	public virtual void Awake()
	{
		Screen.SetResolution(480, 320, true);
	}

	public virtual void Update()
	{
		Application.LoadLevel(1);
	}
}
