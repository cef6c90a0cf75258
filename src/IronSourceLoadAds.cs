/*
 * Connects the game to an ad SDK reached through AgentHost.Agent and reports ad results to an
 * AdsManager. Initialize or InitializeSdk must run first: it stores the key, initializes the agent
 * with four placements, and subscribes handlers to the static IronSourceEvents. When a banner or
 * interstitial fails to load, its category index on the manager goes up and the manager is asked
 * for the next category; a successful load resets that index to zero. Interstitial loads are gated
 * by the interLoaded and interLoading flags, which the request methods set and the event handlers
 * clear. Rewarded availability is copied into isRewadLoaded, and a completed rewarded video starts
 * the manager's reward delay.
 */
using System;
using UnityEngine;

public class IronSourceLoadAds : MonoBehaviour
{
    private string AppKey = string.Empty;

    /// <summary>
    /// Assigned in the Inspector; the banner, interstitial and reward handlers dereference it, so a
    /// missing reference throws inside the SDK callbacks.
    /// </summary>
    [SerializeField]
    private AdsManager adsManager;
    /// <summary>
    /// True from the ready event until the ad closes or fails to show; while it is true, the
    /// request methods issue no new load.
    /// </summary>
    public bool interLoaded;
    /// <summary>
    /// True from a loadInterstitial call until its ready or load-failed event arrives.
    /// </summary>
    private bool interLoading;
    /// <summary>
    /// Holds the last rewarded availability the SDK reported; it starts false and is changed only
    /// by the availability event.
    /// </summary>
    public bool isRewadLoaded;

    /// <summary>
    /// This class adds handlers to static events and removes none of them. Calling this or
    /// InitializeSdk more than once therefore attaches each handler again, and it then runs once
    /// per subscription.
    /// </summary>
    public void Initialize(string appKey)
    {
        AppKey = appKey;
        InitAgent();
        SubscribeBannerEvents();
        SubscribeInterstitialEvents();
        SubscribeRewardedVideoEvents();
    }

    private void InitAgent()
    {
        // AppKey is empty until Initialize or InitializeSdk sets it, so InitAgent is only called
        // from those two methods.
        AgentHost.Agent.init(AppKey, AdPlacements.REWARDED_VIDEO, AdPlacements.INTERSTITIAL, AdPlacements.OFFERWALL, AdPlacements.BANNER);
    }

    /// <summary>
    /// Requests a smart-size banner at the bottom of the screen; the result comes back through
    /// OnBannerLoaded or OnBannerLoadFailed.
    /// </summary>
    public void LoadBanner()
    {
        AgentHost.Agent.loadBanner(BannerSize.SMART, BannerPosition.BOTTOM);
    }

    private void OnInterstitialClicked()
    {
    }

    private void OnBannerLoaded()
    {
        print(CipherStrings.Decrypt("CWatKm1jcr+YlM99S02oox9KUmr3n37OGLhBZxTBxjd1Y6rgSnmjjB041rATGbf3/+N0UewKhd5nXSUT+XlRG1bd+UKOrwTqmlBALkXP6ZxS4g9jPz9Gm8HR7ybjmterNWeIzm+Oa7gVaMAZl4bW0RP1mCbdg86dEZR+gfH7RkQ=", true));
        // Resets the category chain. For example, after failures at index 0 and 1, CatIndex is 2;
        // one success sets it back to 0, so the next failure starts again from the first category.
        this.adsManager.CatIndex = 0;
    }

    private void OnBannerLoadFailed(IronSourceError error)
    {
        // The index is raised before NextBannerCategory runs, so that call sees the advanced value.
        this.adsManager.CatIndex++;
        // Logs the SDK error code and description between two decrypted text pieces.
        print(CipherStrings.Decrypt("NJV37iC0DDiAvWooE1TfcOsXjiZ/QEfCPgX5CH3pqTV9cymKysBUrqw904XTSAZduTCGY9VWsLyN0pp13eQIGuF+1huqnGp3X9MBns+GvE0HAfdqh+bYfKaMcKwqjJQxmvnILrhMI5tD/y1nK1Z/qweIbKH+QP9+fdKkFtvCoIg=", true) + error.getCode() + CipherStrings.Decrypt("OmlcEz5x78367gPFoHUGTj8nBhQMQNN1AjCzEqvVBcbflB8LCT2lcyQqckxscve5NqN+fY/KZZ9S0a3kgscwzygIymLecR4cpZ8v0zUPhsGEeLSH3kxA/ocpEbnqq8eySIkQNw4SN8mjpsQhT3Sbb3GPz16aoW/ftySsBdLDwOE=", true) + error.getDescription());
        this.adsManager.NextBannerCategory();
    }

    private void OnBannerClicked()
    {
    }

    private void OnBannerScreenPresented()
    {
    }

    private void OnInterstitialShowFailed(IronSourceError error)
    {
        print(CipherStrings.Decrypt("Wzw31qLEEVuD9Xnle/EAlaEV1uIrJcj/yTrIfQqnIiJmrWUamaSyaMYfbZ9UAVatOTq36rIcsgoyjvt/9I15IPxsE1lL8gnnK6eDZtkQzgnzCaEJzZWOr9Y2Fh5rePNJRyopmnVWkgt1xxJhBOOgTmAe6/CAvbsIH/76bJqZqgs=", true) + error.getCode() + CipherStrings.Decrypt("U/seoFEaEnUzIB4SRoxsA1+wWf4+bArWwXnHEzT76uS4EZKItZq2dbn3F9OijEbdeTYsoOIvkbDfrybgKt7P0acqbxbWM6mQZjh/M6vZTWcbIYnfABVWK5OTxsCrVRJ2eSQTEMRzVYV8nR4yHptTDVyEn4UXW6YxaAJiRiEIK6M=", true) + error.getDescription());
        // The ad that failed to show is spent, so the next request loads a fresh one.
        interLoaded = false;
    }

    private void OnBannerScreenDismissed()
    {
    }

    private void SubscribeInterstitialEvents()
    {
        IronSourceEvents.onInterstitialAdReadyEvent += new Action(this.OnInterstitialReady);
        IronSourceEvents.onInterstitialAdLoadFailedEvent += new Action<IronSourceError>(this.OnInterstitialLoadFailed);
        IronSourceEvents.onInterstitialAdShowSucceededEvent += new Action(this.OnInterstitialShowSucceeded);
        IronSourceEvents.onInterstitialAdShowFailedEvent += new Action<IronSourceError>(this.OnInterstitialShowFailed);
        IronSourceEvents.onInterstitialAdClickedEvent += new Action(this.OnInterstitialClicked);
        IronSourceEvents.onInterstitialAdOpenedEvent += new Action(this.OnInterstitialOpened);
        IronSourceEvents.onInterstitialAdClosedEvent += new Action(this.OnInterstitialClosed);
    }

    private void OnInterstitialLoadFailed(IronSourceError error)
    {
        // Raised before NextInterCategory runs, so that call reads the advanced value; for
        // example, 1 becomes 2.
        this.adsManager.InterCatIndex++;
        print(CipherStrings.Decrypt("m/B08P4zNvyJt2wo1rAUN8kC5yxGOZsrzXe2tZJbxdMLH2a78ewqETdZNHpcIL5GixLNMuTxum+vIUzs3Roxg4nA6qRfPkjANRc7LIr1iBtmM5lZNMap7URozwOD4pP4Xpm4QuXMBbzhfs3Wee8NmVjeszStqNf2H1TdEcBtrto=", true) + error.getCode() + CipherStrings.Decrypt("CKqSrP4mEB5kCF0DoY2AfMqBzZGxkddTDmdmGTr+5rz4BPZ6zafYs5XfsA5FUv9V1/V6rL+8Sv/1j1PMsAaZos7xGxecAYu6U9aRM3LjzWFlWPLO9xrifgmKPbD/8EbN2T9bvbTgnkjyDmE5+8NtVI9+hEaTLu4dYCwVx3OWUJo=", true) + error.getDescription());
        // Both flags are cleared so the next request passes the gate in RequestInterstitial or
        // RequestInterstitialAd.
        interLoaded = false;
        interLoading = false;
        this.adsManager.NextInterCategory();
    }

    private void OnInterstitialShowSucceeded()
    {
    }

    private void OnBannerLeftApplication()
    {
    }

    private void SubscribeBannerEvents()
    {
        IronSourceEvents.onBannerAdLoadedEvent += new Action(this.OnBannerLoaded);
        IronSourceEvents.onBannerAdLoadFailedEvent += new Action<IronSourceError>(this.OnBannerLoadFailed);
        IronSourceEvents.onBannerAdClickedEvent += new Action(this.OnBannerClicked);
        IronSourceEvents.onBannerAdScreenPresentedEvent += new Action(this.OnBannerScreenPresented);
        IronSourceEvents.onBannerAdScreenDismissedEvent += new Action(this.OnBannerScreenDismissed);
        IronSourceEvents.onBannerAdLeftApplicationEvent += new Action(this.OnBannerLeftApplication);
    }

    private void OnRewardedVideoEnded()
    {
        print(CipherStrings.Decrypt("ljp6TA1M58s9eyX3rhmbstlfXar1AVEv7IFFrhi+6MFS6qa3MkBMa+LTUVex6CMx5AYTiafsN0k4L2z6rI2NL2bPYxoXRBHmyt1NOkfgXgOtRKHaP/mTvGupJeoL5MuGMDhxSjTF0xrssY0PRebOx7RpgNT7z9kjoYubDVKp5+s=", true));
    }

    private void OnInterstitialReady()
    {
        print(CipherStrings.Decrypt("aG0FR/SzdydeIhEUVDng6jzmjGTdb6WjpQM+KN2yaMMyQRz0eMv5zoudOl2/Qw+48oL7ASLT7ks5hCJYnjLvAuOMrSW5mrlWPg4RtjTFlUxIjfdt7aCl2FDX6bsp41oZjiA+FQ1w0Me8+F4lGuKQiLoEjEgENq/V0FVPPI6/vZs=", true));
        // The ready ad now blocks further loads until it is shown and closed, or fails to show.
        interLoaded = true;
        interLoading = false;
        // Zero here means the next failure chain starts again from the first interstitial
        // category.
        this.adsManager.InterCatIndex = 0;
    }

    private void OnInterstitialOpened()
    {
    }

    public void ShowRewardedVideo()
    {
        AgentHost.Agent.showRewardedVideo();
    }

    public void ShowInterstitialAd()
    {
        // Shows whatever interstitial the SDK holds. interLoaded is not cleared here; the closed
        // or show-failed handler clears it.
        AgentHost.Agent.showInterstitial();
        // The current Unix time in milliseconds is stored as the last interstitial time right after the
        // show call, whether or not an ad was ready.
        AnalyticsLogger.SetLong(CipherStrings.Decrypt("HADzbPYFrh1SRorpOoui4uXEVHMC6w0r1rejxhtDL3sEh/2GV7pW45lIrDknYCXJw1V1zKcKf5rMmGS3LtAhoLjlJcssS2hIGPpKko0Lt/VirlcIxp0Xw4jOtdxD5na8lmOlIromPhOTMhxWyz7dOSN54LKu4XdLgvGClGo6F8E=", true), SessionTimer.UnixTimeMilliseconds());
    }

    private void OnRewardedVideoOpened()
    {
    }

    private void OnRewardedVideoClosed()
    {
        print(CipherStrings.Decrypt("I73Jcq50bw+bZ0PBCQxFLvL9waRF2VeerrX5jsRzqWCzacYBZoamWOIlkvWmyH1Ks7ccsKl8LCfMaT5m6+owk7TdqYc4SGe10s+JOcoDqr1ikXvNjaS3AMlXij9F5POzgTHqh1B3flKOyphS2RLsAO9cdaCl9htOtPWSUycMgVQ=", true));
    }

    /// <summary>
    /// Show failures only log, so this handler is the only thing that changes the flag.
    /// </summary>
    private void OnRewardedVideoAvailabilityChanged(bool available)
    {
        isRewadLoaded = available;
    }

    private void OnRewardedVideoStarted()
    {
        print(CipherStrings.Decrypt("FK1oCih0mSKLk1VJWhEDjrzqTdnej+elH+qn3Ssb6I03d1x05a/2Zxg5HtmCCu1Unb56SU/HYefq9jq714k+BAO9TZWBzYQ+MBbhT0XPgDzmIQZW1GgvxoiSq1j2Vt4ikRoyFPimx1aDbzmtbTH5XahMyBXEiKuhLP7PJcQEH1w=", true));
    }

    private void OnInterstitialClosed()
    {
        // Cleared before RequestInterByCategory so a request made from there is not blocked by the ad
        // that just closed.
        this.interLoaded = false;
        // The next interstitial is requested before the scene reload starts.
        this.adsManager.RequestInterByCategory();
        this.adsManager.LoadSceneAndReload();
    }

    private void OnRewardedVideoRewarded(PlacementInfo placement)
    {
        // Only a completed video grants the reward; a video closed early sends no rewarded event.
        this.adsManager.StartRewardDelay();
    }

    private void OnRewardedVideoShowFailed(IronSourceError error)
    {
        // Only logs the error; isRewadLoaded stays as it was until the next availability event.
        print(CipherStrings.Decrypt("k4MJZU2EY7fT5hduVApbwm3AEvKQ8TmKpwKnpDB2MmXmGqQX9dNZUGY56rbp3tMGBZ2xSzQd9YR5l0MPOcVkymd5rI4ZQmz6MvJysvYKO8wKz+DUi79NycDrO1symZRh2Ak0kJp0pXQ/e4JmXBZIVs2g1tHh5yUMelrwCoydTvw=", true) + error.getCode() + CipherStrings.Decrypt("R5S2IXPy8BRBA2/aRgNlDvdCcFkXJs/QZkBW+kjoeRHsaTKcZ0+4yTabYgeTSqmezbMt/7ujYfLuoAYcEeDceMVyE6PAoAUp/RfqST9E6/LLW7lR3qRFm973VCPFFzO7XSOydHqAACIiQStmtGm9hr8gq5B1Y2YxBR3wuRYX3k8=", true) + error.getDescription());
    }

    public void ShowReward()
    {
        // Does the same as ShowRewardedVideo; the result arrives through the rewarded or
        // show-failed handlers.
        AgentHost.Agent.showRewardedVideo();
    }

    /// <summary>
    /// Does the same as Initialize, with the same order and the same risk of duplicate
    /// subscriptions if it is called again.
    /// </summary>
    public void InitializeSdk(string appKey)
    {
        AppKey = appKey;
        InitAgent();
        SubscribeBannerEvents();
        SubscribeInterstitialEvents();
        SubscribeRewardedVideoEvents();
    }

    public void LoadSmartBanner()
    {
        // Does the same as LoadBanner: a smart-size banner at the bottom of the screen.
        AgentHost.Agent.loadBanner(BannerSize.SMART, BannerPosition.BOTTOM);
    }

    private void OnApplicationPause(bool isPaused)
    {
        // Unity calls this on pause and resume; the flag is passed on so the SDK can track the
        // app's state.
        AgentHost.Agent.onApplicationPause(isPaused);
    }

    public void RequestInterstitial()
    {
        print(CipherStrings.Decrypt("QX6dLahwfEgQNVpxEi7+NU463+e3qD3kFyjRn8bOC4Ez/EgQZ5iD+s0id/0cqY2diTsnACdACHE210hzkC/KG/ppQ3mS5zn/mTGTbWH4MWBFY0Q8v8gl1d+DACUIexgOAaJ/6xlLRzXxfM2Ovgotqw6jrwdQ0y1iUKOhJ7/eE8o=", true));
        // Only one interstitial load runs at a time. No new request goes out while one is in
        // flight or an ad is already ready. The ready, load-failed, show-failed and closed handlers
        // clear these flags.
        if (!interLoaded && !interLoading)
        {
            // interLoading is set right after the call, so a second request in the same frame is
            // blocked.
            AgentHost.Agent.loadInterstitial();
            interLoading = true;
        }
    }

    public void ShowInterstitial()
    {
        AgentHost.Agent.showInterstitial();
        // Writes the current Unix time in milliseconds under a decrypted key, right after the show
        // call.
        AnalyticsLogger.SetLong(CipherStrings.Decrypt("HADzbPYFrh8SRorpOoui1uXEVHMC7w8r4rejxhtDL2sEh/8GV1pW58lIrDknYCXJw6V2zKcKf8rMmGS2LtAhoLjlJcssS7hIGPpKko3Lt/VirlcIxp7Xw5jOtdxD3na1lmOlIromPhOTMhxWyz2dOSN61LKu4XdLgvGClGo2F5E=", true), SessionTimer.UnixTimeMilliseconds());
    }

    /// <summary>
    /// No load call exists for rewarded video here; readiness is learned only from the availability
    /// event.
    /// </summary>
    private void SubscribeRewardedVideoEvents()
    {
        IronSourceEvents.onRewardedVideoAdOpenedEvent += new Action(this.OnRewardedVideoOpened);
        IronSourceEvents.onRewardedVideoAdClosedEvent += new Action(this.OnRewardedVideoClosed);
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += new Action<bool>(this.OnRewardedVideoAvailabilityChanged);
        IronSourceEvents.onRewardedVideoAdStartedEvent += new Action(this.OnRewardedVideoStarted);
        IronSourceEvents.onRewardedVideoAdEndedEvent += new Action(this.OnRewardedVideoEnded);
        IronSourceEvents.onRewardedVideoAdRewardedEvent += new Action<PlacementInfo>(this.OnRewardedVideoRewarded);
        IronSourceEvents.onRewardedVideoAdShowFailedEvent += new Action<IronSourceError>(this.OnRewardedVideoShowFailed);
    }

    public void RequestInterstitialAd()
    {
        print(CipherStrings.Decrypt("QX4dLahwfEgQNVpxEi2+NU483+e5qD5kFyjRn6bOC3Ez/EgQZ1iD+s3id/8cqY1diTsnACdACHE966hzkC/KG/ppQ5mS5zn/mTGTbWH6MWBFY0Q5v0gl7d+DACUIexgOAaJ/1xlLRzXxfM0Ovgotqw1jrwdQ6y0iUKOhJ8/eE3o=", true));
        // Uses the same gate as RequestInterstitial, so calls to the two methods never overlap in
        // flight.
        if (!interLoaded && !interLoading)
        {
            AgentHost.Agent.loadInterstitial();
            interLoading = true;
        }
    }
}
