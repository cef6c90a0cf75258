// Stand-in for the Google Mobile Ads Unity SDK (GoogleMobileAds.Api), no vendor library here.
// Loads answer on the next frame as the host sets (AdMobStandIn.LoadFails; default: loaded); Show
// of a loaded ad opens it and closes it on the next frame, a rewarded video also rewards. Logged.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>Stand-in only: what the ad network answers (set by the host).</summary>
    public static class AdMobStandIn
    {
        public static bool LoadFails;
        static AdMobStandIn() { Host.ResetHooks += () => { LoadFails = false; RewardBasedVideoAd.instance = null; }; }

        internal static void Load(string what, string id, object sender, EventHandler<EventArgs> loaded, EventHandler<AdFailedToLoadEventArgs> failed, Action onLoaded)
        {
            Debug.Log("[AdMob] load " + what + " '" + id + "'");
            Host.Later(0f, () =>
            {
                if (LoadFails) { Debug.Log("[AdMob] " + what + " failed: No fill"); failed?.Invoke(sender, new AdFailedToLoadEventArgs { Message = "No fill" }); }
                else { Debug.Log("[AdMob] " + what + " loaded"); onLoaded(); loaded?.Invoke(sender, EventArgs.Empty); }
            });
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            /// <summary>
            /// The device id is dropped, unlike the SDK, whose builder adds it to the request's
            /// test devices.
            /// </summary>
            public Builder AddTestDevice(string deviceId) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class AdFailedToLoadEventArgs : EventArgs { public string Message { get; set; } }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class BannerView
    {
        readonly string id; readonly AdPosition position; bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        /// <summary>
        /// No class here ever raises OnAdLeavingApplication, which the SDK raises when a tap on the
        /// ad leaves the app.
        /// </summary>
        public event EventHandler<EventArgs> OnAdLeavingApplication;
        /// <summary>
        /// The AdSize argument is ignored here, while the SDK lays the banner out at that size.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { id = adUnitId; this.position = position; }
        public void LoadAd(AdRequest request)
        {
            AdMobStandIn.Load("banner", id, this, (s, e) => OnAdLoaded?.Invoke(s, e), (s, e) => OnAdFailedToLoad?.Invoke(s, e),
                () => { loaded = true; Debug.Log("[AdMob] banner shown at the " + position.ToString().ToLower()); });
        }
        /// <summary>
        /// Hide only logs here; the SDK takes the banner off screen.
        /// </summary>
        public void Hide() { Debug.Log("[AdMob] banner hidden"); }
        public void Destroy() { loaded = false; Debug.Log("[AdMob] banner destroyed"); }
    }

    public class InterstitialAd
    {
        readonly string id; bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
        public InterstitialAd(string adUnitId) { id = adUnitId; }
        public void LoadAd(AdRequest request)
        {
            AdMobStandIn.Load("interstitial", id, this, (s, e) => OnAdLoaded?.Invoke(s, e), (s, e) => OnAdFailedToLoad?.Invoke(s, e), () => loaded = true);
        }
        public void Show()
        {
            if (!loaded) { Debug.Log("[AdMob] interstitial not ready"); return; }
            loaded = false;
            Debug.Log("[AdMob] interstitial shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Host.Later(0f, () => { Debug.Log("[AdMob] interstitial closed"); OnAdClosed?.Invoke(this, EventArgs.Empty); });
        }
        public void Destroy() { loaded = false; Debug.Log("[AdMob] interstitial destroyed"); }
    }

    public class RewardBasedVideoAd
    {
        internal static RewardBasedVideoAd instance;
        bool loaded;
        public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
        public void LoadAd(AdRequest request, string adUnitId)
        {
            AdMobStandIn.Load("rewarded video", adUnitId, this, (s, e) => OnAdLoaded?.Invoke(s, e), (s, e) => OnAdFailedToLoad?.Invoke(s, e), () => loaded = true);
        }
        public void Show()
        {
            if (!loaded) { Debug.Log("[AdMob] rewarded video not ready"); return; }
            loaded = false;
            Debug.Log("[AdMob] rewarded video shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            Host.Later(0f, () =>
            {
                Debug.Log("[AdMob] rewarded video watched to the end and closed");
                // The reward is always 1 of type coins; the SDK reports the ad unit's configured
                // type and amount.
                OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 });
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            });
        }
    }
}
