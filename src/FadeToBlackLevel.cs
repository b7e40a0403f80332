using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Fades a level to and from black, as FadeController does for the menus. The level opens black:
/// LevelCamFadeFromBlack fades it in after the level banner.
/// </summary>
[Serializable]
public class FadeToBlackLevel : MonoBehaviour
{
    public PackedSprite FadeSprite;
    public float Alpha;

    public virtual void Start()
    {
        FadeSprite.SetColor(new Color(0f, 0f, 0f, 1f));
        FadeSprite.renderer.enabled = true;
    }

    public virtual IEnumerator FadeToBlack()
    {
        return Fade(0.1f);
    }

    public virtual IEnumerator FadeFromBlack()
    {
        return Fade(-0.1f);
    }

    /// <summary>
    /// The quick fade, for a scene change that follows at once (quit, retry, survival's end): as
    /// FadeController's FastFadeToBlack, it is black after a frame.
    /// </summary>
    public virtual IEnumerator FadeToBlackNose()
    {
        return Fade(5f);
    }

    /// <summary>
    /// One alpha step of sin(15 * deltaTime) * step a frame; the sprite hides once clear.
    /// </summary>
    private IEnumerator Fade(float step)
    {
        Alpha = step > 0 ? 0 : 1;
        FadeSprite.renderer.enabled = true;
        while (step > 0 ? Alpha < 1f : Alpha > 0f)
        {
            FadeSprite.SetColor(new Color(0f, 0f, 0f, Alpha));
            Alpha += Mathf.Sin(15 * Time.deltaTime) * step;
            yield return new WaitForSeconds(0.0001f);
        }
        Alpha = step > 0 ? 1 : 0;
        FadeSprite.SetColor(new Color(0f, 0f, 0f, Alpha));
        FadeSprite.renderer.enabled = step > 0;
    }
}
