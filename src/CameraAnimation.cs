/*
 * Sets wrap modes on startup: Default holds its last frame, CamZoomBreath loops, and CamRecoil
 * plays once.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CameraAnimation : MonoBehaviour
{
	
	public virtual void  Awake (){
		
		animation["Default"].wrapMode = WrapMode.ClampForever;
        animation["CamZoomBreath"].wrapMode = WrapMode.Loop;
        animation["CamRecoil"].wrapMode = WrapMode.Once;
		
	}
	
}
