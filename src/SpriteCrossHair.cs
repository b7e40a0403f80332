/*
 * Holds the crosshair sprite and a coroutine that tints it temporarily.
 */
using System;
using System.Collections;
[Serializable]
public class SpriteCrossHair : UnityEngine.MonoBehaviour
{
	public PackedSprite CrossHairSprite;
	public System.Boolean FireB;
	public SpriteCrossHair()
	{
	}

	/// <summary>
	/// Must be run through StartCoroutine. It sets the first colour, waits 4 seconds of scaled
	/// time, then sets the second colour.
	/// </summary>
	public virtual System.Collections.IEnumerator SetHotColor()
	{
		CrossHairSprite.SetColor(new UnityEngine.Color(2, 0, 0));
		yield return new UnityEngine.WaitForSeconds(4);
		CrossHairSprite.SetColor(new UnityEngine.Color(255, 255, 255));
	}

	public virtual void Main()
	{
	}
}
