using UnityEngine;

/// <summary>
/// The calls the ad mediation SDK's agent answers (AdsBridge on Android).
/// </summary>
public interface IAdsAgent
{
    void init(string appKey, params string[] adUnits);
    void loadBanner(BannerSize size, BannerPosition position);
    void showRewardedVideo();
    void showInterstitial();
    void loadInterstitial();
    void onApplicationPause(bool pause);
}

/// <summary>
/// Entry to the ad mediation SDK: one agent for the platform the game runs on, and the versions the
/// agent reports to the native plugin when it starts.
/// </summary>
public static class AgentHost
{
    private const string PluginVersion = "1.0.0";
    private static IAdsAgent agent;

    public static IAdsAgent Agent
    {
        get
        {
            if (agent == null)
            {
                agent = Application.platform == RuntimePlatform.Android ? new AdsBridge() : new UnsupportedAgent();
            }
            return agent;
        }
    }

    public static string GetPluginVersion()
    {
        return PluginVersion;
    }

    public static string GetEngineVersion()
    {
        return Application.unityVersion;
    }

    /// <summary>
    /// Off Android there is no native SDK: every call only logs.
    /// </summary>
    private class UnsupportedAgent : IAdsAgent
    {
        public void init(string appKey, params string[] adUnits) { Debug.Log("Unsupported platform: ads init"); }
        public void loadBanner(BannerSize size, BannerPosition position) { }
        public void showRewardedVideo() { }
        public void showInterstitial() { }
        public void loadInterstitial() { }
        public void onApplicationPause(bool pause) { }
    }
}
