/*
 * Drives the chapter-two panel of the main menu through a tap counter. Each tap on Button plays
 * the info button's press animation and then advances PressIndex. Taps one and two step CH02Sprite
 * to frames 1 and 2. Tap three shows frame 3, hides the info button, has MainChapterTwoEtcetera
 * show a purchase alert and reveals the back-to-menu object. Tap five leads to ExitBack, which
 * resets the panel and returns to the main menu. UnlockEpTwo charges 50,000 from the GameManager's
 * money, saves the unlock and plays the scale-up of UnlockEpisode02 before showing the chapter-two
 * start panel.
 */
using System;
using UnityEngine;

[Serializable]
public class MainChapter02 : MonoBehaviour
{
    public GameObject Button;
    public GameObject CH02Menu;
    public GameObject MainMenu;
    public int PressIndex;
    public PackedSprite CH02Sprite;
    public AudioClip ButtonSound;
    private GameManager manager;
    public GameObject BackToMenu;
    public GameObject BuyNowButton;
    public GameObject InfoButton;
    public PackedSprite MenuButtonSprite;
    public PackedSprite InfoButtonSprite;
    /// <summary>
    /// Local copy of manager.Money, read 0.1 s after LoadMoney is started.
    /// </summary>
    private int Money;
    public int MoneyLeft;
    public GameObject Ch02Start;
    public GameObject InfoMenu;
    public MainChapterTwoEtcetera MessageScript;
    public PackedSprite ChapterTwoUnlock;
    public AudioClip UnlockSound;
    public float ScaleSize;

    public virtual void Start()
    {
        // ChapterTwoUnlock stays hidden until UnlockEpisode02 shows it. PressIndexStart then puts
        // the panel into its first state.
        ChapterTwoUnlock.renderer.enabled = false;
        manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
        BuyNowButton.gameObject.active = true;
        CH02Sprite.PlayAnim(0);
        PressIndex = 0;
        PressIndexStart();
    }

    public virtual void Update()
    {
        if (Button)
        {
            var items = Input.touches;
            for (var i = 0; i < items.Length; i++)
            {
                var item = items[i];
                var ray = Camera.main.ScreenPointToRay(item.position);
                RaycastHit hitInfo = new RaycastHit();
                if (item.phase == TouchPhase.Began)
                {
                    if (Physics.Raycast(ray, out hitInfo, 1000) && (hitInfo.collider.gameObject == Button))
                    {
                        StartCoroutine(ButtonPress());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the panel to its first state: counter at zero, first sprite frame, back-to-menu
    /// hidden, and the info button shown again after tap three hid it.
    /// </summary>
    public virtual void PressIndexStart()
    {
        PressIndex = 0;
        CH02Sprite.PlayAnim(0);
        BackToMenu.gameObject.active = false;
        InfoButton.gameObject.active = true;
        InfoButton.renderer.enabled = true;
    }

    public virtual System.Collections.IEnumerator ButtonPress()
    {
        InfoButtonSprite.PlayAnim(1);
        yield return new WaitForSeconds(0.3f);
        InfoButtonSprite.PlayAnim(0);
        // The cap keeps PressIndex at most 6. For example, taps 1 to 3 step the sprite, tap 4 only
        // plays the info animation, and tap 5 takes the exit branch.
        if (PressIndex <= 5) PressIndex++;
        if (PressIndex == 1)
        {
            AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
            CH02Sprite.PlayAnim(1);
        }
        if (PressIndex == 2)
        {
            AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
            CH02Sprite.PlayAnim(2);
        }
        if (PressIndex == 3)
        {
            InfoButton.renderer.enabled = false;
            AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
            CH02Sprite.PlayAnim(3);
            // The one-second wait lets frame 3 show before the alert opens. InfoButton is hidden
            // again after the wait.
            yield return new WaitForSeconds(1);
            MessageOne();
            BackToMenu.gameObject.active = true;
            InfoButton.renderer.enabled = false;
        }
        // Reached from the fifth tap on. ExitBack resets PressIndex to 0 through PressIndexStart,
        // so the cycle starts over.
        if (PressIndex >= 5)
        {
            AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
            MenuButtonSprite.PlayAnim(1);
            yield return new WaitForSeconds(0.5f);
            MenuButtonSprite.PlayAnim(0);
            StartCoroutine(ExitBack());
        }
    }

    public virtual void MessageOne()
    {
        Debug.Log("call MessageOne");
        MessageScript.MessageOne();
    }

    public virtual System.Collections.IEnumerator UnlockEpTwo()
    {
        BackToMenu.gameObject.active = false;
        InfoButton.renderer.enabled = false;
        Debug.Log("money unlock ep2 ");
        AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
        // LoadMoney runs as a coroutine on the manager and is not awaited. The 0.1 s wait gives it
        // time before manager.Money is read.
        manager.StartCoroutine(manager.LoadMoney());
        yield return new WaitForSeconds(0.1f);
        Money = manager.Money;
        // The price is 50,000, and a shorter balance is clamped to 0. For example, 30,000 gives
        // -20,000, which is stored as 0.
        MoneyLeft = Money - 50000;
        if (MoneyLeft <= 0) MoneyLeft = 0;
        yield return new WaitForSeconds(0.2f);
        manager.Money = MoneyLeft;
        manager.StartCoroutine(manager.SaveMoney());
        manager.SaveUnlockCh02();
        yield return new WaitForSeconds(0.2f);
        // Yielding on UnlockEpisode02 by name makes the start panel appear only after the whole
        // scale-up and the 4.5 s hold have finished.
        yield return StartCoroutine("UnlockEpisode02");
        Ch02Start.transform.gameObject.SetActiveRecursively(true);
        InfoMenu.transform.gameObject.SetActiveRecursively(false);
    }

    public virtual System.Collections.IEnumerator UnlockEpisode02()
    {
        print("ep2 unlock text");
        AudioSource.PlayClipAtPoint(UnlockSound, Camera.main.transform.position);
        BackToMenu.gameObject.active = false;
        InfoButton.renderer.enabled = false;
        CH02Sprite.renderer.enabled = false;
        ChapterTwoUnlock.renderer.enabled = true;
        ScaleSize = 0;
        // Grows ChapterTwoUnlock on x and y from 0 toward 1.2. Each step is sin(25·deltaTime)·0.1:
        // at deltaTime 0.016 that is sin(0.4)·0.1 ≈ 0.039, so about 31 frames. The last increment
        // that passes 1.2 is never written to the scale.
        while (ScaleSize < 1.2f)
        {
            Vector3 inVecScale = ChapterTwoUnlock.transform.localScale;
            inVecScale.x = ScaleSize;
            ChapterTwoUnlock.transform.localScale = inVecScale;
            Vector3 inVecScale2 = ChapterTwoUnlock.transform.localScale;
            inVecScale2.y = ScaleSize;
            ChapterTwoUnlock.transform.localScale = inVecScale2;
            ScaleSize += Mathf.Sin(25 * Time.deltaTime) * 0.1f;
            yield return new WaitForSeconds(0.001f);
        }
        yield return new WaitForSeconds(4.5f);
        // After the hold, both the unlock sprite and the chapter sprite stay hidden.
        ChapterTwoUnlock.renderer.enabled = false;
        CH02Sprite.renderer.enabled = false;
    }

    public virtual void Buy()
    {
    }

    /// <summary>
    /// The reset runs before the switch, so the panel opens in its first state the next time it is
    /// activated.
    /// </summary>
    public virtual System.Collections.IEnumerator ExitBack()
    {
        AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
        yield return new WaitForSeconds(0.2f);
        PressIndexStart();
        MainMenu.transform.gameObject.SetActiveRecursively(true);
        CH02Menu.transform.gameObject.SetActiveRecursively(false);
    }

    public virtual void Main()
    {
    }
}
