/*
 * Empty MonoBehaviour; adding it attaches a component with no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class ShadowPuppet : MonoBehaviour
{
	
}
