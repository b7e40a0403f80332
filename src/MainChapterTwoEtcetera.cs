/*
 * Shows native Android alert dialogs about chapter two and reacts to the button chosen. While
 * enabled, it subscribes to EtceteraAndroidManager.alertButtonClickedEvent, and the handler checks
 * the pressed button's title. The confirm title opens the store page; the decline title only logs.
 * MoneyCheack reloads the GameManager's money and shows either the unlock offer or the
 * not-enough-cash alert against a price of 50,000.
 */
using System;
using UnityEngine;

[Serializable]
public class MainChapterTwoEtcetera : MonoBehaviour
{
    private GameManager manager;
    private int Money;
    public int MoneyLeft;
    public MainChapter02 MainChapterTwo;

    public virtual void Start()
    {
        manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
    }

    public virtual void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps the static event from calling this
        // component while it is inactive. Removal works with a new delegate because delegates for
        // the same method and target compare equal.
        EtceteraAndroidManager.alertButtonClickedEvent += new Action<string>(this.alertButtonClickedEvent);
    }

    public virtual void OnDisable()
    {
        EtceteraAndroidManager.alertButtonClickedEvent -= new Action<string>(this.alertButtonClickedEvent);
    }

    public virtual void MessageOne()
    {
        EtceteraAndroid.showAlert("Buy Episode 2 at the Google Play store", "Would you like to Buy Episode 2 at the Google Play store?", "No Thanks", "Yes Please!");
    }

    /// <summary>
    /// Matches on the pressed button's title, so these strings must equal the titles given to
    /// showAlert exactly.
    /// </summary>
    public virtual void alertButtonClickedEvent(string textOne)
    {
        if (textOne == "No Thanks")
        {
            Debug.Log("alert button clicked: Go Back " + textOne);
        }
        if (textOne == "Yes Please!")
        {
            Debug.Log("alert button clicked: Go to money Buy " + textOne);
            Application.OpenURL("market://details?id=com.dalrodex.puppetwarfps02");
        }
    }

    public virtual System.Collections.IEnumerator MoneyCheack()
    {
        // The manager's LoadMoney is started and not awaited; the 0.1 s wait gives it time before
        // Money is read.
        manager.StartCoroutine(manager.LoadMoney());
        yield return new WaitForSeconds(0.1f);
        Money = manager.Money;
        // A balance of exactly 50,000 counts as enough.
        if (Money >= 50000) EnoughCash(); else if (Money < 50000) NotEnoughCash();
    }

    public virtual void EnoughCash()
    {
        Debug.Log("EnoughCash");
        EtceteraAndroid.showAlert("Unlock Episode 2", "Unlock Episode 2 for 50,000 In-Game cash?", "Cancel", "Yes Please!");
    }

    public virtual void NotEnoughCash()
    {
        Debug.Log("NOTEnoughCash");
        EtceteraAndroid.showAlert("Not Enough Cash!", "You can buy extra cash at the weapons store", "OK");
    }

    public virtual void OnAlertButtonClicked02(string textTwo)
    {
        if (textTwo == "Cancel")
        {
            Debug.Log("alert button clicked: Go Back " + textTwo);
        }
        if (textTwo == "Yes Please!")
        {
            Debug.Log("alert button clicked: Yes Please! " + textTwo);
        }
    }

    public virtual void Main()
    {
    }
}
