/*
 * Drives Audience Network banner, interstitial and rewarded video ads from one GameObject.
 * ConfigureAdIds must run first to set the placement IDs and test devices. Each load method builds
 * a new ad object, registers it on this GameObject and attaches delegates before requesting the
 * ad. Those delegates update the loaded flags, report events through the FireBaseLogEvent that
 * Awake caches, and on failure bump the AdsManager category index and ask it for the next
 * category. The show methods display the current ad and clear its loaded flag.
 */
using UnityEngine;
using AudienceNetwork;

public class FacebookLoadAds : MonoBehaviour
{


	/// <summary>
	/// Its CatIndex and InterCatIndex are reset to 0 when an ad loads and increased by one when a
	/// load fails.
	/// </summary>
	public AdsManager adsController;


	/// <summary>
	/// Current banner; each ShowBanner call disposes it and replaces it.
	/// </summary>
	private AdView adView;

	[HideInInspector]
	public string bannerPlacementId = string.Empty;

	[HideInInspector]
	public string interstitialPlacementId = string.Empty;

	[HideInInspector]
	public string rewardedPlacementId = string.Empty;

	/// <summary>
	/// Set by the load callback; cleared by a show, a close, a failed load or DestroyAds.
	/// </summary>
	public bool interstitialLoaded;
	/// <summary>
	/// Set when a request starts and cleared only on failure, close or DestroyAds, so after a show
	/// LoadInterstitial stays blocked until the close callback runs.
	/// </summary>
	public bool interstitialLoading;
	public bool rewardedLoaded;
	public InterstitialAd interstitialAd;
	private RewardedVideoAd FBvideoAd;

	/// <summary>
	/// Static, so the count is shared by all instances and kept across scene loads; only banner
	/// failures raise it.
	/// </summary>
	private static int NumAdFailures;

	[HideInInspector]
	private string[] testDevices;
	public FireBaseLogEvent log;


	/* --------------------------------------------------------
	  -----     FACEBOOK INTERSTITIAL MEDIATION CODE      ---
	  --------------------------------------------------------*/
	private void Awake()
	{
		// Every ad delegate calls into log, so it has to be cached before any ad callback fires.
		CacheLogEvent();
	}

	public void CacheLogEvent()
	{
		log = GetComponent<FireBaseLogEvent>();
	}

	public void ShowFBInterstitial()
	{

		// Needs a prior LoadInterstitial, since interstitialAd is otherwise null.
		interstitialAd.Show();
		interstitialLoaded = false;
		// Stores the show time as Unix milliseconds through AnalyticsLogger.
		AnalyticsLogger.SetLong(CipherStrings.Decrypt("bEcKk6vIMbyKZP7VzDpq6C/kNuO+n+Tao4TWAEAI6Q4rF2W2uYKZ2Fa0PRHVSxJnFdVe4RqHilfK5iKWGq26ItMV/7g837h4En2QTEIvm3vIJJO3NJbfOVa0wMQDUTz02zigQgiM37rlrzL7laMJU7Gr3RlaMotUOnWmM0BDQyI=", true), SessionTimer.UnixTimeMilliseconds());
	}

	public void ShowInterstitialAndLog()
	{
		interstitialAd.Show();
		interstitialLoaded = false;
		AnalyticsLogger.SetLong(CipherStrings.Decrypt("bEcKk6vIMbyKZP5VzDpq5C/kNuO+n+Tao4TWAEAI8Q7rF5W6uYKZ8Fa0PRHVSxJnFdVe1RqHilfK3iKWGq32ItMV/7g200h2En1QTEIvm1vIJJO4NJbfOVa0wMQDUTz66zigQgiM04rlrzL5laMJU0Gr7RlaMotUOnWmM1BDQyI=", true), SessionTimer.UnixTimeMilliseconds());
	}

	/// <summary>
	/// Static so it can be assigned directly as the rewarded failure delegate; it only logs the
	/// error text after a prefix.
	/// </summary>
	static void FbAdsCallBack(string error)
	{
		Debug.Log(CipherStrings.Decrypt("JDaZN3CBr5u2048LeKrPvWuW/zI6klhszSexC/SdpKhe+Sy0SEpVkMh3Coxm1bpOFqyoaSNMBWBXGTOhrxo+MFkIjI7a1vv5exQmEhF4IxNtyHXCDQF4NvpkqD8jH1/ujudwVZZtf0/v9gdwUdSChd9PWqOakiRs+4baYND5u68=", true) + error);
	}

	public void LoadInterstitial()
	{

		// Stops a second request while one is pending or an ad is ready.
		if (interstitialLoaded || interstitialLoading)
			return;

		interstitialLoading = true;

		// Create the interstitial unit with the placement ID (use VID_HD_9_16_39S_LINK or VID_HD_16_9_46S_LINK for video placement)
		if (interstitialAd != null)
		{
			// The old unit is disposed before the field is overwritten.
			interstitialAd.Dispose();
		}
		interstitialAd = new InterstitialAd(interstitialPlacementId);

		// Set delegates to get notified on changes or when the user interacts with the ad.
		interstitialAd.Register(gameObject);

		// Set delegates for Facebook interstitial callbacks
		interstitialAd.InterstitialAdDidLoad = () =>
		{
			print(CipherStrings.Decrypt("my/p/MU3nb2nBZnD3ZozvBn4MPj9Enm9zwV1ikaVToKLuhvaXSICKzlWTWHbk5VPIj+fHlOulwiSUedIXdeLuViVBc2zevo0d1Xf2KdS1Z3d/zo6AYQ9kpJrHolHp8gH0hlHJQDC/1ZAJjJ/ZAdaW4qP1zSy/7mwJkenKTgZW/E=", true));
			adsController.InterCatIndex = 0;
			interstitialLoaded = true;
			log.LogFormatInterstitial();

		};

		interstitialAd.InterstitialAdDidFailWithError = (error) =>
		{
			print(CipherStrings.Decrypt("U2ukHNrMY9RuG07sLnkcfBNbtsU+9zuKVqRu0U4XXKjyKngVCU1Y52R+Ajh72kvCCodiN3584Ib8IC0fgD1ROf6GtKZjF3Carx1yUvjPF8lIH+/OIQoyWVWhJLxaaXOxlq9+RxhHZZJBHOgK9U2fMLH+y8biwQq8AibroLljzAo=", true) + error);
			// The index is raised before NextInterCategory runs, and both flags are cleared so a
			// later LoadInterstitial is not blocked by the guard.
			adsController.InterCatIndex++;
			interstitialLoaded = false;
			interstitialLoading = false;
			log.OnRewardedClosed();
			adsController.NextInterCategory();

		};

		interstitialAd.InterstitialAdWillLogImpression = () =>
		{
			log.LogFormatInterstitialShown();
			print(CipherStrings.Decrypt("L4EdDAqOaulAV0T585ubFIUA9viODiMygeI3zvMoo6B06AF8jUR9y7FwbkVmU9Vx24kx4bCtaDpvySC2zFmOC2JKZYsayfyDqFBPD8ujktabjCYGDSvJhocClG39vlJwp62xrMuFfymjXCfJ9nEBMZ8iDTm1gIKgjnHHQWPbEBE=", true));
		};

		interstitialAd.InterstitialAdDidClose = () =>
		{
			print(CipherStrings.Decrypt("XJHWQVsuYnJsoNe1N8+C1L9kdZfUiKvj40ed4o0TQQt7hdr5RF/7Av+jWD2p4uvYHsgs5DlYyiWUX6L1p5adaosMqVed5qNuU2mTpirURrNjfQm6mkbAGMgXIcoUBt/odHYBgevyot+0gW46ep7lzrA2vtH89nOu56gySqVQ/+w=", true));
			interstitialLoaded = false;
			interstitialLoading = false;
			// Closing the ad clears both flags, then hands control to AdsManager to reload.
			adsController.LoadSceneAndReload();
		};

		interstitialAd.InterstitialAdDidClick = () =>
		{
			print(CipherStrings.Decrypt("EMK1NO+t6fUfknGUpCzG2kX2cPh5D5/kwreQUrn+J+XFJf36E0DCwEhTi9xapvNelGUU/7BV0MZ0LTr5LIJ/vnf2//Y4B2cuZ79+mDghxub6ljlcPg+0XMRgtnIaHivaV1f4DRQoeAfGuBrGhFyYlE1VWPIHYTLFBCaEEscQ/mA=", true));
			log.LogFormatInterstitialUnit();

		};

		// The request is sent only after every delegate above is attached.
		interstitialAd.LoadAd();
	}

	public void LoadInterstitialIfIdle()
	{
		// Forwards unchanged; the idle check is the guard inside LoadInterstitial.
		LoadInterstitial();
	}

	/// <summary>
	/// Has no guard and always replaces FBvideoAd, disposing any ad already loaded; rewardedLoaded
	/// stays false until the new ad loads, and a failed load only logs.
	/// </summary>
	public void LoadRewardedVideo()
	{

		if (FBvideoAd != null)
		{
			FBvideoAd.Dispose();
		}
		rewardedLoaded = false;
		FBvideoAd = new RewardedVideoAd(rewardedPlacementId);

		FBvideoAd.Register(gameObject);

		FBvideoAd.RewardedVideoAdDidLoad = (delegate ()
		{
			Debug.Log(CipherStrings.Decrypt("l8zF0XzQ3w6VuWFIqn/dbG9OmzYAOeaMWfIEghLr7D+xVGA1YrS9vGUISI0/48thKQI2Q6fq8FNLOsyBdF/wMJ4/QpK4nU6TKtp2d0cLOhCK0XsQ0QdH/LFDF3x1o40o/+0mym36rkFq3NL5ixapZkUjkIsey6rtp5LXWLBuxgY=", true));
			rewardedLoaded = true;

		});


		FBvideoAd.RewardedVideoAdDidFailWithError = FbAdsCallBack;


		FBvideoAd.RewardedVideoAdWillLogImpression = (delegate ()
		{
			Debug.Log(CipherStrings.Decrypt("jp2YcM59c+qPLfnO2x0/wrJr+jFD1/OCjeChH7I1gebhqkWH00AUwFTt8s2QYvQVq1PXOdZ7x5+mufCocYF7mdl6lKYmOhxwtGdzVVM2hNs6L13UI5x11P5vljy2M82gWLGBjI4FZBOqrzUlOrtLbhzcbSYpdlt22eo/tB33Gao=", true));
		});

		FBvideoAd.RewardedVideoAdDidClick = (delegate ()
		{
			Debug.Log(CipherStrings.Decrypt("G2rFIa0TouRZvwLwkoAowUFK8CJJadGizCI2OVTkI+lJzvGieNYtcGBcPq35szSNE2x0SMAh+YHDvys6kcJW/X11j6DaaZwB0fAfyAwwojjeKCb0rMi5pi5J7qhLQPyn/zDorDQMCZ6ZswukUtgQ7EpO0WdAfCSpTc0WKLMGhoQ=", true));
		});

		FBvideoAd.LoadAd();

	}
	/// <summary>
	/// Same delegates as LoadRewardedVideo, but the earlier ad is not disposed and rewardedLoaded
	/// keeps its old value until the new ad loads.
	/// </summary>
	public void LoadRewardedVideoAlt()
	{

		FBvideoAd = new RewardedVideoAd(rewardedPlacementId);

		FBvideoAd.Register(gameObject);

		FBvideoAd.RewardedVideoAdDidLoad = (delegate ()
		{
			Debug.Log(CipherStrings.Decrypt("l8zF0XzQ3w6VuWFIqn/dbG9OmzYAOeaMWfIEghLr7D+xVGA1YrS9vGUISI0/48thKQI2Q6fq8FNLOsyBdF/wMJ4/QpK4nU6TKtp2d0cLOhCK0XsQ0QdH/LFDF3x1o40o/+0mym36rkFq3NL5ixapZkUjkIsey6rtp5LXWLBuxgY=", true));
			rewardedLoaded = true;
		});


		FBvideoAd.RewardedVideoAdDidFailWithError = FbAdsCallBack;


		FBvideoAd.RewardedVideoAdWillLogImpression = (delegate ()
		{
			Debug.Log(CipherStrings.Decrypt("jp2YcM59c+qPLfnO2x0/wrJr+jFD1/OCjeChH7I1gebhqkWH00AUwFTt8s2QYvQVq1PXOdZ7x5+mufCocYF7mdl6lKYmOhxwtGdzVVM2hNs6L13UI5x11P5vljy2M82gWLGBjI4FZBOqrzUlOrtLbhzcbSYpdlt22eo/tB33Gao=", true));
		});

		FBvideoAd.RewardedVideoAdDidClick = (delegate ()
		{
			Debug.Log(CipherStrings.Decrypt("G2rFIa0TouRZvwLwkoAowUFK8CJJadGizCI2OVTkI+lJzvGieNYtcGBcPq35szSNE2x0SMAh+YHDvys6kcJW/X11j6DaaZwB0fAfyAwwojjeKCb0rMi5pi5J7qhLQPyn/zDorDQMCZ6ZswukUtgQ7EpO0WdAfCSpTc0WKLMGhoQ=", true));

		});

		FBvideoAd.LoadAd();
	}
	/* --------------------------------------------------------
	 ---------     FACEBOOK BANNER MEDIATION CODE      ---
	 --------------------------------------------------------*/
	public void ConfigureAdIds(string BannerId, string InterstitialId, string RewardId, string[] TestDevices)
	{
		// Until this runs, the placement IDs are empty strings and testDevices is null.
		bannerPlacementId = BannerId;
		interstitialPlacementId = InterstitialId;
		rewardedPlacementId = RewardId;
		testDevices = TestDevices;

	}

	/// <summary>
	/// Builds a new 50-point banner on every call, disposing the previous one; testDevices must be
	/// non-null or the test device loop throws.
	/// </summary>
	public void ShowBanner(bool showBannerAtBottom)
	{
		if (adView != null)
		{
			adView.Dispose();
		}
		// A fresh banner at the fixed 50-point height replaces the old one.
		adView = new AdView(bannerPlacementId, AdSize.BANNER_HEIGHT_50);

		//Add Test Device;
		foreach (string id in testDevices)
			AdSettings.AddTestDevice(id);

		adView.Register(gameObject);

		// Set delegates to get notified on changes or when the user interacts with the ad.
		adView.AdViewDidLoad = () =>
		{
			log.LogFormatBannerShown();
			print("AdsLog: FB banner loaded");
			// The position comes from the showBannerAtBottom value captured when ShowBanner was
			// called.
			adsController.CatIndex = 0;
			{
				if (showBannerAtBottom)
				{
					adView.Show(AdPosition.BOTTOM);
				}
				else
				{
					adView.Show(AdPosition.TOP);
				}
			}
		};
		adView.AdViewDidFailWithError = (error) =>
		{
			// Each failure raises CatIndex and the static counter, so two failures in a row print
			// counts 1 and 2. The banner is then disposed before NextBannerCategory is asked for
			// another source.
			adsController.CatIndex++;
			NumAdFailures++;
			print("AdsLog: FB banner load error " + NumAdFailures);
			adView.Dispose();
			adsController.NextBannerCategory();

			log.OnRewardedLoaded();
		};
		adView.AdViewDidClick = () =>
		{

			log.LogFormatBanner();
		};
		// Initiate a request to load an ad.
		adView.LoadAd();
	}


	/// <summary>
	/// Makes the same four assignments as ConfigureAdIds.
	/// </summary>
	public void ConfigureAdIdsAlt(string BannerId, string InterstitialId, string RewardId, string[] TestDevices)
	{
		bannerPlacementId = BannerId;
		interstitialPlacementId = InterstitialId;
		rewardedPlacementId = RewardId;
		testDevices = TestDevices;

	}


	/// <summary>
	/// Same steps as ShowBanner, sharing adView, CatIndex and NumAdFailures with it.
	/// </summary>
	public void ShowBannerLegacy(bool showBannerAtBottom)
	{
		if (adView != null)
		{
			adView.Dispose();
		}
		adView = new AdView(bannerPlacementId, AdSize.BANNER_HEIGHT_50);

		//Add Test Device;
		foreach (string id in testDevices)
			AdSettings.AddTestDevice(id);

		adView.Register(gameObject);

		// Set delegates to get notified on changes or when the user interacts with the ad.
		adView.AdViewDidLoad = () =>
		{
			log.LogFormatBannerShown();
			print("AdsLog: FB banner loaded");
			adsController.CatIndex = 0;
			{
				if (showBannerAtBottom)
				{
					adView.Show(AdPosition.BOTTOM);
				}
				else
				{
					adView.Show(AdPosition.TOP);
				}
			}
		};
		adView.AdViewDidFailWithError = (error) =>
		{
			adsController.CatIndex++;
			NumAdFailures++;
			print("AdsLog: FB banner load error " + NumAdFailures);
			adView.Dispose();
			adsController.NextBannerCategory();

			log.OnRewardedLoaded();
		};
		adView.AdViewDidClick = () =>
		{
			log.LogFormatBanner();

		};
		// Initiate a request to load an ad.
		adView.LoadAd();
	}

	/// <summary>
	/// The banner and interstitial are disposed but their fields keep the references. The
	/// interstitial flags are cleared only when an interstitial exists, and the rewarded ad is left
	/// untouched.
	/// </summary>
	internal void DestroyAds()
	{
		if (adView != null)
		{
			adView.Dispose();
		}
		if (interstitialAd != null)
		{
			interstitialLoading = false;
			interstitialLoaded = false;
			interstitialAd.Dispose();
		}
	}


	public void ShowRewardedVideo()
	{
		// Needs FBvideoAd to have been created by one of the rewarded load methods; the flag is
		// cleared right after the show.
		FBvideoAd.Show();
		rewardedLoaded = false;
	}

	public void ShowRewardedAd()
	{
		// Same steps as ShowRewardedVideo.
		FBvideoAd.Show();
		rewardedLoaded = false;
	}
}
