/*
 * Gives PuppetM's material a random texture, index 0 or 1, on every enable; SoldierTextureHelmet
 * switches to index 2 or 3 and broadcasts SoldierHelmet to this object and its children.
 */
using System;
using UnityEngine;

[Serializable]
public class enemy10shooterTexture : MonoBehaviour
{
	public GameObject PuppetM;
	public Texture[] textures;
	public int index;
	public virtual void OnEnable()
	{
		index = UnityEngine.Random.Range(0, 2);
		PuppetM.renderer.material.mainTexture = textures[index];
	}
	public virtual void SoldierTextureHelmet()
	{
		index = UnityEngine.Random.Range(2, 4);
		PuppetM.renderer.material.mainTexture = textures[index];
		BroadcastMessage("SoldierHelmet", SendMessageOptions.DontRequireReceiver);
	}
}
