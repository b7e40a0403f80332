/*
 * Shows the level number as fading text when a level starts, then has the FadeToBlackLevel sprite
 * fade the scene in from black. Start reads the level from PlayerPrefs and runs MainMenuStart.
 * That coroutine fades the text in, holds it, fades it out while the sprite fades, and finally
 * switches off both text renderers. Both fade coroutines use the shared Alpha field as their
 * progress value.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LevelCamFadeFromBlack : MonoBehaviour
{

    public FadeToBlackLevel FadeSprite;

    public TextMesh LevelText;

    public TextMesh LevelTextShadow;

    public int Level;

    public float Alpha;

    public virtual void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, which would show "LEVEL 0".
        this.Level = PlayerPrefs.GetInt("GameLevel");
        StartCoroutine_Auto(MainMenuStart());
    }

    public virtual IEnumerator MainMenuStart()
    {
        // Alpha is set to zero before the fade-in starts, so the text never appears at full
        // opacity on the first frame.
        Color levelTextColor = LevelText.renderer.material.color;
        levelTextColor.a = 0;
        LevelText.renderer.material.color = levelTextColor;
        Color shadowTextColor = LevelTextShadow.renderer.material.color;
        shadowTextColor.a = 0;
        LevelTextShadow.renderer.material.color = shadowTextColor;
        this.LevelText.text = "LEVEL " + this.Level;
        this.LevelTextShadow.text = "LEVEL " + this.Level;
        StartCoroutine_Auto(TextFadeFrom0());
        // The fade-in runs alongside this wait; at 60 fps it takes about 1.25 s, so it ends before
        // the fade-out takes over the shared Alpha.
        yield return new WaitForSeconds(2);
        StartCoroutine_Auto(TextFadeTo0());
        this.FadeSprite.StartCoroutine_Auto(this.FadeSprite.FadeFromBlack());
        yield return new WaitForSeconds(1);
        // Switching the renderers off hides the text even if the fade-out has not yet reached
        // zero.
        LevelText.renderer.enabled = false;
        LevelTextShadow.renderer.enabled = false;
    }

    public virtual IEnumerator TextFadeTo0()
    {
        this.Alpha = 1;
        while (Alpha > 0)
        {
            Color levelTextColor = this.LevelText.renderer.material.color;
            levelTextColor.a = this.Alpha;
            this.LevelText.renderer.material.color = levelTextColor;
            Color shadowTextColor = this.LevelTextShadow.renderer.material.color;
            shadowTextColor.a = this.Alpha;
            this.LevelTextShadow.renderer.material.color = shadowTextColor;
            // The step depends on frame time: at 60 fps, sin(8 × 0.0167) × 0.1 ≈ 0.0133, so about
            // 75 frames go from 1 to 0.
            Alpha -= Mathf.Sin(8 * Time.deltaTime) * 0.1f;
            yield return new WaitForSeconds(0.001f);
        }
    }

    public virtual IEnumerator TextFadeFrom0()
    {
        this.Alpha = 0;
        while (Alpha < 1)
        {
            Color levelTextColor = this.LevelText.renderer.material.color;
            levelTextColor.a = this.Alpha;
            this.LevelText.renderer.material.color = levelTextColor;
            Color shadowTextColor = this.LevelTextShadow.renderer.material.color;
            shadowTextColor.a = this.Alpha;
            this.LevelTextShadow.renderer.material.color = shadowTextColor;
            Alpha += Mathf.Sin(8 * Time.deltaTime) * 0.1f;
            // A wait this short still yields at least one frame, so Alpha changes about once per
            // frame.
            yield return new WaitForSeconds(0.001f);
        }
    }

    public virtual void Main()
    {
    }
}
