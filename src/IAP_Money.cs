/*
 * Sells four in-game cash packs through Android in-app billing and adds the bought amount to the
 * GameManager's saved money. Enabling the component finds the GameManager and StoreButtonSound and
 * subscribes to the static billing events, and disabling it unsubscribes them. A buy-button tap
 * requests the product for each pack flag that is set, with InBuy blocking further taps. A success
 * event runs BuyStars, which picks the matching StarsBuy coroutine to load, add to and save the
 * money. Every outcome handler hides the progress dialog and clears InBuy, and most also reset the
 * broadcast sprite.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class IAP_Money : MonoBehaviour
{

    /// <summary>
    /// Found in OnEnable; StarsBuy coroutines load the balance from it, write the new total back
    /// and save through it.
    /// </summary>
    public GameManager manager;
    private StoreButtonSound ButtonSound;


    /// <summary>
    /// Pack flags, normally set per instance: a set flag makes onTouchBuyNowButton request that
    /// product and lets BuyStars accept that product's success callback.
    /// </summary>
    public bool Stars01;
    public bool Stars02;
    public bool Stars03;
    public bool Stars04;
    /// <summary>
    /// StarsSelectedResetSprite is started on this object itself, so the coroutine runs on the
    /// broadcast's own MonoBehaviour.
    /// </summary>
    public IAPMoneyBroadcast StarsBroadcast;
    /// <summary>
    /// Scratch values from the last StarsBuy run: Money keeps the balance loaded before the credit,
    /// and MoneyBought keeps the total after it.
    /// </summary>
    public int MoneyBought;
    public int Money;
    /// <summary>
    /// The amount credited by every StarsBuy coroutine, whichever pack was bought, so it must be
    /// set to match this instance's pack flag.
    /// </summary>
    public int StarPrice;
    /// <summary>
    /// True from the tap until a billing callback finishes; while set, further taps are ignored.
    /// </summary>
    public bool InBuy;

    public virtual void Start()
    {
    }

    /// <summary>
    /// The billing events are static, so without these removals a disabled or destroyed instance
    /// would still receive callbacks.
    /// </summary>
    public virtual void OnDisable()
    {
        // Remove all event handlers
        IABAndroidManager.billingSupportedEvent -= billingSupportedEvent;
        IABAndroidManager.purchaseSignatureVerifiedEvent -= purchaseSignatureVerifiedEvent;
        IABAndroidManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        IABAndroidManager.purchaseCancelledEvent -= purchaseCancelledEvent;
        IABAndroidManager.purchaseRefundedEvent -= purchaseRefundedEvent;
        IABAndroidManager.purchaseFailedEvent -= purchaseFailedEvent;
    }

    public virtual void OnEnable()
    {
        // Looked up on every enable rather than once, so references are refreshed each time the
        // store is shown.
        this.manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
        this.ButtonSound = (StoreButtonSound)UnityEngine.Object.FindObjectOfType(typeof(StoreButtonSound));
        // Add events
        IABAndroidManager.billingSupportedEvent += billingSupportedEvent;
        IABAndroidManager.purchaseSignatureVerifiedEvent += purchaseSignatureVerifiedEvent;
        IABAndroidManager.purchaseSucceededEvent += purchaseSucceededEvent;
        IABAndroidManager.purchaseCancelledEvent += purchaseCancelledEvent;
        IABAndroidManager.purchaseRefundedEvent += purchaseRefundedEvent;
        IABAndroidManager.purchaseFailedEvent += purchaseFailedEvent;
    }

    public virtual void onTouchBuyNowButton()
    {
        if (!this.InBuy)
        {
            this.InBuy = true;
            // The checks are independent: if more than one flag is set, each set flag sends its
            // own purchase request.
            if (Stars01)
                IABAndroid.purchaseProduct("com.dalrodex.puppetwarfps.cashpack01a");
            if (Stars02)
                IABAndroid.purchaseProduct("com.dalrodex.puppetwarfps.cashpack02a");
            if (Stars03)
                IABAndroid.purchaseProduct("com.dalrodex.puppetwarfps.cashpack03a");
            if (Stars04)
                IABAndroid.purchaseProduct("com.dalrodex.puppetwarfps.cashpack04a");
        }
    }

    /// <summary>
    /// Crediting needs waits and saves, so it runs as a coroutine; InBuy stays set until it
    /// finishes.
    /// </summary>
    public virtual void purchaseSucceededEvent(string productIdentifier)
    {
        StartCoroutine_Auto(BuyStars(productIdentifier));
    }

    public virtual IEnumerator BuyStars(string productIdentifier)
    {
        Debug.Log("purchased product: " + productIdentifier);
        // The StarsBuy coroutines are started by string name, so renaming those methods breaks
        // this lookup. A product is credited only when its flag is also set on this instance.
        if (Stars01 && productIdentifier == "com.dalrodex.puppetwarfps.cashpack01a")
            yield return StartCoroutine("StarsBuy01");
        if (Stars02 && productIdentifier == "com.dalrodex.puppetwarfps.cashpack02a")
            yield return StartCoroutine("StarsBuy02");
        if (Stars03 && productIdentifier == "com.dalrodex.puppetwarfps.cashpack03a")
            yield return StartCoroutine("StarsBuy03");
        if (Stars04 && productIdentifier == "com.dalrodex.puppetwarfps.cashpack04a")
            yield return StartCoroutine("StarsBuy04");
        // Runs even when no pack matched, so the dialog is closed and taps are re-enabled either
        // way.
        EtceteraAndroid.hideProgressDialog();
        this.ButtonSound.PlaySound05();
        this.InBuy = false;
    }

    public virtual IEnumerator StarsBuy01()
    {
        Debug.Log("01 - $25,000 Cash Pack Bought");
        // The balance is loaded first, so the credit is added to the stored value rather than to a
        // stale one in memory.
        yield return StartCoroutine(this.manager.LoadMoney());
        this.Money = this.manager.Money;
        // For example, a loaded balance of 10,000 and a StarPrice of 25,000 give MoneyBought =
        // 35,000.
        this.MoneyBought = (this.Money + this.StarPrice);
        yield return new WaitForSeconds(0.2f);
        // The total is assigned only after the short wait, then saved.
        this.manager.Money = this.MoneyBought;
        yield return StartCoroutine(this.manager.SaveMoney());

        EtceteraAndroid.showAlert("Puppet War:FPS $25,000 Cash Pack Bought", " ", "OK");
        StarsBroadcast.StartCoroutine_Auto(StarsBroadcast.StarsSelectedResetSprite());

        Debug.Log("01 - $25,000 Cash Pack Bought - finished ");
    }

    public virtual IEnumerator StarsBuy02()
    {
        Debug.Log("02 - $75,000 Cash Pack Bought");
        yield return StartCoroutine(this.manager.LoadMoney());
        this.Money = this.manager.Money;
        this.MoneyBought = (this.Money + this.StarPrice);
        yield return new WaitForSeconds(0.2f);
        this.manager.Money = this.MoneyBought;
        yield return StartCoroutine(this.manager.SaveMoney());

        EtceteraAndroid.showAlert("Puppet War:FPS $75,000 Cash Pack Bought", " ", "OK");
        StarsBroadcast.StartCoroutine_Auto(StarsBroadcast.StarsSelectedResetSprite());

        Debug.Log("02 - $75,000 Cash Pack Bought - finished");
    }

    public virtual IEnumerator StarsBuy03()
    {
        Debug.Log("Star 03 bought  =  250,000");
        yield return StartCoroutine(this.manager.LoadMoney());
        this.Money = this.manager.Money;
        this.MoneyBought = (this.Money + this.StarPrice);
        yield return new WaitForSeconds(0.2f);
        this.manager.Money = this.MoneyBought;
        yield return StartCoroutine(this.manager.SaveMoney());

        EtceteraAndroid.showAlert("Puppet War:FPS $250,000 Cash Pack Bought", " ", "OK");
        StarsBroadcast.StartCoroutine_Auto(StarsBroadcast.StarsSelectedResetSprite());

        Debug.Log("Star 03 bought  =  250,000 - finished");
    }

    public virtual IEnumerator StarsBuy04()
    {
        Debug.Log("Star 04 bought  =  1,000,000");
        yield return StartCoroutine(this.manager.LoadMoney());
        this.Money = this.manager.Money;
        this.MoneyBought = (this.Money + this.StarPrice);
        yield return new WaitForSeconds(0.2f);
        this.manager.Money = this.MoneyBought;
        yield return StartCoroutine(this.manager.SaveMoney());

        EtceteraAndroid.showAlert("Puppet War:FPS $1,000,000 Cash Pack Bought", " ", "OK");
        StarsBroadcast.StartCoroutine_Auto(StarsBroadcast.StarsSelectedResetSprite());

        // Checks Money, the balance loaded before this pack was added. A loaded 1,200,000 passes;
        // a loaded 500,000 does not, even though 1,000,000 was just credited.
        if (this.Money >= 1000000)
        {
            // A missing key is first created as -1, so the read below always finds a value.
            if (!PlayerPrefs.HasKey("Report Pot of gold"))
                PlayerPrefs.SetInt("Report Pot of gold", -1);
            int ReportPotofgold = PlayerPrefs.GetInt("Report Pot of gold");
            // Any stored value other than 0 becomes 1, so missing (-1) or 1 gives 1, while a
            // stored 0 stays 0.
            if (ReportPotofgold != 0)
                PlayerPrefs.SetInt("Report Pot of gold", 1);
        }
        Debug.Log("Star 04 bought  =  1,000,000 - finished");
    }

    /// <summary>
    /// Failure and cancel look the same to the player: an alert appears, the selection sprite
    /// resets and buying is re-enabled.
    /// </summary>
    public virtual void purchaseFailedEvent(string productId)
    {
        Debug.Log("purchase failed with productId: " + productId);
        EtceteraAndroid.hideProgressDialog();
        EtceteraAndroid.showAlert("Purchase failed", " ", "OK");
        StarsBroadcast.StartCoroutine_Auto(StarsBroadcast.StarsSelectedResetSprite());
        this.InBuy = false;
    }

    public virtual void purchaseCancelledEvent(string productId)
    {
        Debug.Log("purchase cancelled with productId: " + productId);
        EtceteraAndroid.hideProgressDialog();
        EtceteraAndroid.showAlert("Purchase cancelled", " ", "OK");
        StarsBroadcast.StartCoroutine_Auto(StarsBroadcast.StarsSelectedResetSprite());
        this.InBuy = false;
    }

    /// <summary>
    /// Reports billing support only; it still resets the purchase UI and clears InBuy.
    /// </summary>
    public virtual void billingSupportedEvent(bool isSupported)
    {
        Debug.Log("billingSupportedEvent: " + isSupported);
        EtceteraAndroid.hideProgressDialog();
        StarsBroadcast.StartCoroutine_Auto(StarsBroadcast.StarsSelectedResetSprite());
        this.InBuy = false;
    }

    public virtual void purchaseSignatureVerifiedEvent(string signedData, string signature)
    {
        Debug.Log("purchaseSignatureVerifiedEvent. signedData: " + signedData + ", signature: " + signature);
        EtceteraAndroid.hideProgressDialog();
        StarsBroadcast.StartCoroutine_Auto(StarsBroadcast.StarsSelectedResetSprite());
        this.InBuy = false;
    }

    public virtual void purchaseRefundedEvent(string productId)
    {
        Debug.Log("purchaseRefundedEvent: " + productId);
        EtceteraAndroid.hideProgressDialog();
        StarsBroadcast.StartCoroutine_Auto(StarsBroadcast.StarsSelectedResetSprite());
        this.InBuy = false;
    }

    /// <summary>
    /// These receipt and restore handlers are not subscribed in OnEnable; each one closes the
    /// dialog, and most of them also reset the sprite.
    /// </summary>
    public virtual void onReceiptValidationFailed(string error)
    {
        EtceteraAndroid.hideProgressDialog();
        StarsBroadcast.StartCoroutine_Auto(StarsBroadcast.StarsSelectedResetSprite());
        this.InBuy = false;
    }

    /// <summary>
    /// Unlike the other handlers, these two leave the selection sprite as it is.
    /// </summary>
    public virtual void onReceiptValidationRawResponseReceived(string error)
    {
        EtceteraAndroid.hideProgressDialog();
        this.InBuy = false;
    }

    public virtual void onReceiptValidationSuccessful()
    {
        EtceteraAndroid.hideProgressDialog();
        this.InBuy = false;
    }

    public virtual void onRestoreTransactionsFailed(string error)
    {
        EtceteraAndroid.hideProgressDialog();
        StarsBroadcast.StartCoroutine_Auto(StarsBroadcast.StarsSelectedResetSprite());
        this.InBuy = false;
    }

    public virtual void onRestoreTransactionsFinished()
    {
        EtceteraAndroid.hideProgressDialog();
        StarsBroadcast.StartCoroutine_Auto(StarsBroadcast.StarsSelectedResetSprite());
        this.InBuy = false;
    }

    public virtual void Main()
    {
    }
}
