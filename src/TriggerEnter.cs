/*
 * Receives Unity trigger enter and exit events; both handlers do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerEnter : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
	}
	public virtual void OnTriggerExit(Collider other)
	{
	}
}
