/*
 * Moves the health bar horizontally at start based on the saved weapon3 value: -1 puts it at x
 * 94.5, and anything else, including a missing key read as 0, puts it at 32.75.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BossHealthBar : MonoBehaviour
{
	public int WeaponChoice3;
	public GameObject HealthBarObject;
	
	public virtual void  Start (){
		WeaponChoice3 = PlayerPrefs.GetInt("weapon3");
		if ( WeaponChoice3 != -1 ){
			Vector3 position = HealthBarObject.transform.position;
			position.x = 32.75f;
			HealthBarObject.transform.position = position;
		}else if ( WeaponChoice3 == -1 ){
			Vector3 position = HealthBarObject.transform.position;
			position.x = 94.5f;
			HealthBarObject.transform.position = position;
		}
	}

}
