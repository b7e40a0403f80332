/*
 * Keeps an umbrella's animation, renderer and hit box in step: the box collider is shrunk to zero
 * size while the umbrella is closed or hidden, and grown to 1 by 3 by 1 only while it is open.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class UmbrellaClownBoss : MonoBehaviour
{
	public GameObject Umbrella;
	public BoxCollider boxCollider;
	public virtual void Awake()
	{
		// Once-mode clips stop at their end instead of looping.
		this.animation["OpenState"].wrapMode = WrapMode.Once;
		this.animation["Open"].wrapMode = WrapMode.Once;
		this.animation["Close"].wrapMode = WrapMode.Once;
	}
	public virtual void Start()
	{
		boxCollider.size = new Vector3(0f, 0f, 0f);
	}
	public virtual void OpenUmbrella()
	{
		ShowUmbrella();
		this.animation.CrossFade("Open", 0.1f);
		boxCollider.size = new Vector3(1f, 3f, 1f);
	}
	public virtual void OpenStateUmbrella()
	{
		this.animation.CrossFade("OpenState", 0.1f);
	}
	public virtual IEnumerator CloseUmbrella()
	{
		this.animation.CrossFade("Close", 0.1f);
		boxCollider.size = new Vector3(0f, 0f, 0f);
		// Waits the full clip length so the renderer hides only after Close has played; it must be
		// started with StartCoroutine, or none of it runs.
		yield return new WaitForSeconds(this.animation["Close"].length);
		HideUmbrella();
	}
	public virtual void HideUmbrella()
	{
		Umbrella.renderer.enabled = false;
		boxCollider.size = new Vector3(0f, 0f, 0f);
	}
	public virtual void ShowUmbrella()
	{
		Umbrella.renderer.enabled = true;
	}
}
