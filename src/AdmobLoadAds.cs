/*
 * Loads and shows AdMob banners, interstitials and rewarded videos, and turns the SDK's ad events
 * into flag changes, calls back into AdsManager and Firebase log events. Each load builds an
 * AdRequest that registers one fixed test device plus every entry of testDevices, then hands it to
 * the matching ad object. Load results flow back through the event handlers. On a banner or
 * interstitial load they reset or advance the manager's category index and ask it for the next
 * category on failure. The rewarded handlers record whether a reward was earned so the close
 * handler can report completion or a skip. SetAdIds must supply the unit IDs and device list
 * before any load, and Awake fetches the log component that most handlers use.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

public class AdmobLoadAds : MonoBehaviour
{
	/// <summary>
	/// Receives the failover and delay calls: its banner and interstitial category indices are
	/// reset to 0 on a load and incremented on a failure.
	/// </summary>
	[SerializeField]
	private AdsManager adsManager;

	[SerializeField]
	private IronSourceLoadAds ironLoadAds;

	/// <summary>
	/// Replaced on every banner load; DestroyAds hides and destroys whichever view is current.
	/// </summary>
	private BannerView ad_bannerView;

	/// <summary>
	/// Iterated by every load method, so it must be non-null before any of them runs; SetAdIds sets
	/// it.
	/// </summary>
	[HideInInspector]
	public string[] testDevices;

	/// <summary>
	/// Unit IDs start empty and are filled by SetAdIds; the banner, interstitial and reward loads
	/// read them when each ad is created or requested.
	/// </summary>
	[HideInInspector]
	public string BannerID = string.Empty;

	[HideInInspector]
	public string InterID = string.Empty;

	[HideInInspector]
	public string RewardID = string.Empty;

	[HideInInspector]
	public InterstitialAd ad_interstitial;

	[HideInInspector]
	public RewardBasedVideoAd ad_rewardBasedVideo;

	/// <summary>
	/// Set by the banner loaded and failed handlers and cleared by DestroyAds.
	/// </summary>
	public bool bannerLoaded;

	/// <summary>
	/// True from OnInterLoaded until the ad is shown, closed, fails or is destroyed.
	/// </summary>
	public bool admodInterLoaded;

	/// <summary>
	/// True from the moment an interstitial request is issued until it fails, the ad closes or
	/// DestroyAds runs; both interstitial load methods return early while it is set.
	/// </summary>
	public bool admobInterLoading;

	/// <summary>
	/// Cleared before each rewarded request and on show, set only by OnRewardLoaded.
	/// </summary>
	public bool admobRewardLoaded;

	public bool admobRewardLoading;

	/// <summary>
	/// Fetched in Awake; the handlers call it unguarded, so the FireBaseLogEvent component must sit
	/// on the same GameObject.
	/// </summary>
	[HideInInspector]
	public FireBaseLogEvent log;

	/// <summary>
	/// Set when the SDK grants a reward and read on close to pick completed or skipped; reset by
	/// NotifyRewardCompleted and ResetRewardState.
	/// </summary>
	private bool isRewardWatched;

	private void OnRewardStarted(object sender, EventArgs args)
	{
        print(CipherStrings.Decrypt("ekChmVypHucUWezm2FHEEUm1WjpOVQVr9vxJKs4i1h9cSrZJzNCWS3Kji5mQ1FGwbl7uQBG7Xini8tMZOh7XdIVLLS5Rx4XoDezZgmgIs5h7OXa+lJpVZIUwvA2vhu5JnvLjYF7txU5wsQTioMIisRtkko8TDuuXAKhNWBnzRQg=", true));
	}

	/// <summary>
	/// Creates a standard-size banner at the top or bottom and starts its load; the outcome arrives
	/// via OnBannerLoaded or OnBannerFailedToLoad.
	/// </summary>
	public void LoadBanner(bool atBottom)
	{
        print(CipherStrings.Decrypt("lFa7p8+SX8OK/ps7hJ4G77GPxrhAnEIn5SiQ7ZnGiJLcji1J+gVCLrSZuHjVtQqbakKES1ReYnzsXeSYZ79MN7r6ZAHP1jilL77oqya2YaTouS3f2t1a6WnDMalECacHkEd9iAAEHe/3hKtbVLaPKJDo4GV/aTdivbJxYMsOd5s=", true));
        // The fixed test device is always added first, then each configured one.
        AdRequest.Builder builder = new AdRequest.Builder().AddTestDevice(CipherStrings.Decrypt("Fjl8V19TX4ia4DTX2sPltXUTCpYwsgf3TYdv5XE2oinh6mEytrxWfR8aoQU6/k3U8Y0NoGNsab0fa4hp+BGUcExS20vSJarTadHo0kQCYDVrtKpZZVANpGzmQR43yq5ljhKBQ/lF7LginVgn4bfqZLzeYrxJF0FldMewr+olF2k=", true));
		foreach (string deviceId in testDevices)
		{
			builder.AddTestDevice(deviceId);
		}
		AdRequest request = builder.Build();
		if (atBottom)
		{
			ad_bannerView = new BannerView(BannerID, AdSize.Banner, AdPosition.Bottom);
		}
		else
		{
			ad_bannerView = new BannerView(BannerID, AdSize.Banner, AdPosition.Top);
		}
		ad_bannerView.LoadAd(request);
		ad_bannerView.OnAdLoaded += new EventHandler<EventArgs>(this.OnBannerLoaded);
		ad_bannerView.OnAdFailedToLoad += new EventHandler<AdFailedToLoadEventArgs>(OnBannerFailedToLoad);
		ad_bannerView.OnAdLeavingApplication += new EventHandler<EventArgs>(OnBannerLeavingApplication);
	}

	/// <summary>
	/// A success resets the manager's banner category index to 0. For example, two failures move it
	/// 0 to 1 to 2, and the next success puts it back to 0.
	/// </summary>
	private void OnBannerLoaded(object sender, EventArgs args)
	{
		this.adsManager.CatIndex = 0;
		this.bannerLoaded = true;
        print(CipherStrings.Decrypt("hgPq0htf5eJ7TfyMf112NGq1ULSDuDTqNCjAKj3ko1T07/T0O0GK39ezwN5XY9ZoSRGVP6qHviGPcnmWfmofrdYW21eH7rbRG0QNfa3obWhRZhtALOqMq5dIixi7KSfTR0c0VUUroFr/KpRaK+TenoFL1FOkB7agtJPuh1YxvDY=", true));
        log.LogAdMobBanner();
	}

	/// <summary>
	/// On failure the index is bumped here and then NextBannerCategory is called, so the manager sees
	/// the failure before deciding which network or category to try next.
	/// </summary>
	private void OnBannerFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		this.adsManager.CatIndex++;
		this.bannerLoaded = false;
		log.OnRewardedFailed();
        print(CipherStrings.Decrypt("R5srDpt2LJBRgNrsGvFVHmYhBFb9OAFoWR06Y6AzMlhE9u3N81Am+Z3yYvYnl1Qx0SUsal4JZ04WpM7XFCRhsLXLldGAmVtykmxqhc/AIHeRcQnOwuDLs9k3jK7zWFG3rXP0i0hcFeOt4UogVh58nVwtL9wlKJtf2kdmdAb2bsc=", true) + args.Message);
		this.adsManager.NextBannerCategory();
	}

	/// <summary>
	/// Runs after the video is dismissed; a reward granted earlier during this viewing decides
	/// which notification follows.
	/// </summary>
	private void OnRewardClosed(object sender, EventArgs args)
	{
        print(CipherStrings.Decrypt("GzQSAO6IDjdyUmdATgTMfoogHuRbDut2l5JA9kDDdydlci7KBPbJLbjvzwgdp7NfNTAUUIyNglHXmXjmI+8YUxS3wsi8Asld57yrHqWd07dwDvFxbNik+Pm7xoRfbr6I8jWKND0JI4g34N13pNHgD30I6iEAjCgiCEyHZMDeSts=", true));
		if (isRewardWatched)
		{
			NotifyRewardCompleted();
		}
		else
		{
			NotifyRewardSkipped();
		}
	}

	/// <summary>
	/// Clearing both flags here is what lets the next LoadInterstitial get past its guard, and the
	/// manager then drives the scene load and reload.
	/// </summary>
	private void OnInterClosed(object sender, EventArgs args)
	{
        print(CipherStrings.Decrypt("ZBI78ap3KSyOCnLHMl4dSXFwqXcv37fgzJ4ABgfevrUcXvY4srD9C+SYOZoFidsMSQsI9MAd/ZWPT0FWjEWaj580B+X/LWp/Swo0YUgqV2xpaVRUtKYUA36J3p/GgO1dB7llX76vYqQvqBo5ji8WN6KVDdVuDtEIv/kTJDiFdp0=", true));
		admobInterLoading = false;
		admodInterLoaded = false;
		this.adsManager.LoadSceneAndReload();
	}

	/// <summary>
	/// Only the loaded flag is set; admobInterLoading stays true, so repeat load calls keep
	/// returning early until the ad closes.
	/// </summary>
	private void OnInterLoaded(object sender, EventArgs args)
	{
        print(CipherStrings.Decrypt("Dt5esk2jeZ/OvKm+O2TTP6b0G2XBFO8EFSpjFUxrWM3CmI2V7GOOMkVwysCcPNlRdP//OosNbN43unrsJOS5Ds3eKYDVR5xJuRThy71swPCw6jTZN1aEfEjMj+egbNFMLeTgvMDboD0f+vkQ3QX6sqrK3klR+OY/ovnrxNc548Y=", true));
		this.adsManager.InterCatIndex = 0;
		admodInterLoaded = true;
		this.log.LogAdMobInterstitial();
	}

	/// <summary>
	/// Clears both flags so the next category can issue a fresh request, advances the manager's
	/// index (e.g. 0 to 1), then asks it for the next category.
	/// </summary>
	private void OnInterFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
        print(CipherStrings.Decrypt("hZY+qsZGOd8Rgs07QSMN0wanphaBg6nsg5DWddHY7TJksEIdWOJifnsQPHhl9+ixGsJsFSFdBjE+jpcJ4O9ue4/zkRcmo/qIw1lMOeG84sLvKla56jd2kVv3aj/H2fXmvKdSy228pgWMnRhJa0HigrcLuNyPYe9vYt1+2W+r9zs=", true) + args.Message);
		this.adsManager.InterCatIndex++;
		admodInterLoaded = false;
		admobInterLoading = false;
		this.adsManager.NextInterCategory();
		this.log.OnInterstitialFailed();
	}

	/// <summary>
	/// Called from Awake so the log is ready before any ad handler can fire.
	/// </summary>
	public void InitializeLog()
	{
		this.log = GetComponent<FireBaseLogEvent>();
	}
	
	/// <summary>
	/// Reports that the interstitial began displaying.
	/// </summary>
	private void OnInterOpening(object sender, EventArgs args)
	{
        print(CipherStrings.Decrypt("idyZMTD8OXi6U7WvgZDHdCSAOQzWqaNShqyLYbiN7USKvFapDChM7bUfGuuHNERRZEbPPDKb0j7tvi/2Uc4C+35sUT8PM6fNz30SgvxYs1IJfpCnl+mxaU2RPtqXeoBNWbR+Sj2ysvzeEw1ngu9Qi3C6NEZLtCuUxW5BhO7okcg=", true));
		this.log.LogAdMobInterstitialEnd();
	}

	/// <summary>
	/// Skips the request while one is already pending or loaded; otherwise it builds a new ad,
	/// wires every event handler and then loads it.
	/// </summary>
	public void LoadInterstitial()
	{
        print(CipherStrings.Decrypt("STkZZR6bmhNTqn30eJO+E+UdYt5xvyq1YR3iJHzsenBvDUxNwwXS0NJS2p6hK+hT65j0mcyFh3gWHtJFFPdEk+tyEiKyJjyc6W4g7CrVfEaoBRi8RZQqayDt3wrq2oM00FUevVHs8AacFym6qv1o4PjXroS5GMfGUhAbN3lpaj4=", true));
		if (admobInterLoading)
		{
			return;
		}
		AdRequest.Builder builder = new AdRequest.Builder().AddTestDevice(CipherStrings.Decrypt("CUwuMtKa3r5HVjULYFLH6f7QTcI0GCG/oAYLhrv1I118KgHccxxlYmuneG+vIIpoTGHzn0ZXZsnPDXSvqrlnFQe3MEJn3GgJSexXw0sMKhYfaT61tf/Ytx8J1yOe6U6alIiRrMPW6PNJCXGtzhXve83H64mHEuKIlMGRIIjPFps=", true));
		foreach (string deviceId in testDevices)
		{
			builder.AddTestDevice(deviceId);
		}
		AdRequest request = builder.Build();
		// A new InterstitialAd is built per load; the previous instance is destroyed first.
		if (ad_interstitial != null)
		{
			ad_interstitial.Destroy();
		}
		ad_interstitial = new InterstitialAd(InterID);
		ad_interstitial.OnAdLoaded += new EventHandler<EventArgs>(OnInterLoaded);
		ad_interstitial.OnAdFailedToLoad += new EventHandler<AdFailedToLoadEventArgs>(OnInterFailedToLoad);
		ad_interstitial.OnAdClosed += new EventHandler<EventArgs>(OnInterClosed);
		ad_interstitial.OnAdOpening += new EventHandler<EventArgs>(OnInterOpening);
		ad_interstitial.OnAdLeavingApplication += new EventHandler<EventArgs>(OnInterLeavingApplication);
		ad_interstitial.LoadAd(request);
		// Marked after LoadAd so the guard above blocks overlapping requests.
		admobInterLoading = true;
	}

	/// <summary>
	/// Requests a rewarded video on the shared RewardBasedVideoAd instance using RewardID.
	/// </summary>
	public void RequestRewardVideo()
	{
        print(CipherStrings.Decrypt("jBeSuQmEBU9X2vNMQDjLVoNJtgjBg3YF0R5wonyfJastZFNZt8RlrxmfSLq+FirLwaf8HixzXC5QAJSE6Gt0WOXUSr1E0CURkhPDZERp7i6LZ8ly74rP84RX0MwdfZWozU1Do6nKu9PjvOoMU9r+8e/Edw3IHziFW69CFvSywTo=", true));
		// The SDK returns a single shared instance, so handlers are attached only the first time;
		// subscribing on every request would fire each handler once per subscription.
		if (ad_rewardBasedVideo == null)
		{
			ad_rewardBasedVideo = RewardBasedVideoAd.Instance;
			ad_rewardBasedVideo.OnAdLoaded += new EventHandler<EventArgs>(OnRewardLoaded);
			ad_rewardBasedVideo.OnAdFailedToLoad += new EventHandler<AdFailedToLoadEventArgs>(OnRewardFailedToLoad);
			ad_rewardBasedVideo.OnAdOpening += new EventHandler<EventArgs>(OnRewardOpening);
			ad_rewardBasedVideo.OnAdStarted += new EventHandler<EventArgs>(OnRewardStarted);
			ad_rewardBasedVideo.OnAdRewarded += new EventHandler<Reward>(OnUserEarnedReward);
			ad_rewardBasedVideo.OnAdClosed += new EventHandler<EventArgs>(OnRewardClosed);
			ad_rewardBasedVideo.OnAdLeavingApplication += new EventHandler<EventArgs>(OnRewardLeavingApplication);
		}
		// Cleared before the request so a stale true cannot survive a reload.
		admobRewardLoaded = false;
		AdRequest.Builder builder = new AdRequest.Builder().AddTestDevice(CipherStrings.Decrypt("lwojkQIdv4pULlWJXTdT/ASWA3AgevnyBidYdlVbhUbFPyZOVT8vtT9YrJiNJG/TJxXKChCRYBVbw0NIQN3xzEP5GslIAXXlMwe7ciddMJfBuoja8v7rjm2mRHcfBJNOXt1PKaXi2OVC7JHlp7pIqfwz4b0jcP6va00eyi0/LX8=", true));
		foreach (string deviceId in testDevices)
		{
			builder.AddTestDevice(deviceId);
		}
		AdRequest request = builder.Build();
		ad_rewardBasedVideo.LoadAd(request, RewardID);
	}

	/// <summary>
	/// Marks the video ready for ShowRewardVideo or PlayRewardVideo.
	/// </summary>
	private void OnRewardLoaded(object sender, EventArgs args)
	{
		admobRewardLoaded = true;
        print(CipherStrings.Decrypt("VvtgMdVhEdK5ICGg0BvxNgZdFerYm7C2wEJZZqqgOAvwFZcDbgDJnrTxqCueqliQAVKl9hfSN7k7gl8tP2Ewx7YQ6r6UaVGDBalwa7WJXuZHCpNaAoEG2VHsryXWJ/1N48+5Xp/NrrRz/8oxdAwrxTnMxwwo156fXEKts0yCy0E=", true));
		admobRewardLoading = false;
		this.log.LogAdMobRewardedStart();
	}

	/// <summary>
	/// Clears both reward flags so callers do not treat the video as available.
	/// </summary>
	private void OnRewardFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		admobRewardLoaded = false;
		admobRewardLoading = false;
        print(CipherStrings.Decrypt("LNbotzVtO1PxNL3pxUGQyzS4NO4ciNWYDY/3qZ+gVadCnMA3NeEP0IFlJp7GEuQF9kvMOKvbzEoJAtQwD2Z2+RgTFOBSvty+mOKvStsew9CYa5PoGct+cMIfbU7uEBL1DB9B3KW8lCdAY/SRnCDYlsTuhgwKW46VjCo/08TkKNo=", true) + args.Message);
		this.log.OnRewardedFailed();
	}

	/// <summary>
	/// Fires when the user follows the banner out of the app.
	/// </summary>
	private void OnBannerLeavingApplication(object sender, EventArgs args)
	{
        print(CipherStrings.Decrypt("CTmiljNLQ3kUmkEeg46RsYmR2FOsQpD8ObOwn5oS45jlPb6E83B58DpykNJtMEj/xdR5+buTIhMWSCb8PFWJjZcCnObUY/hg4Ha4gDB7i9bS9tAIWgx/v6zE8lXlgshGoUHE8VqHslCyEYqlwRMLAisphbOi3oiaTJbBtpq6Ar8=", true));
		log.LogAdMobBannerUnit();
	}

	/// <summary>
	/// Reads the reward type and amount only for the console message; what matters is the flag,
	/// which OnRewardClosed consumes.
	/// </summary>
	private void OnUserEarnedReward(object sender, Reward reward)
	{
		string type = reward.Type;
		double amount = reward.Amount;
        print(CipherStrings.Decrypt("cT5p7m0/pw5+L+KxRT1WRv2F58X6as3d71DzUcRcsh95k3Rvz7GUz5fJD3lUMEn87I+pB9NG2lhT2X7A6rJfnwWX6R5QGURCEA4HW0fhUYNFVcNXZxCMjAuLSaUteed2CRGmlgeP24mGaHrERpd9akC0ZPMenbeRwL35PwBigGU=", true) + amount.ToString() + CipherStrings.Decrypt("j+lYHWiEc9BWH2B82McCzcScYxS0+JApiD2Qg0oTP4i2MetbjjWbz7xKrjQa1y9fRZgxJJhWTKkVnCQqoqCIMD9THqQ8WvMHSaVcw1x3KazuLujHj2gntw6R7J9Q4VVBQO5UdxMQrxbJMwTGC0PPBGIFjf4bRiBAqC00KsqNJPI=", true) + type);
		isRewardWatched = true;
	}

	/// <summary>
	/// Logs the rewarded end event when the user leaves the app from the video.
	/// </summary>
	private void OnRewardLeavingApplication(object sender, EventArgs args)
	{
		log.LogAdMobRewardedEnd();
        print(CipherStrings.Decrypt("SlW2LK2gEKwVOgp0MCksXrfICr0JJOfzOznEUd6SgPlOrku2HOPva85JP4Gmsz3Sjv48P8dGeW54v9P0uEz7Z+FtUbOiZ03wAljjZwarD3bqbyLU7PSpeTnZ17XvIUXbrnmpX43MZ/oQ4osLrCZkah6At+VtLmDyQ8FeVEP6+HI=", true));
	}

	/// <summary>
	/// Requires a prior interstitial load, since ad_interstitial is dereferenced directly.
	/// </summary>
	public void ShowInterstitial()
	{
		this.ad_interstitial.Show();
		admodInterLoaded = false;
		// Stores the current Unix time in milliseconds under a fixed analytics key each time an
		// interstitial is shown.
		AnalyticsLogger.SetLong(CipherStrings.Decrypt("eXvt68scbmTmWIeTD1tdIOnVv4Ur8NLCA70HQFT47471LG/2E4QqNDkMckhjenxg6pBmDKFEWjA6w6yRUZ1vbWSYSapmAVwmH3k+y8NDf+XvfmJDFePbfsTi6N3A/6b4kRsMTierG+pDAAHGdn7nWWPs+06ATDwfENRYJiOLZaA=", true), SessionTimer.UnixTimeMilliseconds());
	}

	/// <summary>
	/// Resets the watched flag for the next video, then has the manager start its reward delay.
	/// </summary>
	public void NotifyRewardCompleted()
	{
		isRewardWatched = false;
		this.adsManager.StartRewardDelay();
	}

    /// <summary>
    /// Hides and destroys the current banner and interstitial and clears their flags; the rewarded
    /// instance is left untouched.
    /// </summary>
    public void DestroyAds()
	{
		if (ad_bannerView != null)
		{
			bannerLoaded = false;
			ad_bannerView.Hide();
			ad_bannerView.Destroy();
		}
		if (ad_interstitial != null)
		{
			admobInterLoading = false;
			admodInterLoaded = false;
			ad_interstitial.Destroy();
		}
	}

    /// <summary>
    /// Must be called before any load, because the load methods read these IDs and the device list.
    /// </summary>
    public void SetAdIds(string bannerId, string interId, string rewardId, string[] devices)
    {
        BannerID = bannerId;
        InterID = interId;
        RewardID = rewardId;
        testDevices = devices;
    }

    /// <summary>
    /// Performs the same steps as LoadBanner: a top or bottom banner, the same test devices, the
    /// same three handlers.
    /// </summary>
    public void LoadBannerView(bool atBottom)
	{
        print(CipherStrings.Decrypt("lFa1p8+SX8OK/ps0hJ0G30GPxrhAnEIn3SiQ1ZnGiJLcji7J+gVCLrSZuHjVtQqbakKES3ReYnzsXeSYZ73MN3r5ZAHP5jilL08oqya2YaTouS0f6t8a8WnDMalECacHkEd1iAAEHe/8hKtbVLaPKJDo2GV/aTdivbJxYMsOd1s=", true));
        AdRequest.Builder builder = new AdRequest.Builder().AddTestDevice(CipherStrings.Decrypt("Fjl8V30TX6ia6DTX6sPltXUTCpYwsgf8TYdv3XE4oinh0mEytrxWfR4aoQU5/k6U1Y5NoGNsab1fa3hp+BGUcExS77vSJarTadHo5kQCYDVrtKpZZVANpGzmQR26yq8ljhKBQ/lF6LginVgn2bfqZLzeYrxJF8FldMewr+olF1k=", true));
		foreach (string deviceId in testDevices)
		{
			builder.AddTestDevice(deviceId);
		}
		AdRequest request = builder.Build();
		if (atBottom)
		{
			ad_bannerView = new BannerView(BannerID, AdSize.Banner, AdPosition.Bottom);
		}
		else
		{
			ad_bannerView = new BannerView(BannerID, AdSize.Banner, AdPosition.Top);
		}
		ad_bannerView.LoadAd(request);
		ad_bannerView.OnAdLoaded += new EventHandler<EventArgs>(this.OnBannerLoaded);
		ad_bannerView.OnAdFailedToLoad += new EventHandler<AdFailedToLoadEventArgs>(OnBannerFailedToLoad);
		ad_bannerView.OnAdLeavingApplication += new EventHandler<EventArgs>(OnBannerLeavingApplication);
	}

	/// <summary>
	/// Logs the rewarded-open event when the video starts displaying.
	/// </summary>
	private void OnRewardOpening(object sender, EventArgs args)
	{
		log.LogAdMobRewarded();
        print(CipherStrings.Decrypt("aSKS5g5LjV14QlZKXPpqJO1/BhxCNY+Li1pYA4JW4FHicaaPoF6t55wQcVAdiQ1I80f0GkqlyhcKZyIA/D86KLq/le3wcPqmbBKAoPnrmTSkLRT5A0HXgQQRRJEGO/pyGfwhjYaHAc1l6Nb3ATEVpU2WxxYwM3vf+Z/jiYf/e6Y=", true));
    }

	/// <summary>
	/// Needs ad_rewardBasedVideo set by an earlier request; the loaded flag is cleared so the same
	/// load is not offered twice.
	/// </summary>
	public void ShowRewardVideo()
	{
		this.ad_rewardBasedVideo.Show();
		admobRewardLoaded = false;
    }

	/// <summary>
	/// Records the interstitial click-out action.
	/// </summary>
	private void OnInterLeavingApplication(object sender, EventArgs args)
	{
        print(CipherStrings.Decrypt("e3ruMdtygdOcTlVwPSd67vILRTLSRB5NtknXulbZ3Jh1dcWRwJYtAVkhpg2hRFAtE6lj9u/s43yLy8lSPiC4aHBgV04YgYjnilxJbvEwsNBnH7Ef+thyt8mTKd++06Ly6MTNNlg9Lo71KIad4tjYhEUsKa0QfQQuVWTB//2f5t0=", true));
        log.LogAdMobInterstitialAction();
    }

    /// <summary>
    /// Reached when a rewarded video closes without a reward; the manager starts its reload delay.
    /// </summary>
    public void NotifyRewardSkipped()
    {
        adsManager.StartReloadDelay();
    }

    /// <summary>
    /// Uses the same busy guard and handler wiring as LoadInterstitial, creating a new
    /// InterstitialAd from InterID for each request.
    /// </summary>
    public void LoadInterstitialAd()
	{
        print(CipherStrings.Decrypt("STkZZR8bmhNTqn73eJO+E+UdYt3xvyq2YR1iJHzsenBvDUxNwwXS6NJS6p5hK+hT48j4mcyFh5gWHtJFFPdEk+tyEiKyJjyc6W9g0CrVfEaoBRi6RZQqayDt9wrq1oM05FUevVHs1AacFym5qv8o8PjXroS3GMfGUhAbN8lpaj0=", true));
		if (admobInterLoading)
		{
			return;
		}
		AdRequest.Builder builder = new AdRequest.Builder().AddTestDevice(CipherStrings.Decrypt("CUwuMtKa9r6HVjULYFLH5f6QTcI2GCG/oAYLhrv3I329KgHccxxlYmuneG+vIIpoTGHzn4ZXZsnPDXSvqrlnFQe4MEJn0GgJSexXw1sMKhYfaT35tf/Ytx0J7yOe9U0alIiRrMPW7PNJCXGtzhXve69H96mHEuKIlMGRIIjPFps=", true));
		foreach (string deviceId in testDevices)
		{
			builder.AddTestDevice(deviceId);
		}
		AdRequest request = builder.Build();
		ad_interstitial = new InterstitialAd(InterID);
		ad_interstitial.OnAdLoaded += new EventHandler<EventArgs>(OnInterLoaded);
		ad_interstitial.OnAdFailedToLoad += new EventHandler<AdFailedToLoadEventArgs>(OnInterFailedToLoad);
		ad_interstitial.OnAdClosed += new EventHandler<EventArgs>(OnInterClosed);
		ad_interstitial.OnAdOpening += new EventHandler<EventArgs>(OnInterOpening);
		ad_interstitial.OnAdLeavingApplication += new EventHandler<EventArgs>(OnInterLeavingApplication);
		ad_interstitial.LoadAd(request);
		admobInterLoading = true;
	}

	/// <summary>
	/// Performs the same steps as RequestRewardVideo: one-time handler wiring on the shared
	/// instance, then a fresh request.
	/// </summary>
	public void ReloadRewardVideo()
	{
        print(CipherStrings.Decrypt("jBeSuQmEBU3X5vNMQDjLVoNJtgjBg5YF2R8wonyfJastZFNZt5RlrxmfSLq+FirLwaf6HixzXC4QAJSE5Gt3WOXUSr5E3CURkhPDZERp8i7LZ0ly62rP21RX2MwdfZWozU7Do5nKu3PjvOoMU2r+8e/Edw8IHziFW43CFvSywTo=", true));
		if (ad_rewardBasedVideo == null)
		{
			ad_rewardBasedVideo = RewardBasedVideoAd.Instance;
			ad_rewardBasedVideo.OnAdLoaded += new EventHandler<EventArgs>(OnRewardLoaded);
			ad_rewardBasedVideo.OnAdFailedToLoad += new EventHandler<AdFailedToLoadEventArgs>(OnRewardFailedToLoad);
			ad_rewardBasedVideo.OnAdOpening += new EventHandler<EventArgs>(OnRewardOpening);
			ad_rewardBasedVideo.OnAdStarted += new EventHandler<EventArgs>(OnRewardStarted);
			ad_rewardBasedVideo.OnAdRewarded += new EventHandler<Reward>(OnUserEarnedReward);
			ad_rewardBasedVideo.OnAdClosed += new EventHandler<EventArgs>(OnRewardClosed);
			ad_rewardBasedVideo.OnAdLeavingApplication += new EventHandler<EventArgs>(OnRewardLeavingApplication);
		}
		admobRewardLoaded = false;
		AdRequest.Builder builder = new AdRequest.Builder().AddTestDevice(CipherStrings.Decrypt("lwojkQIdv5pULlWJXTdT/ASWA3AgevnyBidYdlVbhUbFPyZOVT8vtT3YrJiNJG/TJxXKChCRYBVbw8NIQN8xzEP0GslIAXXlMwe8ciddMJfBuoja7v8rjm5mRHcfBJNOXt4PKaXi7OVC6JHlp5pIqfwz1b1jcP7va68eyi5/LX4=", true));
		foreach (string deviceId in testDevices)
		{
			builder.AddTestDevice(deviceId);
		}
		AdRequest request = builder.Build();
		ad_rewardBasedVideo.LoadAd(request, RewardID);
	}

	/// <summary>
	/// Performs the same steps as ShowInterstitial, including the timestamp write.
	/// </summary>
	public void ShowInterstitialAd()
	{
		this.ad_interstitial.Show();
        admodInterLoaded = false;
		AnalyticsLogger.SetLong(CipherStrings.Decrypt("eXvt34scbmTmWIeTD7tdIOnVv3Ur0NLCA78HQFT64685LG/3E5QqNDkMckhjenxg4pBmDKFEWjA5w1yRUZ4vbWSYSapmAVwmH8k+y2NDf+XvfmJDFePbfsTi7N3A/3b2kRsMTierG+pDAAHGdn6nWWPs+31ATDwfENRYJiOLZaA=", true), SessionTimer.UnixTimeMilliseconds());
    }
    /// <summary>
    /// Shows the loaded rewarded video and clears its loaded flag, just as ShowRewardVideo does.
    /// </summary>
    public void PlayRewardVideo()
    {
        ad_rewardBasedVideo.Show();
        admobRewardLoaded = false;
    }

    /// <summary>
    /// Performs the same steps as NotifyRewardCompleted: clears the watched flag and starts the
    /// manager's reward delay.
    /// </summary>
    public void ResetRewardState()
	{
		isRewardWatched = false;
		this.adsManager.StartRewardDelay();
	}

    /// <summary>
    /// Unity calls Awake before Start, so the log reference is in place before other scripts
    /// request ads.
    /// </summary>
    private void Awake()
    {
        InitializeLog();
    }
}
