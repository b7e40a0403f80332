/*
 * Flashes the PuppetM material's emission red when damaged and shows the hidden PompaSprite on a
 * head hit. The damage methods are coroutines: they set a reddish emission, wait, then set a fixed
 * grey.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DamageColorBat : MonoBehaviour
{
	// Game Objects
	public GameObject PuppetM;
	public GameObject PompaSprite;
	
	// Use this for initialization
	public virtual void Start()
	{
		PompaSprite.renderer.enabled = false;
	}

	public virtual void OnEnable()
	{
		// Hiding again on each enable stops a sprite shown by PompaHeadHit from staying visible
		// after the object is re-enabled.
		PompaSprite.renderer.enabled = false;
	}
	
	public virtual IEnumerator ApplyHeadDamage(float damage)
	{
		PuppetM.renderer.material.SetColor("_Emission", new Color(1,0.2f, 0.2f, 1));
		yield return new WaitForSeconds(0.1f);
		// The grey is a fixed value, not the emission read before the flash.
		PuppetM.renderer.material.SetColor("_Emission", new Color(0.4f,0.4f, 0.4f, 1));
	}
	
	public virtual void PompaHeadHit()
	{
		PompaSprite.renderer.enabled = true;
	}
	
	public virtual IEnumerator ApplyDamage(float damage)
	{
		PuppetM.renderer.material.SetColor("_Emission", new Color(1,0.2f, 0.2f, 1));
		// Body hits keep the red twice as long as head hits: 0.2 seconds against 0.1.
		yield return new WaitForSeconds(0.2f);
		PuppetM.renderer.material.SetColor("_Emission", new Color(0.4f,0.4f, 0.4f, 1));
	}
}
