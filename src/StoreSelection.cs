/*
 * Runs the store's category tabs (firearms, melee, perks and buy). Touches that begin are raycast
 * from the main camera. A hit on a tab sets the selection flags, starts that tab's coroutine and
 * sets the selected latch. The coroutine plays the button sound unless SFX is -1 and highlights
 * the chosen tab's sprite while resetting the other three. After 0.2 s it shows or hides the side
 * buttons through SideButtonsBroadcast and drives StoreSideButtonR, setting its FromSlot and
 * starting its ButtonPress or BuyPress coroutine.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class StoreSelection : MonoBehaviour
{
    public GameObject FireArmsButton;
    public PackedSprite FireArmsButtonSprite;
    public GameObject MeleeButton;
    public PackedSprite MeleeButtonSprite;
    public GameObject PerksButton;
    public PackedSprite PerksButtonSprite;
    public GameObject BuyButton;
    public PackedSprite BuyButtonSprite;
    public GameObject Group01;
    public GameObject Group02;
    public GameObject Group03;
    public GameObject Group04;
    public GameObject Group05;
    public GameObject Group06;
    public GameObject Group07;
    public GameObject Group08;
    public GameObject Group09;
    public StoreSideButtonR StoreSideButtons;
    public SideButtonsBroadcast SideButtons;
    public GameObject SideButtonsGO;
    /// <summary>
    /// Set by a tab hit and cleared again when any touch ends.
    /// </summary>
    public bool FireArmsSelected = default(bool);
    public bool MeleeSelected = default(bool);
    public AudioClip ButtonSound;
    public int SFX = default(int);
    public TextMesh IndexText;
    public TextMesh IndexTextShadow;
    public TextMesh EpisodeText;
    public TextMesh EpisodeTextShadow;
    /// <summary>
    /// Latch that blocks every further tab press once one has registered; only PressAgain clears
    /// it.
    /// </summary>
    public bool selected = default(bool);
    /// <summary>
    /// Cleared by each tab hit in Update; when true at the end of the 0.2 s wait, the firearms and
    /// melee coroutines skip switching the side-button category.
    /// </summary>
    public bool FromSlot = default(bool);
    
    public virtual void Start()
    {
        // Read once at start, so a later change to the stored preference has no effect until the
        // object starts again.
        SFX = PlayerPrefs.GetInt("SFXOn");
        FireArmsButtonSprite.PlayAnim(0);
        IndexText.text = "1 / 3";
        IndexTextShadow.text = "1 / 3";
        EpisodeText.text = "EPISODE 1";
        EpisodeTextShadow.text = "EPISODE 1";
    }
    
    public virtual void Update()
    {
        // Only the firearms and melee buttons gate the loop; the perks and buy checks also run
        // inside it.
        if (FireArmsButton && MeleeButton)
        {
            foreach (Touch touch in Input.touches)
            {
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit = new RaycastHit();
                if (touch.phase == TouchPhase.Began)
                {
                    // The latch is tested before any button comparison, so while it is set the
                    // whole touch is ignored, whatever it hit.
                    if (Physics.Raycast(ray, out hit, 1000) && !selected)
                    {
                        if (hit.collider.gameObject == FireArmsButton)
                        {
                            FireArmsSelected = true;
                            MeleeSelected = false;
                            FromSlot = false;
                            StartCoroutine_Auto(FireArmsWeapons());
				            selected = true;
                        }
                        if (hit.collider.gameObject == MeleeButton)
                        {
                            FireArmsSelected = false;
                            MeleeSelected = true;
                            FromSlot = false;
                            StartCoroutine_Auto(MeleeWeapons());
				            selected = true;
                        }
                        if (hit.collider.gameObject == PerksButton)
                        {
                            FireArmsSelected = false;
                            MeleeSelected = false;
                            FromSlot = false;
                            StartCoroutine_Auto(PerksWeapons());
				            selected = true;
                        }
                        if (hit.collider.gameObject == BuyButton)
                        {
                            FireArmsSelected = false;
                            MeleeSelected = false;
                            FromSlot = false;
                            StartCoroutine_Auto(BuyMoney());
				            selected = true;
                        }
                    }
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    FireArmsSelected = false;
                    MeleeSelected = false;
                }
            }
        }
    }
    
    /// <summary>
    /// The only reset for the selected latch, which reopens the tabs to touches.
    /// </summary>
    public virtual void PressAgain()
    {
        selected = false;
    }
    
    public virtual IEnumerator FireArmsWeapons()
    {
        // Sound plays for any SFX value except -1, including 0 when the preference was never
        // stored.
        if (SFX != -1) AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
        FireArmsButtonSprite.PlayAnim(1);
        MeleeButtonSprite.PlayAnim(0);
        PerksButtonSprite.PlayAnim(0);
        BuyButtonSprite.PlayAnim(0);
        yield return new WaitForSeconds(0.2f);
        SideButtons.SideButtonsRendererShow();
        // The test comes after the yield, so it sees the value of FromSlot 0.2 s after the tap
        // rather than at tap time.
        if (!FromSlot)
        {
            SideButtons.FireArmTrue();
            StoreSideButtons.FireArmsCategory();
            // FromSlot is set on StoreSideButtons before its ButtonPress is started, so that
            // coroutine can read it.
            StoreSideButtons.FromSlot = true;
            StoreSideButtons.StartCoroutine_Auto(StoreSideButtons.ButtonPress());
        }
    }
    
    public virtual IEnumerator MeleeWeapons()
    {
        if (SFX != -1) AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
        MeleeButtonSprite.PlayAnim(1);
        FireArmsButtonSprite.PlayAnim(0);
        PerksButtonSprite.PlayAnim(0);
        BuyButtonSprite.PlayAnim(0);
        yield return new WaitForSeconds(0.2f);
        SideButtons.SideButtonsRendererShow();
        if (!FromSlot)
        {
            // Unlike the firearms path, no flag is set on SideButtons before the category switch.
            StoreSideButtons.MeleeCategory();
            StoreSideButtons.FromSlot = true;
            StoreSideButtons.StartCoroutine_Auto(StoreSideButtons.ButtonPress());
        }
    }
    
    public virtual IEnumerator PerksWeapons()
    {
        if (SFX != -1) AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
        PerksButtonSprite.PlayAnim(1);
        FireArmsButtonSprite.PlayAnim(0);
        MeleeButtonSprite.PlayAnim(0);
        BuyButtonSprite.PlayAnim(0);
        yield return new WaitForSeconds(0.2f);
        // Perks always switch category, with no FromSlot check, and hide the side buttons instead
        // of showing them.
        SideButtons.SideButtonsRendererHide();
        SideButtons.PerksTrue();
        StoreSideButtons.PerksCategory();
        StoreSideButtons.FromSlot = true;
        StoreSideButtons.StartCoroutine_Auto(StoreSideButtons.ButtonPress());
    }
    
    public virtual IEnumerator BuyMoney()
    {
        if (SFX != -1) AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
        // PerksTrue is called before the wait, so it takes effect at tap time, 0.2 s before the
        // side buttons are hidden.
        SideButtons.PerksTrue();
        BuyButtonSprite.PlayAnim(1);
        PerksButtonSprite.PlayAnim(0);
        FireArmsButtonSprite.PlayAnim(0);
        MeleeButtonSprite.PlayAnim(0);
        yield return new WaitForSeconds(0.2f);
        SideButtons.SideButtonsRendererHide();
        StoreSideButtons.FromSlot = true;
        StoreSideButtons.StartCoroutine_Auto(StoreSideButtons.BuyPress());
    }
}
