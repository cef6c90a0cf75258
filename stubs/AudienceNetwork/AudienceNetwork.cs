// Stand-in for Facebook's Audience Network Unity SDK (AudienceNetwork), no vendor library here.
// Callbacks are delegate fields assigned with `=`. Loads answer on the next frame as the host sets
// (AudienceNetworkStandIn.LoadFails; default: loaded); Show of a loaded ad logs its impression and
// closes it on the next frame. Logged.
using System;
using UnityEngine;

namespace AudienceNetwork
{
    /// <summary>Stand-in only: what the ad network answers (set by the host).</summary>
    public static class AudienceNetworkStandIn
    {
        public static bool LoadFails;
        static AudienceNetworkStandIn() { Host.ResetHooks += () => LoadFails = false; }

        internal static void Load(string what, string id, Func<Action> loaded, Func<Action<string>> failed, Action onLoaded)
        {
            Debug.Log("[AudienceNetwork] load " + what + " '" + id + "'");
            Host.Later(0f, () =>
            {
                if (LoadFails) { Debug.Log("[AudienceNetwork] " + what + " failed: No fill"); failed()?.Invoke("No fill"); }
                else { Debug.Log("[AudienceNetwork] " + what + " loaded"); onLoaded(); loaded()?.Invoke(); }
            });
        }
    }

    public enum AdSize { BANNER_HEIGHT_50 }
    public enum AdPosition { TOP, BOTTOM }

    public static class AdSettings
    {
        /// <summary>
        /// This stub only logs, whereas the SDK registers the hash as a test device so that the
        /// network serves it test ads.
        /// </summary>
        public static void AddTestDevice(string deviceIDHash) { Debug.Log("[AudienceNetwork] test device '" + deviceIDHash + "'"); }
    }

    public class AdView : IDisposable
    {
        readonly string id; bool loaded;
        public Action AdViewDidLoad;
        public Action AdViewDidClick;
        public Action<string> AdViewDidFailWithError;
        /// <summary>
        /// size is ignored in this stub, while the SDK creates the banner at that size.
        /// </summary>
        public AdView(string placementId, AdSize size) { id = placementId; }
        /// <summary>
        /// Empty in this stub, while the SDK ties the ad to the given object.
        /// </summary>
        public void Register(GameObject gameObject) { }
        public void LoadAd() { AudienceNetworkStandIn.Load("banner", id, () => AdViewDidLoad, () => AdViewDidFailWithError, () => loaded = true); }
        public bool Show(AdPosition position)
        {
            if (loaded) Debug.Log("[AudienceNetwork] banner shown at the " + position.ToString().ToLower());
            return loaded;
        }
        public void Dispose() { loaded = false; Debug.Log("[AudienceNetwork] banner disposed"); }
    }

    public class InterstitialAd : IDisposable
    {
        readonly string id; bool loaded;
        public Action InterstitialAdDidLoad;
        public Action InterstitialAdWillLogImpression;
        public Action InterstitialAdDidClick;
        public Action InterstitialAdDidClose;
        public Action<string> InterstitialAdDidFailWithError;
        public InterstitialAd(string placementId) { id = placementId; }
        public void Register(GameObject gameObject) { }
        public void LoadAd() { AudienceNetworkStandIn.Load("interstitial", id, () => InterstitialAdDidLoad, () => InterstitialAdDidFailWithError, () => loaded = true); }
        public bool Show()
        {
            if (!loaded) { Debug.Log("[AudienceNetwork] interstitial not ready"); return false; }
            loaded = false;
            Debug.Log("[AudienceNetwork] interstitial shown");
            InterstitialAdWillLogImpression?.Invoke();
            Host.Later(0f, () => { Debug.Log("[AudienceNetwork] interstitial closed"); InterstitialAdDidClose?.Invoke(); });
            return true;
        }
        public void Dispose() { loaded = false; Debug.Log("[AudienceNetwork] interstitial disposed"); }
    }

    public class RewardedVideoAd : IDisposable
    {
        readonly string id; bool loaded;
        public Action RewardedVideoAdDidLoad;
        public Action RewardedVideoAdWillLogImpression;
        public Action RewardedVideoAdDidClick;
        public Action<string> RewardedVideoAdDidFailWithError;
        public RewardedVideoAd(string placementId) { id = placementId; }
        public void Register(GameObject gameObject) { }
        public void LoadAd() { AudienceNetworkStandIn.Load("rewarded video", id, () => RewardedVideoAdDidLoad, () => RewardedVideoAdDidFailWithError, () => loaded = true); }
        public bool Show()
        {
            if (!loaded) { Debug.Log("[AudienceNetwork] rewarded video not ready"); return false; }
            loaded = false;
            Debug.Log("[AudienceNetwork] rewarded video shown");
            RewardedVideoAdWillLogImpression?.Invoke();
            // Unlike the SDK, no close or completion callback follows the show here, and this
            // class has no such fields.
            return true;
        }
        public void Dispose() { loaded = false; Debug.Log("[AudienceNetwork] rewarded video disposed"); }
    }
}
