/*
 * Drives the game scene through Program commands ("net on", "run", "call", "pause") and checks the
 * results mostly by counting lines in the shared Debug log and the calls recorded on
 * AndroidJavaObject. The helpers snapshot that log under its lock, look up the current AdsManager
 * and read private fields by reflection, so a test can match log lines against values the code
 * keeps to itself. Most tests run one second after Program.Start so the scene's start-up work is
 * done before they act. StartOnlineAndPlay is shared by the promo-video tests, which need the
 * suggestion fetched before a round starts.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Firebase.RemoteConfig;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;
using Debug = UnityEngine.Debug;

/// <summary>The services of the `game` scene: ads, billing, rate prompt, promo video, analytics, notifications.</summary>
public class ServicesTests : EngineTest
{
    /// <summary>
    /// Takes a copy of the log while holding its lock, so later LINQ queries enumerate that array
    /// and not the live list, which can keep growing while the test inspects it.
    /// </summary>
    static string[] Lines() { lock (Debug.Lines) return Debug.Lines.ToArray(); }
    /// <summary>
    /// Matches the text anywhere in a line, not whole lines, so a short part such as "interstitial
    /// shown" counts lines from every ad network.
    /// </summary>
    static int Count(string part) { return Lines().Count(l => l.Contains(part)); }
    /// <summary>
    /// Looked up again on each use, so after a scene reload it finds the AdsManager that is current
    /// then.
    /// </summary>
    static AdsManager Ads { get { return GameObject.Find("AdsManager").GetComponent<AdsManager>(); } }
    /// <summary>
    /// Reads a private instance field declared on the runtime type; GetField gives null for an
    /// unknown name and the GetValue call then throws, so a renamed field fails the test instead of
    /// passing.
    /// </summary>
    static T Private<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }

    /// <summary>The game, started with a connection (the promo suggestion is fetched and its video
    /// stored), then a round: Play stops the promo panel and prepares the next video.</summary>
    static void StartOnlineAndPlay()
    {
        Program.Start("game");
        // The connection is turned on before any game time passes, so the promo fetch made in the
        // short run that follows can succeed.
        Program.Execute("net on");
        Program.Execute("run 0.02");
        // One detail-complete line within 0.02 s shows the suggestion answer was handled exactly
        // once.
        Assert.Equal(1, Count("StreamVideo: Get Detail Complete"));
        Program.Execute("run 1");
        // Set before Play, as the analytics test also does, so Play runs with the guide already
        // marked done.
        PlayerPrefs.SetString("guide", "guided");
        Program.Execute("call GameController Play");
        // The extra second lets the next promo video get prepared;
        // RemoveAdsBoughtOrRestoredStopsThePromoVideo checks isPrepared right after this helper.
        Program.Execute("run 1");
    }

    [Fact]
    public void AdsStartUpFindsTheLoadersAndFetchesConfigOnceOnlineThenReloadsAds()
    {
        Program.Start("game");
        Program.Execute("run 1");
        AdsManager ads = Ads;
        Assert.NotNull(ads.AdmobLoader);
        Assert.NotNull(ads.facebookLoadAds);
        Assert.NotNull(ads.IronSourceLoader);
        // An offline start-up fetches no remote config.
        Assert.Equal(0, Count("[RemoteConfig] fetched"));
        // The private enable_reward string is what a reward request line ends with; a line equal
        // to it alone is excluded, so only prefixed request lines count.
        string rewardRequest = Private<string>(ads, "enable_reward");
        // Baseline taken while still offline, so the later check measures only new requests.
        int requests = Lines().Count(l => l.EndsWith(rewardRequest) && l != rewardRequest);

        Program.Execute("net on");
        // ShowReward once online is what starts the single config fetch.
        Program.Execute("call GameController ShowReward");
        Assert.Equal(1, Count("[RemoteConfig] fetched"));
        Program.Execute("run 2.5");
        // Exactly two new reward requests within 2.5 s, e.g. 3 before gives 5 after.
        Assert.Equal(requests + 2, Lines().Count(l => l.EndsWith(rewardRequest) && l != rewardRequest));
        Program.Execute("call GameController ShowReward");
        // A second ShowReward does not fetch again; the count stays at 1.
        Assert.Equal(1, Count("[RemoteConfig] fetched"));
    }

    [Fact]
    public void RemoteConfigAnswersReachTheAdsAndThePromoVideoOnTheMainThread()
    {
        Program.Start("game");
        Program.Execute("run 1");
        Program.Execute("net on");
        // Both fetches are started online; their answers must wait for the game loop.
        Ads.FetchRemoteConfig();
        GameObject.Find("StreamPrefab").GetComponent<StreamVideo>().FetchData();
        int logged = Lines().Length;
        // 200 ms of real time with no frames run adds no log lines, so neither answer is handled
        // on the thread that delivered it.
        Thread.Sleep(200);
        Assert.Equal(logged, Lines().Length);
        // One 0.02 s run delivers the queued promo answer.
        Program.Execute("run 0.02");
        Assert.Equal(1, Count("StreamVideo: Get Detail Complete"));
    }

    [Fact]
    public void PlayAgainShowsTheReadyInterstitialOnlineAndReloadsStraightAwayOffline()
    {
        Program.Start("game");
        Program.Execute("run 1");
        Program.Execute("call AdsManager LoadFacebookInter");
        Program.Execute("call AdsManager LoadAdmobInter");
        // Both interstitials finish loading within 0.1 s of game time.
        Program.Execute("run 0.1");
        Assert.True(Ads.facebookLoadAds.interstitialLoaded);

        // Offline, PlayAgain shows nothing and reloads scene 1 additively straight away.
        Program.Execute("call GameController PlayAgain");
        Assert.Equal(0, Count("interstitial shown"));
        Assert.Equal(2, Count("[SceneManager] LoadScene 1 Additive"));

        Program.Execute("net on");
        Program.Execute("call GameController PlayAgain");
        Program.Execute("run 0.1");
        // Online, only the Audience Network interstitial is shown and closed; its loaded flag
        // clears while AdMob's stays set for the next time.
        Assert.Equal(1, Count("[AudienceNetwork] interstitial shown"));
        Assert.Equal(1, Count("[AudienceNetwork] interstitial closed"));
        Assert.False(Ads.facebookLoadAds.interstitialLoaded);
        Assert.True(Ads.AdmobLoader.admodInterLoaded);
    }

    [Fact]
    public void NoInterstitialIsShownInsideTheIntervalSinceTheLastOne()
    {
        Program.Start("game");
        Program.Execute("run 1");
        Program.Execute("call AdsManager LoadFacebookInter");
        Program.Execute("run 0.1");
        // time_show_ads is compared with the Unix time in milliseconds; setting it a minute ahead
        // of now puts the present inside the blocked interval.
        FieldInfo interval = typeof(AdsManager).GetField("time_show_ads", BindingFlags.Instance | BindingFlags.NonPublic);
        interval.SetValue(Ads, SessionTimer.UnixTimeMilliseconds() + 60000);
        Program.Execute("call AdsManager ShowInterstitialIfReady");
        Assert.Equal(0, Count("interstitial shown"));
        // A refused show keeps the loaded ad for later.
        Assert.True(Ads.facebookLoadAds.interstitialLoaded);

        // Zero lies long before now, so the next call shows the ad.
        interval.SetValue(Ads, 0L);
        Program.Execute("call AdsManager ShowInterstitialIfReady");
        Assert.Equal(1, Count("[AudienceNetwork] interstitial shown"));
    }

    [Fact]
    public void MoreCoinsShowsAReadyRewardedVideoAndOtherwiseTheToast()
    {
        Program.Start("game");
        Program.Execute("run 1");
        // Offline and then online with no rewarded video loaded: both calls end in a toast.
        Program.Execute("call GameController ShowReward");
        Program.Execute("net on");
        Program.Execute("call GameController ShowReward");
        string[] toasts;
        // Toast calls are picked out by their recorded shape, ending in ", False)" and holding ",
        // <"; exactly two must exist.
        lock (AndroidJavaObject.calls) toasts = AndroidJavaObject.calls.Where(c => c.EndsWith(", False)") && c.Contains(", <")).ToArray();
        Assert.Equal(2, toasts.Length);
        // The offline and online cases show different messages.
        Assert.NotEqual(toasts[0], toasts[1]);

        Program.Execute("call AdsManager RequestRewardVideo");
        Program.Execute("run 0.1");
        // The request loads an AdMob rewarded video within 0.1 s.
        Assert.True(Ads.AdmobLoader.admobRewardLoaded);
        Program.Execute("call GameController ShowReward");
        Program.Execute("run 0.1");
        Assert.Equal(1, Count("[AdMob] rewarded video shown"));
        Assert.Equal(1, Count("[AdMob] rewarded video watched to the end and closed"));
        // Watching it to the end clears the loaded flag, so the next reward needs a new request.
        Assert.False(Ads.AdmobLoader.admobRewardLoaded);
    }

    [Fact]
    public void RemoveAdsAndRestoreAreRefusedUnpaidAndTheGameGoesOn()
    {
        Program.Start("game");
        Program.Execute("run 1");
        // Exceptions logged during start-up are counted first, so only new ones fail the test.
        int exceptions = Count("Exception");
        Program.Execute("call GameController RemoveNow");
        Program.Execute("run 0.1");
        Program.Execute("call GameController RestorePurchased");
        Program.Execute("run 0.1");
        // Exactly one declined-payment line is logged across the buy and the restore.
        Assert.Equal(1, Count("[IAP] payment declined"));
        // GetInt gives 0 for an unset key as well as a stored 0, so this passes in both cases.
        Assert.Equal(0, PlayerPrefs.GetInt("remove_ads"));
        Program.Execute("call GameController Play");
        // Play after the refusals adds no exception line.
        Assert.Equal(exceptions, Count("Exception"));
    }

    [Fact]
    public void RatePromptShowsOncePerSessionAndNeverAfterADecline()
    {
        Program.Start("game");
        Program.Execute("run 1");
        Program.Execute("call RateMeNow onPlayStore");
        // Offline, onPlayStore shows no popup.
        Assert.Null(MNRateUsPopup.Shown);
        Program.Execute("net on");
        Program.Execute("call RateMeNow onPlayStore");
        MNRateUsPopup popup = MNRateUsPopup.Shown;
        Assert.NotNull(popup);
        // Remind closes the popup; asking again in the same scene shows nothing.
        popup.Remind();
        Program.Execute("call RateMeNow onPlayStore");
        Assert.Null(MNRateUsPopup.Shown);

        // After reloading scene 0 the popup can show again, and here it is declined.
        SceneManager.LoadScene(0);
        Program.Execute("run 1");
        Program.Execute("call RateMeNow onPlayStore");
        MNRateUsPopup.Shown.Decline();
        SceneManager.LoadScene(0);
        Program.Execute("run 1");
        Program.Execute("call RateMeNow onPlayStore");
        // Even after another reload a declined prompt stays hidden, so the decline outlives the
        // scene.
        Assert.Null(MNRateUsPopup.Shown);
    }

    [Fact]
    public void PromoVideoFromRemoteConfigPlaysAfterARoundAndClosingHidesThePanel()
    {
        StartOnlineAndPlay();
        // GameOver after a round plays the prepared promo video within 0.1 s.
        Program.Execute("call GameController GameOver");
        Program.Execute("run 0.1");
        Transform panel = GameObject.Find("StreamPrefab").transform;
        Assert.Equal(1, Count("[Video] playing cat_kart.mp4"));
        // Showing moves the panel to x = 700; StopVideo parks it at (-1000, -10000, -1000).
        Assert.Equal(new Vector3(700f, 0f, 0f), panel.localPosition);
        // Child 4 of the panel holds the app_title from the config entry.
        Assert.Equal("Race the cats", panel.GetChild(4).GetComponent<UnityEngine.UI.Text>().text);
        Assert.NotNull(panel.GetComponent<StreamVideo>().image.texture);

        Program.Execute("call StreamPrefab StopVideo");
        Assert.Equal(new Vector3(-1000f, -10000f, -1000f), panel.localPosition);
        Assert.False(panel.GetComponent<UnityEngine.Video.VideoPlayer>().isPlaying);
    }

    /// <summary>
    /// Builds one app_detail entry by plain concatenation, with empty app_des and app_id_ios;
    /// values are not escaped, so they must hold no quotes or backslashes.
    /// </summary>
    static string App(string title, string video, string android, string url)
    {
        return "{\"app_title\":\"" + title + "\",\"app_des\":\"\",\"url_video\":\"" + url + "\",\"video_name\":\"" + video +
            "\",\"app_id_android\":\"" + android + "\",\"app_id_ios\":\"\"}";
    }

    [Fact]
    public void PromoVideoCacheKeepsOtherAppsVideosDropsEveryStaleCopyAndStoresNoFailedDownload()
    {
        // The Video folder is emptied first so only this test's files are counted; source turns
        // the local promo file path into a file URL.
        string dir = Path.Combine(Application.persistentDataPath, "Video"), source = "file://" + GameScene.PromoVideoSource;
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
        Program.Start("game");
        // Four one-byte stale copies named by app id and copy number; the writes need the folder
        // that Program.Start has created again.
        foreach (string copy in new[] { "0", "1", "2", "3" }) File.WriteAllBytes(Path.Combine(dir, "com.example.catkart." + copy + ".mp4"), new byte[1]);
        // Three apps in order: Dog Race with no Android id, Cat Kart whose video_name is copy 3,
        // and Bird Fly whose URL cannot be read.
        FirebaseRemoteConfig.SetServerValue("suggest_detail", "{\"enable_suggest\":\"true\",\"app_default\":-1,\"frequency\":10,\"max_frequency\":10,\"app_detail\":[" +
            App("Dog Race", "dog_race", "", source) + "," + App("Cat Kart", "com.example.catkart.3", "com.example.catkart", source) + "," +
            App("Bird Fly", "bird_fly", "com.example.birdfly", "file:///missing/bird_fly.mp4") + "]}");
        Program.Execute("net on");
        Program.Execute("run 0.1");
        // Going online downloads Dog Race under its video_name; Bird Fly's failed download stores
        // no file.
        Assert.True(File.Exists(Path.Combine(dir, "dog_race.mp4")));
        Assert.False(File.Exists(Path.Combine(dir, "bird_fly.mp4")));
        // Dog Race, shown first, has no Android id: the Cat Kart videos are another app's and stay.
        Assert.Equal(4, Directory.GetFiles(dir, "com.example.catkart.*").Length);

        Program.Execute("call StreamPrefab StopVideo");
        // After StopVideo only the copy named by Cat Kart's video_name remains; copies 0, 1 and 2
        // are deleted.
        Assert.Equal(new[] { "com.example.catkart.3.mp4" }, Directory.GetFiles(dir, "com.example.catkart.*").Select(Path.GetFileName));
    }

    [Fact]
    public void RemoveAdsBoughtOrRestoredStopsThePromoVideo()
    {
        StartOnlineAndPlay();
        // StartOnlineAndPlay has left the next promo video prepared.
        Assert.True(GameObject.Find("StreamPrefab").GetComponent<UnityEngine.Video.VideoPlayer>().isPrepared);
        // Pay lets the next purchase succeed, unlike the declined one in
        // RemoveAdsAndRestoreAreRefusedUnpaidAndTheGameGoesOn.
        PurchasingStandIn.Pay();
        Program.Execute("call AdsCanvas BuyRemoveAds");
        Program.Execute("run 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("remove_ads"));
        Program.Execute("call GameController GameOver");
        // With remove_ads at 1, GameOver plays no promo video.
        Assert.Equal(0, Count("[Video] playing"));

        // With the key gone, only a restore can set it back to 1.
        PlayerPrefs.DeleteKey("remove_ads");
        Program.Execute("call AdsCanvas RestorePurchases");
        Program.Execute("run 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("remove_ads"));
    }

    [Fact]
    public void AnalyticsEventsAtStartPlaysLossAdsAndSessionLength()
    {
        Program.Start("game");
        Program.Execute("run 1");
        // The Facebook SDK is initialised once at start-up.
        Assert.Equal(1, Count("[Facebook] init"));
        PlayerPrefs.SetString("guide", "guided");
        // Four Plays log no "value=1 {" event and the fifth logs one, while every Play logs
        // Click_Play, giving 5.
        for (int i = 0; i < 4; i++) Program.Execute("call GameController Play");
        Assert.Equal(0, Count("value=1 {"));
        Program.Execute("call GameController Play");
        Assert.Equal(1, Count("value=1 {"));
        Assert.Equal(5, Count("[Firebase] Click_Play Play=1"));
        Program.Execute("call GameController GameOver");
        Assert.Equal(1, Count("[Firebase] Player_top_Lose"));
        Assert.Equal(1, Count("[Firebase] Player_kill_Lose"));

        FireBaseLogEvent log = GameObject.Find("AdsManager").GetComponent<FireBaseLogEvent>();
        Program.Execute("call AdsManager LoadFacebookInter");
        Program.Execute("call AdsManager LoadAdmobInter");
        Program.Execute("run 0.1");
        // The expected names are built from the FireBaseLogEvent fields, so the check follows
        // whatever those fields hold; each interstitial load logs one event.
        Assert.Equal(1, Count("[Firebase] " + log.eventPrefix + log.admob + log.Interstitial + log.Stage));
        Assert.Equal(1, Count("[Firebase] " + log.eventPrefix + log.AdFormat + log.Interstitial + log.Stage));

        // The first pause after start-up: the session counts from the resume the player sent after Awake.
        Program.Execute("pause true");
        // The last Facebook event carries the session length after " value="; the invariant
        // culture reads a '.' decimal point on any machine, and the length must lie from 0 to 5.
        string session = Lines().Last(l => l.StartsWith("[Facebook] event"));
        Assert.InRange(double.Parse(session.Split(" value=")[1].Split(' ')[0], System.Globalization.CultureInfo.InvariantCulture), 0, 5);
    }

    [Fact]
    public void FourRemindersAreScheduledOnPauseAndCancelledOnResume()
    {
        Program.Start("game");
        Program.Execute("run 1");
        // Sends the pause message straight to the scene's objects rather than through a "pause"
        // command.
        Host.Broadcast("OnApplicationPause", true);
        string[] calls;
        lock (AndroidJavaObject.calls) calls = AndroidJavaObject.calls.ToArray();
        // 1, 3, 7 and 14 days in milliseconds.
        string[] days = { "86400000", "259200000", "604800000", "1209600000" };
        // A scheduling call is one whose text holds one of these delays as a comma-separated
        // argument.
        string[] scheduled = calls.Where(c => days.Any(d => c.Contains(", " + d + ", "))).ToArray();
        Assert.Equal(4, scheduled.Length);
        // The reminders are scheduled in ascending delay order, and the 14-day one carries the
        // come-back text.
        for (int i = 0; i < 4; i++) Assert.Contains(", " + days[i] + ", ", scheduled[i]);
        Assert.Contains("\"Hey, Come Back!\"", scheduled[3]);
        Assert.All(scheduled, c => Assert.Contains(", 16777215, ", c));
        Assert.Contains(calls, c => c.EndsWith(".onPause()"));

        // Cleared so the resume checks see only calls made on resume.
        lock (AndroidJavaObject.calls) AndroidJavaObject.calls.Clear();
        Host.Broadcast("OnApplicationPause", false);
        lock (AndroidJavaObject.calls) calls = AndroidJavaObject.calls.ToArray();
        Assert.Contains(calls, c => c.EndsWith(".onResume()"));
        // Besides onResume, a call with no arguments and no ".on" in its text is expected on
        // resume.
        Assert.Contains(calls, c => c.EndsWith("()") && !c.Contains(".on"));
    }

    [Fact]
    public void ALoadFailureMovesTheWaterfallToTheNextNetworkAndWrapsAfterTheLast()
    {
        Program.Start("game");
        Program.Execute("run 1");
        AdsManager ads = Ads;
        // While AdMob loads fail, each failed interstitial load moves InterCatIndex one network
        // on, from 0 to 1.
        AdMobStandIn.LoadFails = true;
        Program.Execute("call AdsManager LoadAdmobInter");
        Program.Execute("run 0.1");
        Assert.Equal(1, ads.InterCatIndex);
        // From the last category a failure wraps back to 0.
        ads.InterCatIndex = ads.AdsCategories.Length - 1;
        Program.Execute("call AdsManager LoadAdmobInter");
        Program.Execute("run 0.1");
        Assert.Equal(0, ads.InterCatIndex);

        Program.Execute("call AdsManager ShowAdmobBanner");
        Program.Execute("run 0.1");
        // Banners keep their own index, CatIndex, which moves from 0 to 1 on a failed banner load.
        Assert.Equal(1, ads.CatIndex);
        AdMobStandIn.LoadFails = false;
        // Once loads succeed, both indices go back to the first network, e.g. InterCatIndex from 2
        // to 0.
        ads.InterCatIndex = 2;
        Program.Execute("call AdsManager ShowAdmobBanner");
        Program.Execute("call AdsManager LoadAdmobInter");
        Program.Execute("run 0.1");
        Assert.Equal(0, ads.CatIndex);
        Assert.Equal(0, ads.InterCatIndex);
    }

    [Fact]
    public void IronSourceShowFailureLogsTheDescriptionAndLetsTheNextRequestLoad()
    {
        Program.Start("game");
        Program.Execute("run 1");
        // The SDK is initialised with a key before any request.
        Program.Execute("call AdsManager Initialize app-key");
        IronSourceLoadAds ironSource = Ads.IronSourceLoader;
        ironSource.RequestInterstitial();
        // The SDK events are raised directly: ready, then a show failure with code 509.
        IronSourceEvents.Raise("onInterstitialAdReadyEvent");
        IronSourceEvents.Raise("onInterstitialAdShowFailedEvent", new IronSourceError(509, "No ads to show"));
        // The log line holds the code and ends with the description.
        Assert.Contains(Lines(), l => l.Contains("509") && l.EndsWith("No ads to show"));
        int sdkCalls = AndroidJavaObject.calls.Count;
        ironSource.RequestInterstitial();
        // After the failure a new request reaches the SDK again: exactly one more Java call is
        // recorded.
        Assert.Equal(sdkCalls + 1, AndroidJavaObject.calls.Count);
    }
}
