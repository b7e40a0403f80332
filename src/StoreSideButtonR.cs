/*
 * Drives a touch-operated store screen that pages through nine panel groups with a left and a
 * right arrow button. Update raycasts each new touch against the two arrow objects and, unless the
 * arrows are disabled or a step is running, records the direction and starts the ButtonPress
 * coroutine. ButtonPress moves PressIndex with wraparound for the current category (four firearms
 * pages, three melee pages, one perks layout). It moves every other group to x 400, 420, 730 or
 * 850, waits, then places the chosen group and rewrites the page and episode labels. The category
 * methods only switch flags and PressIndex, so the screen changes on the next ButtonPress;
 * BuyPress and the four Right coroutines are separate layout steps on the same groups, flags and
 * sprites.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class StoreSideButtonR : MonoBehaviour
{
    /// <summary>
    /// Arrow object that Update compares with the collider hit by each new touch; a match steps
    /// PressIndex forward.
    /// </summary>
    public GameObject RightButton;
    /// <summary>
    /// Sprite of the right arrow; ButtonPress and the Right coroutines play animation 1 while a
    /// step runs and animation 0 when it ends, and Start sets 0.
    /// </summary>
    public PackedSprite RightButtonSprite;
    /// <summary>
    /// Arrow object matched the same way as RightButton; a match steps PressIndex backward.
    /// </summary>
    public GameObject LeftButton;
    /// <summary>
    /// Sprite of the left arrow; only ButtonPress plays its animations, 1 during the step and 0
    /// after it.
    /// </summary>
    public PackedSprite LeftButtonSprite;
    /// <summary>
    /// Nine panel groups, placed only by setting the x of their local position; every layout step
    /// sets one group to a small x such as 12, 34 or 62 and moves the rest to 400, 420, 730 or 850.
    /// </summary>
    public GameObject Group01;
    public GameObject Group02;
    public GameObject Group05;
    public GameObject Group06;
    public GameObject Group03;
    public GameObject Group04;
    public GameObject Group07;
    public GameObject Group08;
    public GameObject Group09;
    /// <summary>
    /// Category flags; each category method sets exactly one of the three true, and ButtonPress
    /// checks each of them in turn.
    /// </summary>
    public bool FireArmsSelection;
    public bool MeleeSelection;
    public bool PerksSelection;
    /// <summary>
    /// Set true by firearms page 1, FireArmsRight and MeleeRight, and false by firearms pages 2 to
    /// 4, FireArmsRight2 and MeleeRight2.
    /// </summary>
    public bool FirstPress;
    /// <summary>
    /// True while a layout step is running; Update ignores arrow touches while it is set, and
    /// ButtonPress and the Right coroutines set it before their first wait.
    /// </summary>
    public bool pressed;
    /// <summary>
    /// Played at the main camera position on each arrow step unless SFX is -1.
    /// </summary>
    public AudioClip ButtonSound;
    /// <summary>
    /// Copy of the SFXOn preference read once in Start; -1 mutes the button sound, and since GetInt
    /// returns 0 for a missing key, sound plays until the preference is written.
    /// </summary>
    public int SFX;
    /// <summary>
    /// 1-based page within the current category: 1 to 4 for firearms and 1 to 3 for melee after
    /// ButtonPress wraps it; the perks layout does not read it.
    /// </summary>
    public int PressIndex;
    /// <summary>
    /// Direction of the pending press, set by Update just before ButtonPress starts; after a touch
    /// exactly one of the two is true.
    /// </summary>
    public bool RightButtonTrue;
    public bool LeftButtonTrue;
    /// <summary>
    /// When true, ButtonPress skips the index step, the arrow animation and the sound, and only
    /// redraws the page for the current PressIndex; Update clears it for every touch.
    /// </summary>
    public bool FromSlot;
    /// <summary>
    /// Page counter such as "2 / 4"; every write is repeated to IndexTextShadow so the two stay
    /// identical.
    /// </summary>
    public TextMesh IndexText;
    public TextMesh IndexTextShadow;
    /// <summary>
    /// Episode label kept in step with EpisodeTextShadow; BuyPress and the perks layout set both to
    /// a single space.
    /// </summary>
    public TextMesh EpisodeText;
    public TextMesh EpisodeTextShadow;
    /// <summary>
    /// Guard for the layout part of ButtonPress: set at the start of a step and cleared 0.2 seconds
    /// after it; BuyPress clears it too.
    /// </summary>
    public bool selected;
    /// <summary>
    /// Set together with hiding the arrows so Update ignores them.
    /// </summary>
    public bool ButtonsDisabled;
    /// <summary>
    /// Both references get PressAgain at the end of ButtonPress and BuyPress, right after selected
    /// is cleared.
    /// </summary>
    public SlotBroadcast SlotB;
    public StoreSelection StoreSelectionB;
    /// <summary>
    /// Switches to firearms and restarts at page 1; nothing moves until the next ButtonPress draws
    /// the page.
    /// </summary>
    public virtual void FireArmsCategory()
    {
        this.FireArmsSelection = true;
        this.MeleeSelection = false;
        this.PerksSelection = false;
        this.PressIndex = 1;
    }
    /// <summary>
    /// Switches to melee at page 1, drawn on the next ButtonPress.
    /// </summary>
    public virtual void MeleeCategory()
    {
        this.FireArmsSelection = false;
        this.MeleeSelection = true;
        this.PerksSelection = false;
        this.PressIndex = 1;
    }
    /// <summary>
    /// Switches to perks and keeps PressIndex, which the perks layout ignores.
    /// </summary>
    public virtual void PerksCategory()
    {
        this.FireArmsSelection = false;
        this.MeleeSelection = false;
        this.PerksSelection = true;
    }
    /// <summary>
    /// Same flag switch as FireArmsCategory but keeps the current PressIndex, so the next step
    /// starts from the value the previous category left.
    /// </summary>
    public virtual void FireArmsCategory01()
    {
        this.FireArmsSelection = true;
        this.MeleeSelection = false;
        this.PerksSelection = false;
    }
    /// <summary>
    /// Melee switch that keeps PressIndex, like FireArmsCategory01.
    /// </summary>
    public virtual void MeleeCategory01()
    {
        this.FireArmsSelection = false;
        this.MeleeSelection = true;
        this.PerksSelection = false;
    }
    /// <summary>
    /// Same as PerksCategory; neither touches PressIndex.
    /// </summary>
    public virtual void PerksCategory01()
    {
        this.FireArmsSelection = false;
        this.MeleeSelection = false;
        this.PerksSelection = true;
    }
    /// <summary>
    /// Reads the sound preference once, shows the right arrow idle, and starts in melee at page 1
    /// without moving any group, so groups keep their starting positions until the first press.
    /// </summary>
    public virtual void Start()
    {
        this.SFX = PlayerPrefs.GetInt("SFXOn");
        this.RightButtonSprite.PlayAnim(0);
        this.MeleeSelection = true;
        this.PressIndex = 1;
    }
    public virtual void SideButtonsRendererFalse()
    {
        this.ButtonsDisabled = true;
        // Only the renderers are turned off; the objects stay active and can still be hit by the
        // raycast, which is why ButtonsDisabled is also set.
        this.RightButton.renderer.enabled = false;
        this.LeftButton.renderer.enabled = false;
    }
    public virtual void SideButtonsRendererTrue()
    {
        this.ButtonsDisabled = false;
        this.RightButton.renderer.enabled = true;
        this.LeftButton.renderer.enabled = true;
    }
    /// <summary>
    /// Polls every touch each frame; only touches in the Began phase are raycast, so holding or
    /// dragging a finger does not repeat a step.
    /// </summary>
    public virtual void Update()
    {
        var touches = Input.touches;
        for (int i = 0; i < touches.Length; i++)
        {
            Touch touch = touches[i];
            Ray ray = Camera.main.ScreenPointToRay(touch.position);
            RaycastHit hit = new RaycastHit();
            if (touch.phase == TouchPhase.Began)
            {
                // The ray reaches 1000 units; a hit on anything other than the two arrows does
                // nothing, and ButtonsDisabled blocks both arrows.
                if (Physics.Raycast(ray, out hit, 1000.0f) && !this.ButtonsDisabled)
                {
                    // StartCoroutine runs ButtonPress up to its first wait at once, and
                    // ButtonPress sets pressed before that wait, so during a firearms or melee
                    // step a second touch in the same frame sees pressed and is ignored.
                    if (hit.collider.gameObject == this.RightButton && !this.pressed)
                    {
                        this.RightButtonTrue = true;
                        this.LeftButtonTrue = false;
                        this.FromSlot = false;
                        this.StartCoroutine(this.ButtonPress());
                    }
                    if (hit.collider.gameObject == this.LeftButton && !this.pressed)
                    {
                        this.RightButtonTrue = false;
                        this.LeftButtonTrue = true;
                        this.FromSlot = false;
                        this.StartCoroutine(this.ButtonPress());
                    }
                }
            }
        }
    }
    /// <summary>
    /// Performs one page step. The guarded block runs only when selected is clear; the closing wait
    /// and PressAgain calls run in every case, so a call that arrives while selected is set only
    /// waits 0.2 seconds, clears selected and calls PressAgain.
    /// </summary>
    public virtual IEnumerator ButtonPress()
    {
        if (!this.selected)
        {
            this.selected = true;
            // Right step wraps before incrementing: firearms 4 becomes 0 then 1, melee 3 becomes 0
            // then 1, while firearms 2 simply becomes 3. In perks neither wrap applies and the
            // index moves by one.
            if (this.RightButtonTrue && !this.FromSlot)
            {
                if (this.FireArmsSelection && this.PressIndex == 4)
                {
                    this.PressIndex = 0;
                }
                if (this.MeleeSelection && this.PressIndex == 3)
                {
                    this.PressIndex = 0;
                }
                this.PressIndex = this.PressIndex + 1;
                // The pressed animation plays only for touch steps, not for FromSlot redraws.
                this.RightButtonSprite.PlayAnim(1);
            }
            // Left step mirrors it by lifting the first page past the end before decrementing:
            // firearms 1 becomes 5 then 4, melee 1 becomes 4 then 3.
            if (this.LeftButtonTrue && !this.FromSlot)
            {
                if (this.FireArmsSelection && this.PressIndex == 1)
                {
                    this.PressIndex = 5;
                }
                if (this.MeleeSelection && this.PressIndex == 1)
                {
                    this.PressIndex = 4;
                }
                this.LeftButtonSprite.PlayAnim(1);
                this.PressIndex = this.PressIndex - 1;
            }
            // The sound is skipped both when muted and when the step only redraws for FromSlot.
            if (this.SFX != -1 && !this.FromSlot)
            {
                AudioSource.PlayClipAtPoint(this.ButtonSound, Camera.main.transform.position);
            }
            // Stays true through the 0.3 or 0.2 second wait below, so Update ignores the arrows
            // until the new page is in place.
            this.pressed = true;
            // Each firearms page moves every group except the one it shows, waits 0.3 seconds,
            // then sets that group's x and the labels: page 1 shows Group01 at 12, page 2 Group02
            // at 34, page 3 Group05 at 62 and page 4 Group06 at 72.
            if (this.FireArmsSelection)
            {
                if (this.PressIndex == 1)
                {
                    Vector3 StepPosition01 = this.Group02.transform.localPosition;
                    StepPosition01.x = 400;
                    this.Group02.transform.localPosition = StepPosition01;
                    Vector3 StepPosition02 = this.Group05.transform.localPosition;
                    StepPosition02.x = 400;
                    this.Group05.transform.localPosition = StepPosition02;
                    Vector3 StepPosition03 = this.Group06.transform.localPosition;
                    StepPosition03.x = 400;
                    this.Group06.transform.localPosition = StepPosition03;
                    Vector3 StepPosition04 = this.Group02.transform.localPosition;
                    StepPosition04.x = 420;
                    this.Group02.transform.localPosition = StepPosition04;
                    Vector3 StepPosition05 = this.Group03.transform.localPosition;
                    StepPosition05.x = 730;
                    this.Group03.transform.localPosition = StepPosition05;
                    Vector3 StepPosition06 = this.Group04.transform.localPosition;
                    StepPosition06.x = 850;
                    this.Group04.transform.localPosition = StepPosition06;
                    Vector3 StepPosition07 = this.Group05.transform.localPosition;
                    StepPosition07.x = 400;
                    this.Group05.transform.localPosition = StepPosition07;
                    Vector3 StepPosition08 = this.Group06.transform.localPosition;
                    StepPosition08.x = 400;
                    this.Group06.transform.localPosition = StepPosition08;
                    Vector3 StepPosition09 = this.Group07.transform.localPosition;
                    StepPosition09.x = 400;
                    this.Group07.transform.localPosition = StepPosition09;
                    Vector3 StepPosition10 = this.Group08.transform.localPosition;
                    StepPosition10.x = 400;
                    this.Group08.transform.localPosition = StepPosition10;
                    Vector3 StepPosition11 = this.Group09.transform.localPosition;
                    StepPosition11.x = 400;
                    this.Group09.transform.localPosition = StepPosition11;
                    // The wait runs after the other groups are moved and before Group01 is placed;
                    // pressed and selected stay set throughout it.
                    yield return new WaitForSeconds(0.3f);
                    Vector3 StepPosition12 = this.Group01.transform.localPosition;
                    StepPosition12.x = 12;
                    this.Group01.transform.localPosition = StepPosition12;
                    // Only the first firearms page sets FirstPress true; pages 2 to 4 set it
                    // false.
                    this.FirstPress = true;
                    // Firearms pages 1 and 2 are labelled episode 1 and pages 3 and 4 episode 2,
                    // out of four pages.
                    this.IndexText.text = "1 / 4";
                    this.IndexTextShadow.text = "1 / 4";
                    this.EpisodeText.text = "EPISODE 1";
                    this.EpisodeTextShadow.text = "EPISODE 1";
                }
                if (this.PressIndex == 2)
                {
                    Vector3 StepPosition13 = this.Group01.transform.localPosition;
                    StepPosition13.x = 400;
                    this.Group01.transform.localPosition = StepPosition13;
                    Vector3 StepPosition14 = this.Group05.transform.localPosition;
                    StepPosition14.x = 400;
                    this.Group05.transform.localPosition = StepPosition14;
                    Vector3 StepPosition15 = this.Group06.transform.localPosition;
                    StepPosition15.x = 400;
                    this.Group06.transform.localPosition = StepPosition15;
                    Vector3 StepPosition16 = this.Group03.transform.localPosition;
                    StepPosition16.x = 730;
                    this.Group03.transform.localPosition = StepPosition16;
                    Vector3 StepPosition17 = this.Group04.transform.localPosition;
                    StepPosition17.x = 850;
                    this.Group04.transform.localPosition = StepPosition17;
                    Vector3 StepPosition18 = this.Group05.transform.localPosition;
                    StepPosition18.x = 400;
                    this.Group05.transform.localPosition = StepPosition18;
                    Vector3 StepPosition19 = this.Group06.transform.localPosition;
                    StepPosition19.x = 400;
                    this.Group06.transform.localPosition = StepPosition19;
                    Vector3 StepPosition20 = this.Group07.transform.localPosition;
                    StepPosition20.x = 400;
                    this.Group07.transform.localPosition = StepPosition20;
                    Vector3 StepPosition21 = this.Group08.transform.localPosition;
                    StepPosition21.x = 400;
                    this.Group08.transform.localPosition = StepPosition21;
                    Vector3 StepPosition22 = this.Group09.transform.localPosition;
                    StepPosition22.x = 400;
                    this.Group09.transform.localPosition = StepPosition22;
                    yield return new WaitForSeconds(0.3f);
                    Vector3 StepPosition23 = this.Group02.transform.localPosition;
                    StepPosition23.x = 34;
                    this.Group02.transform.localPosition = StepPosition23;
                    this.FirstPress = false;
                    this.IndexText.text = "2 / 4";
                    this.IndexTextShadow.text = "2 / 4";
                    this.EpisodeText.text = "EPISODE 1";
                    this.EpisodeTextShadow.text = "EPISODE 1";
                }
                // Group05 is left out of these moves because it is the group placed after the
                // wait.
                if (this.PressIndex == 3)
                {
                    Vector3 StepPosition24 = this.Group01.transform.localPosition;
                    StepPosition24.x = 400;
                    this.Group01.transform.localPosition = StepPosition24;
                    Vector3 StepPosition25 = this.Group06.transform.localPosition;
                    StepPosition25.x = 400;
                    this.Group06.transform.localPosition = StepPosition25;
                    Vector3 StepPosition26 = this.Group02.transform.localPosition;
                    StepPosition26.x = 400;
                    this.Group02.transform.localPosition = StepPosition26;
                    Vector3 StepPosition27 = this.Group02.transform.localPosition;
                    StepPosition27.x = 420;
                    this.Group02.transform.localPosition = StepPosition27;
                    Vector3 StepPosition28 = this.Group03.transform.localPosition;
                    StepPosition28.x = 730;
                    this.Group03.transform.localPosition = StepPosition28;
                    Vector3 StepPosition29 = this.Group04.transform.localPosition;
                    StepPosition29.x = 850;
                    this.Group04.transform.localPosition = StepPosition29;
                    Vector3 StepPosition30 = this.Group06.transform.localPosition;
                    StepPosition30.x = 400;
                    this.Group06.transform.localPosition = StepPosition30;
                    Vector3 StepPosition31 = this.Group07.transform.localPosition;
                    StepPosition31.x = 400;
                    this.Group07.transform.localPosition = StepPosition31;
                    Vector3 StepPosition32 = this.Group08.transform.localPosition;
                    StepPosition32.x = 400;
                    this.Group08.transform.localPosition = StepPosition32;
                    Vector3 StepPosition33 = this.Group09.transform.localPosition;
                    StepPosition33.x = 400;
                    this.Group09.transform.localPosition = StepPosition33;
                    yield return new WaitForSeconds(0.3f);
                    Vector3 StepPosition34 = this.Group05.transform.localPosition;
                    StepPosition34.x = 62;
                    this.Group05.transform.localPosition = StepPosition34;
                    this.FirstPress = false;
                    this.IndexText.text = "3 / 4";
                    this.IndexTextShadow.text = "3 / 4";
                    this.EpisodeText.text = "EPISODE 2";
                    this.EpisodeTextShadow.text = "EPISODE 2";
                }
                // Group06 is left out of these moves because it is the group placed after the
                // wait.
                if (this.PressIndex == 4)
                {
                    Vector3 StepPosition35 = this.Group01.transform.localPosition;
                    StepPosition35.x = 400;
                    this.Group01.transform.localPosition = StepPosition35;
                    Vector3 StepPosition36 = this.Group02.transform.localPosition;
                    StepPosition36.x = 400;
                    this.Group02.transform.localPosition = StepPosition36;
                    Vector3 StepPosition37 = this.Group05.transform.localPosition;
                    StepPosition37.x = 400;
                    this.Group05.transform.localPosition = StepPosition37;
                    Vector3 StepPosition38 = this.Group02.transform.localPosition;
                    StepPosition38.x = 420;
                    this.Group02.transform.localPosition = StepPosition38;
                    Vector3 StepPosition39 = this.Group03.transform.localPosition;
                    StepPosition39.x = 730;
                    this.Group03.transform.localPosition = StepPosition39;
                    Vector3 StepPosition40 = this.Group04.transform.localPosition;
                    StepPosition40.x = 850;
                    this.Group04.transform.localPosition = StepPosition40;
                    Vector3 StepPosition41 = this.Group05.transform.localPosition;
                    StepPosition41.x = 400;
                    this.Group05.transform.localPosition = StepPosition41;
                    Vector3 StepPosition42 = this.Group07.transform.localPosition;
                    StepPosition42.x = 400;
                    this.Group07.transform.localPosition = StepPosition42;
                    Vector3 StepPosition43 = this.Group08.transform.localPosition;
                    StepPosition43.x = 400;
                    this.Group08.transform.localPosition = StepPosition43;
                    Vector3 StepPosition44 = this.Group09.transform.localPosition;
                    StepPosition44.x = 400;
                    this.Group09.transform.localPosition = StepPosition44;
                    yield return new WaitForSeconds(0.3f);
                    Vector3 StepPosition45 = this.Group06.transform.localPosition;
                    StepPosition45.x = 72;
                    this.Group06.transform.localPosition = StepPosition45;
                    this.FirstPress = false;
                    this.IndexText.text = "4 / 4";
                    this.IndexTextShadow.text = "4 / 4";
                    this.EpisodeText.text = "EPISODE 2";
                    this.EpisodeTextShadow.text = "EPISODE 2";
                }
            }
            // Melee pages follow the same pattern with a 0.2 second wait: page 1 shows Group03 at
            // 124, page 2 Group04 at 35, page 3 Group07 at 62; none of them change FirstPress.
            if (this.MeleeSelection)
            {
                if (this.PressIndex == 1)
                {
                    Vector3 StepPosition46 = this.Group07.transform.localPosition;
                    StepPosition46.x = 400;
                    this.Group07.transform.localPosition = StepPosition46;
                    Vector3 StepPosition47 = this.Group04.transform.localPosition;
                    StepPosition47.x = 400;
                    this.Group04.transform.localPosition = StepPosition47;
                    Vector3 StepPosition48 = this.Group02.transform.localPosition;
                    StepPosition48.x = 420;
                    this.Group02.transform.localPosition = StepPosition48;
                    Vector3 StepPosition49 = this.Group01.transform.localPosition;
                    StepPosition49.x = 730;
                    this.Group01.transform.localPosition = StepPosition49;
                    Vector3 StepPosition50 = this.Group04.transform.localPosition;
                    StepPosition50.x = 850;
                    this.Group04.transform.localPosition = StepPosition50;
                    Vector3 StepPosition51 = this.Group05.transform.localPosition;
                    StepPosition51.x = 400;
                    this.Group05.transform.localPosition = StepPosition51;
                    Vector3 StepPosition52 = this.Group06.transform.localPosition;
                    StepPosition52.x = 400;
                    this.Group06.transform.localPosition = StepPosition52;
                    Vector3 StepPosition53 = this.Group07.transform.localPosition;
                    StepPosition53.x = 400;
                    this.Group07.transform.localPosition = StepPosition53;
                    Vector3 StepPosition54 = this.Group08.transform.localPosition;
                    StepPosition54.x = 400;
                    this.Group08.transform.localPosition = StepPosition54;
                    Vector3 StepPosition55 = this.Group09.transform.localPosition;
                    StepPosition55.x = 400;
                    this.Group09.transform.localPosition = StepPosition55;
                    yield return new WaitForSeconds(0.2f);
                    Vector3 StepPosition56 = this.Group03.transform.localPosition;
                    StepPosition56.x = 124;
                    this.Group03.transform.localPosition = StepPosition56;
                    // Melee pages 1 and 2 are labelled episode 1 and page 3 episode 2, out of
                    // three pages.
                    this.IndexText.text = "1 / 3";
                    this.IndexTextShadow.text = "1 / 3";
                    this.EpisodeText.text = "EPISODE 1";
                    this.EpisodeTextShadow.text = "EPISODE 1";
                }
                if (this.PressIndex == 2)
                {
                    Vector3 StepPosition57 = this.Group03.transform.localPosition;
                    StepPosition57.x = 400;
                    this.Group03.transform.localPosition = StepPosition57;
                    Vector3 StepPosition58 = this.Group02.transform.localPosition;
                    StepPosition58.x = 420;
                    this.Group02.transform.localPosition = StepPosition58;
                    Vector3 StepPosition59 = this.Group01.transform.localPosition;
                    StepPosition59.x = 730;
                    this.Group01.transform.localPosition = StepPosition59;
                    Vector3 StepPosition60 = this.Group05.transform.localPosition;
                    StepPosition60.x = 400;
                    this.Group05.transform.localPosition = StepPosition60;
                    Vector3 StepPosition61 = this.Group06.transform.localPosition;
                    StepPosition61.x = 400;
                    this.Group06.transform.localPosition = StepPosition61;
                    Vector3 StepPosition62 = this.Group07.transform.localPosition;
                    StepPosition62.x = 400;
                    this.Group07.transform.localPosition = StepPosition62;
                    Vector3 StepPosition63 = this.Group08.transform.localPosition;
                    StepPosition63.x = 400;
                    this.Group08.transform.localPosition = StepPosition63;
                    Vector3 StepPosition64 = this.Group09.transform.localPosition;
                    StepPosition64.x = 400;
                    this.Group09.transform.localPosition = StepPosition64;
                    yield return new WaitForSeconds(0.2f);
                    Vector3 StepPosition65 = this.Group04.transform.localPosition;
                    StepPosition65.x = 35;
                    this.Group04.transform.localPosition = StepPosition65;
                    this.IndexText.text = "2 / 3";
                    this.IndexTextShadow.text = "2 / 3";
                    this.EpisodeText.text = "EPISODE 1";
                    this.EpisodeTextShadow.text = "EPISODE 1";
                }
                if (this.PressIndex == 3)
                {
                    Vector3 StepPosition66 = this.Group03.transform.localPosition;
                    StepPosition66.x = 400;
                    this.Group03.transform.localPosition = StepPosition66;
                    Vector3 StepPosition67 = this.Group04.transform.localPosition;
                    StepPosition67.x = 400;
                    this.Group04.transform.localPosition = StepPosition67;
                    Vector3 StepPosition68 = this.Group02.transform.localPosition;
                    StepPosition68.x = 420;
                    this.Group02.transform.localPosition = StepPosition68;
                    Vector3 StepPosition69 = this.Group01.transform.localPosition;
                    StepPosition69.x = 730;
                    this.Group01.transform.localPosition = StepPosition69;
                    Vector3 StepPosition70 = this.Group04.transform.localPosition;
                    StepPosition70.x = 850;
                    this.Group04.transform.localPosition = StepPosition70;
                    Vector3 StepPosition71 = this.Group05.transform.localPosition;
                    StepPosition71.x = 400;
                    this.Group05.transform.localPosition = StepPosition71;
                    Vector3 StepPosition72 = this.Group06.transform.localPosition;
                    StepPosition72.x = 400;
                    this.Group06.transform.localPosition = StepPosition72;
                    Vector3 StepPosition73 = this.Group08.transform.localPosition;
                    StepPosition73.x = 400;
                    this.Group08.transform.localPosition = StepPosition73;
                    Vector3 StepPosition74 = this.Group09.transform.localPosition;
                    StepPosition74.x = 400;
                    this.Group09.transform.localPosition = StepPosition74;
                    yield return new WaitForSeconds(0.2f);
                    Vector3 StepPosition75 = this.Group07.transform.localPosition;
                    StepPosition75.x = 62;
                    this.Group07.transform.localPosition = StepPosition75;
                    this.IndexText.text = "3 / 3";
                    this.IndexTextShadow.text = "3 / 3";
                    this.EpisodeText.text = "EPISODE 2";
                    this.EpisodeTextShadow.text = "EPISODE 2";
                }
            }
            // Perks has one layout and no wait: Group08 goes straight to 34, the other groups are
            // moved away, and both label pairs become a single space so no counter shows.
            if (this.PerksSelection)
            {
                Vector3 StepPosition76 = this.Group08.transform.localPosition;
                StepPosition76.x = 34;
                this.Group08.transform.localPosition = StepPosition76;
                Vector3 StepPosition77 = this.Group02.transform.localPosition;
                StepPosition77.x = 420;
                this.Group02.transform.localPosition = StepPosition77;
                Vector3 StepPosition78 = this.Group01.transform.localPosition;
                StepPosition78.x = 730;
                this.Group01.transform.localPosition = StepPosition78;
                Vector3 StepPosition79 = this.Group04.transform.localPosition;
                StepPosition79.x = 850;
                this.Group04.transform.localPosition = StepPosition79;
                Vector3 StepPosition80 = this.Group05.transform.localPosition;
                StepPosition80.x = 400;
                this.Group05.transform.localPosition = StepPosition80;
                Vector3 StepPosition81 = this.Group06.transform.localPosition;
                StepPosition81.x = 400;
                this.Group06.transform.localPosition = StepPosition81;
                Vector3 StepPosition82 = this.Group07.transform.localPosition;
                StepPosition82.x = 400;
                this.Group07.transform.localPosition = StepPosition82;
                Vector3 StepPosition83 = this.Group03.transform.localPosition;
                StepPosition83.x = 400;
                this.Group03.transform.localPosition = StepPosition83;
                Vector3 StepPosition84 = this.Group09.transform.localPosition;
                StepPosition84.x = 400;
                this.Group09.transform.localPosition = StepPosition84;
                this.IndexText.text = " ";
                this.IndexTextShadow.text = " ";
                this.EpisodeText.text = " ";
                this.EpisodeTextShadow.text = " ";
            }
            // Restores idle arrows before the closing wait; for perks this happens before any
            // yield, so pressed is already false when StartCoroutine returns to Update.
            this.pressed = false;
            this.RightButtonSprite.PlayAnim(0);
            this.LeftButtonSprite.PlayAnim(0);
        }
        // selected stays set for these 0.2 seconds after the layout, and steps requested in this
        // window skip their layout part.
        yield return new WaitForSeconds(0.2f);
        this.selected = false;
        // Called after every ButtonPress run, including runs that skipped the layout.
        this.SlotB.PressAgain();
        this.StoreSelectionB.PressAgain();
    }
    /// <summary>
    /// Shows Group09 at x -33, moves the other eight groups away (Group01 to 420 here rather than
    /// 730) and blanks the labels, all without a wait in between. It plays no sound and leaves the
    /// arrow sprites and pressed alone, then ends like ButtonPress by clearing selected after 0.2
    /// seconds and calling PressAgain on both references.
    /// </summary>
    public virtual IEnumerator BuyPress()
    {
        Vector3 BuyStepPosition01 = this.Group09.transform.localPosition;
        BuyStepPosition01.x = -33;
        this.Group09.transform.localPosition = BuyStepPosition01;
        Vector3 BuyStepPosition02 = this.Group08.transform.localPosition;
        BuyStepPosition02.x = 400;
        this.Group08.transform.localPosition = BuyStepPosition02;
        Vector3 BuyStepPosition03 = this.Group01.transform.localPosition;
        BuyStepPosition03.x = 420;
        this.Group01.transform.localPosition = BuyStepPosition03;
        Vector3 BuyStepPosition04 = this.Group02.transform.localPosition;
        BuyStepPosition04.x = 420;
        this.Group02.transform.localPosition = BuyStepPosition04;
        Vector3 BuyStepPosition05 = this.Group03.transform.localPosition;
        BuyStepPosition05.x = 730;
        this.Group03.transform.localPosition = BuyStepPosition05;
        Vector3 BuyStepPosition06 = this.Group04.transform.localPosition;
        BuyStepPosition06.x = 850;
        this.Group04.transform.localPosition = BuyStepPosition06;
        Vector3 BuyStepPosition07 = this.Group05.transform.localPosition;
        BuyStepPosition07.x = 400;
        this.Group05.transform.localPosition = BuyStepPosition07;
        Vector3 BuyStepPosition08 = this.Group06.transform.localPosition;
        BuyStepPosition08.x = 400;
        this.Group06.transform.localPosition = BuyStepPosition08;
        Vector3 BuyStepPosition09 = this.Group07.transform.localPosition;
        BuyStepPosition09.x = 400;
        this.Group07.transform.localPosition = BuyStepPosition09;
        this.IndexText.text = " ";
        this.IndexTextShadow.text = " ";
        this.EpisodeText.text = " ";
        this.EpisodeTextShadow.text = " ";
        yield return new WaitForSeconds(0.2f);
        this.selected = false;
        this.SlotB.PressAgain();
        this.StoreSelectionB.PressAgain();
    }
    /// <summary>
    /// Direct two-group swap outside the PressIndex cycle: sound, pressed arrow, Group01 moved to
    /// 400, a 0.3 second wait, then Group02 placed at 23, arrow idle and FirstPress true. It does
    /// not check selected or change PressIndex or the labels, and pressed stays true across the
    /// wait so Update ignores arrow taps meanwhile.
    /// </summary>
    public virtual IEnumerator FireArmsRight()
    {
        if (this.SFX != -1)
        {
            AudioSource.PlayClipAtPoint(this.ButtonSound, Camera.main.transform.position);
        }
        this.RightButtonSprite.PlayAnim(1);
        this.pressed = true;
        int hiddenX = 400;
        Vector3 hiddenPosition = this.Group01.transform.localPosition;
        hiddenPosition.x = hiddenX;
        this.Group01.transform.localPosition = hiddenPosition;
        yield return new WaitForSeconds(0.3f);
        int shownX = 23;
        Vector3 shownPosition = this.Group02.transform.localPosition;
        shownPosition.x = shownX;
        this.Group02.transform.localPosition = shownPosition;
        this.RightButtonSprite.PlayAnim(0);
        this.FirstPress = true;
        this.pressed = false;
    }
    /// <summary>
    /// Reverse of FireArmsRight: Group02 moved to 400, then after 0.3 seconds Group01 placed at 12,
    /// the same x firearms page 1 uses, and FirstPress set false.
    /// </summary>
    public virtual IEnumerator FireArmsRight2()
    {
        if (this.SFX != -1)
        {
            AudioSource.PlayClipAtPoint(this.ButtonSound, Camera.main.transform.position);
        }
        this.pressed = true;
        this.RightButtonSprite.PlayAnim(1);
        int hiddenX = 400;
        Vector3 hiddenPosition = this.Group02.transform.localPosition;
        hiddenPosition.x = hiddenX;
        this.Group02.transform.localPosition = hiddenPosition;
        yield return new WaitForSeconds(0.3f);
        int shownX = 12;
        Vector3 shownPosition = this.Group01.transform.localPosition;
        shownPosition.x = shownX;
        this.Group01.transform.localPosition = shownPosition;
        this.RightButtonSprite.PlayAnim(0);
        this.FirstPress = false;
        this.pressed = false;
    }
    /// <summary>
    /// Melee counterpart with a 0.2 second wait: Group03 moved to 400, then Group04 placed at 35 as
    /// on melee page 2, and FirstPress set true.
    /// </summary>
    public virtual IEnumerator MeleeRight()
    {
        if (this.SFX != -1)
        {
            AudioSource.PlayClipAtPoint(this.ButtonSound, Camera.main.transform.position);
        }
        this.pressed = true;
        this.RightButtonSprite.PlayAnim(1);
        int hiddenX = 400;
        Vector3 hiddenPosition = this.Group03.transform.localPosition;
        hiddenPosition.x = hiddenX;
        this.Group03.transform.localPosition = hiddenPosition;
        yield return new WaitForSeconds(0.2f);
        int shownX = 35;
        Vector3 shownPosition = this.Group04.transform.localPosition;
        shownPosition.x = shownX;
        this.Group04.transform.localPosition = shownPosition;
        this.RightButtonSprite.PlayAnim(0);
        this.FirstPress = true;
        this.pressed = false;
    }
    /// <summary>
    /// Reverse of MeleeRight: Group04 moved to 400, then Group03 placed at 124 as on melee page 1,
    /// and FirstPress set false.
    /// </summary>
    public virtual IEnumerator MeleeRight2()
    {
        if (this.SFX != -1)
        {
            AudioSource.PlayClipAtPoint(this.ButtonSound, Camera.main.transform.position);
        }
        this.pressed = true;
        this.RightButtonSprite.PlayAnim(1);
        int hiddenX = 400;
        Vector3 hiddenPosition = this.Group04.transform.localPosition;
        hiddenPosition.x = hiddenX;
        this.Group04.transform.localPosition = hiddenPosition;
        yield return new WaitForSeconds(0.2f);
        int shownX = 124;
        Vector3 shownPosition = this.Group03.transform.localPosition;
        shownPosition.x = shownX;
        this.Group03.transform.localPosition = shownPosition;
        this.RightButtonSprite.PlayAnim(0);
        this.FirstPress = false;
        this.pressed = false;
    }
    public virtual void Main()
    {
    }
}
