// The `game` scene, scene 0's service objects: ads, analytics, rate prompt, promo video, billing,
// notifications and the loader that opens the game scene. On this device no suggested app is installed. Fields are set as Unity's serializer
// would from the scene file; the remote config server holds the promo video suggestion.
using System.IO;
using System.Reflection;
using Firebase.RemoteConfig;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public static partial class GameScene
{
    /// <summary>The promo video the suggestion points at (a local file: the stand-in WWW has no network).</summary>
    public static string PromoVideoSource { get { return Path.Combine(Application.persistentDataPath, "promo-source.mp4"); } }

    public static void BuildServices()
    {
        var ads = new GameObject("AdsManager");
        AdsManager manager = ads.AddComponent<AdsManager>();
        ads.AddComponent<ConfigEnemy>();
        AdmobLoadAds admob = ads.AddComponent<AdmobLoadAds>();
        FacebookLoadAds facebook = ads.AddComponent<FacebookLoadAds>();
        IronSourceLoadAds ironSource = ads.AddComponent<IronSourceLoadAds>();
        ads.AddComponent<FireBaseLogEvent>();
        SetServiceField(admob, "adsManager", manager);
        SetServiceField(admob, "ironLoadAds", ironSource);
        admob.testDevices = new string[0];
        facebook.adsController = manager;
        SetServiceField(ironSource, "adsManager", manager);

        new GameObject("RateMeNow").AddComponent<RateMeNow>();

        var stream = new GameObject("StreamPrefab");
        stream.AddComponent<VideoPlayer>();
        StreamVideo video = stream.AddComponent<StreamVideo>();
        string[] children = { "VideoImage", "Close", "Install", "Frame", "Description", "Title" };
        foreach (string name in children)
        {
            var child = new GameObject(name);
            child.transform.SetParent(stream.transform, false);
            child.SetActive(false);
        }
        video.image = stream.transform.GetChild(0).gameObject.AddComponent<RawImage>();
        stream.transform.GetChild(4).gameObject.AddComponent<Text>();
        stream.transform.GetChild(5).gameObject.AddComponent<Text>();

        new GameObject("AdsCanvas").AddComponent<IAP>();

        SceneLoad loader = new GameObject("SceneLoad").AddComponent<SceneLoad>();
        loader.ShouldLoadScene = true;
        loader.SceneIndex = 1;

        new GameObject("Notification").AddComponent<Notification>();

        AndroidJavaObject.nullResults.Add("getLaunchIntentForPackage");
        File.WriteAllBytes(PromoVideoSource, new byte[] { 0, 0, 0, 24 });
        FirebaseRemoteConfig.SetServerValue("suggest_detail",
            "{\"enable_suggest\":\"true\",\"app_default\":-1,\"frequency\":10,\"max_frequency\":10,\"app_detail\":[" +
            "{\"app_title\":\"Cat Kart\",\"app_des\":\"Race the cats\",\"url_video\":\"file://" + PromoVideoSource +
            "\",\"video_name\":\"cat_kart\",\"app_id_android\":\"com.example.catkart\",\"app_id_ios\":\"\"}]}");
    }

    static void SetServiceField(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }
}
