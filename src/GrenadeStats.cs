/*
 * Holds two public tuning fields, initialSpeed and Hight; Main is empty.
 */
using UnityEngine;

[System.Serializable]
public class GrenadeStats : MonoBehaviour {

	public float initialSpeed;
	public float Hight;


	public virtual void Main () {

	}
}
