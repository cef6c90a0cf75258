// Stand-in for the Mobile Native Popups plug-in's rate dialog (MNRateUsPopup), not here. Show
// logs the dialog; the player's answer is given by the host (Rate/Decline/Remind/Dismiss on
// MNRateUsPopup.Shown, stand-in only), which runs the listener the game added.
using System;
using UnityEngine;

public class MNRateUsPopup
{
    /// <summary>Stand-in only: the dialog now on screen, or null.</summary>
    public static MNRateUsPopup Shown { get; private set; }
    static MNRateUsPopup() { Host.ResetHooks += () => Shown = null; }

    readonly string title, message, yes, no, later;
    string appleId, androidUrl;
    Action onRate, onDecline, onRemind, onDismiss;

    public MNRateUsPopup(string title, string message, string rateUs, string no, string later)
    {
        this.title = title; this.message = message; yes = rateUs; this.no = no; this.later = later;
    }

    public void SetAppleId(string id) { appleId = id; }
    public void SetAndroidAppUrl(string url) { androidUrl = url; }
    public void AddRateUsListener(Action a) { onRate += a; }
    public void AddDeclineListener(Action a) { onDecline += a; }
    public void AddRemindListener(Action a) { onRemind += a; }
    public void AddDismissListener(Action a) { onDismiss += a; }

    public void Show()
    {
        Shown = this;
        Debug.Log("[RateUs] dialog '" + title + "': " + message + " [" + yes + "] [" + no + "] [" + later + "]");
    }

    /// <summary>Stand-in only: the player rates (the store page opens).</summary>
    public void Rate() { Shown = null; Application.OpenURL(androidUrl); onRate?.Invoke(); onDismiss?.Invoke(); }
    public void Decline() { Shown = null; onDecline?.Invoke(); onDismiss?.Invoke(); }
    public void Remind() { Shown = null; onRemind?.Invoke(); onDismiss?.Invoke(); }
}
