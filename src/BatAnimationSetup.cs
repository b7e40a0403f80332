/*
 * Sets the looping modes of this object's animations, with the death clip playing once.
 */
using UnityEngine;

[System.Serializable]
public class BatAnimationSetup : MonoBehaviour
{
	public virtual void  Awake ()
	{
		animation.wrapMode = WrapMode.Loop;
		animation["Bat_Die"].wrapMode = WrapMode.Once;
		animation["Bat_FlyUp"].wrapMode = WrapMode.Loop;
		animation["Bat_attack"].wrapMode = WrapMode.Loop;	
	}
}
