// Stand-in for the Android plugins the game calls: the device's dialogs (EtceteraAndroid and its
// manager's events) and in-app billing (IABAndroid and its manager's events). There is no device
// and no store here: the dialogs are kept for a reader, a button press is a call, and billing
// answers unpaid; only a test's own call may report a purchase.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class EtceteraAndroid
{
    /// <summary>The alert on screen: its title, message and button labels; null when none is.</summary>
    public static string[] alert;
    public static readonly List<string> webViews = new List<string>();
    public static bool reviewAsked;
    /// <summary>Alerts shown earlier and not yet answered: each new dialog opens on top of them.</summary>
    private static readonly Stack<string[]> alertsBelow = new Stack<string[]>();

    public static void showAlert(string title, string message, string positiveButton)
    {
        Show(new[] { title, message, positiveButton });
    }

    public static void showAlert(string title, string message, string positiveButton, string negativeButton)
    {
        Show(new[] { title, message, positiveButton, negativeButton });
    }

    private static void Show(string[] shown)
    {
        if (alert != null) alertsBelow.Push(alert);
        alert = shown;
    }

    internal static void Restart() { alert = null; alertsBelow.Clear(); webViews.Clear(); reviewAsked = false; }

    /// <summary>The user presses a button of the alert on screen: the manager's event gets its label.</summary>
    public static void pressAlertButton(string label)
    {
        if (alert == null || Array.IndexOf(alert, label, 2) < 0) throw new InvalidOperationException("no alert button " + label);
        alert = alertsBelow.Count > 0 ? alertsBelow.Pop() : null;
        EtceteraAndroidManager.RaiseAlertButtonClicked(label);
    }

    public static void hideProgressDialog() { }
    public static void showWebView(string title, string url) { webViews.Add(url); }
    public static void askForReview(int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, string reviewUrl, bool isAmazonAppStore)
    {
        reviewAsked = true;
    }
}

public static class EtceteraAndroidManager
{
    public static event Action<string> alertButtonClickedEvent;
    internal static void RaiseAlertButtonClicked(string label) { alertButtonClickedEvent?.Invoke(label); }
}

public static class IABAndroid
{
    public static bool billingStarted;
    public static readonly List<string> purchasesAsked = new List<string>();

    public static void init(string publicKey) { billingStarted = true; }
    /// <summary>There is no store here: every purchase ends unpaid.</summary>
    public static void purchaseProduct(string productId)
    {
        purchasesAsked.Add(productId);
        IABAndroidManager.RaisePurchaseFailed(productId);
    }
    public static void stopBillingService() { billingStarted = false; }
    internal static void Restart() { billingStarted = false; purchasesAsked.Clear(); }
}

public static class IABAndroidManager
{
    public static event Action<bool> billingSupportedEvent;
    public static event Action<string> purchaseSucceededEvent;
    public static event Action<string> purchaseCancelledEvent;
    public static event Action<string> purchaseFailedEvent;
    public static event Action<string> purchaseRefundedEvent;
    public static event Action<string, string> purchaseSignatureVerifiedEvent;

    internal static void RaisePurchaseFailed(string productId) { purchaseFailedEvent?.Invoke(productId); }
    /// <summary>For a test's own call only: the store reports a purchase paid. Nothing in the game or the start calls it.</summary>
    public static void RaisePurchaseSucceededForTest(string productId) { purchaseSucceededEvent?.Invoke(productId); }
}
