// Stand-in for ironSource's Unity plugin types (IronSourceEvents, IronSourceError, PlacementInfo,
// BannerSize, BannerPosition, AdSegment, JsonUtil), no vendor library here. The SDK itself is
// the Java side reached through AndroidJavaObject; its events fire when the host raises them
// (IronSourceEvents.Raise, stand-in only).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

public static class IronSourceEvents
{
    public static event Action onInterstitialAdReadyEvent, onInterstitialAdShowSucceededEvent, onInterstitialAdClickedEvent,
        onInterstitialAdOpenedEvent, onInterstitialAdClosedEvent;
    public static event Action<IronSourceError> onInterstitialAdLoadFailedEvent, onInterstitialAdShowFailedEvent;
    public static event Action onBannerAdLoadedEvent, onBannerAdClickedEvent, onBannerAdScreenPresentedEvent,
        onBannerAdScreenDismissedEvent, onBannerAdLeftApplicationEvent;
    public static event Action<IronSourceError> onBannerAdLoadFailedEvent;
    public static event Action onRewardedVideoAdOpenedEvent, onRewardedVideoAdClosedEvent, onRewardedVideoAdStartedEvent,
        onRewardedVideoAdEndedEvent;
    public static event Action<bool> onRewardedVideoAvailabilityChangedEvent;
    public static event Action<PlacementInfo> onRewardedVideoAdRewardedEvent;
    public static event Action<IronSourceError> onRewardedVideoAdShowFailedEvent;

    static IronSourceEvents()
    {
        UnityEngine.Host.ResetHooks += () =>
        {
            foreach (var f in typeof(IronSourceEvents).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic))
                if (typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
        };
    }

    /// <summary>Stand-in only: the host raises an SDK event by its name (e.g. "onInterstitialAdReadyEvent").</summary>
    public static void Raise(string eventName, object arg = null)
    {
        var field = typeof(IronSourceEvents).GetField(eventName, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
        var handler = (Delegate)field.GetValue(null);
        UnityEngine.Debug.Log("[ironSource] " + eventName + (arg == null ? "" : " " + arg));
        handler?.DynamicInvoke(arg == null ? new object[0] : new[] { arg });
    }
}

public class IronSourceError
{
    readonly int code; readonly string description;
    public IronSourceError(int errorCode, string errorDescription) { code = errorCode; description = errorDescription; }
    public int getCode() { return code; }
    public string getDescription() { return description; }
    public override string ToString() { return code + " : " + description; }
}

public class PlacementInfo
{
    /// <summary>
    /// All three arguments are dropped, so the object carries no placement or reward, unlike
    /// ironSource's class, which returns them through its getters.
    /// </summary>
    public PlacementInfo(string placementName, string rewardName, int rewardAmount) { }
}

public class BannerSize
{
    public string Description { get; private set; }
    public int Width { get; private set; }
    public int Height { get; private set; }
    BannerSize(string description) { Description = description; }
    public static readonly BannerSize SMART = new BannerSize("SMART");
}

public enum BannerPosition { TOP = 1, BOTTOM = 2 }

public class AdSegment
{
    public Dictionary<string, string> GetSegmentDictionary() { return new Dictionary<string, string>(); }
}

/// <summary>The plugin's JSON helper: objects become Dictionary&lt;string, object&gt;, arrays List&lt;object&gt;.</summary>
public static class JsonUtil
{
    public static object Deserialize(string json)
    {
        using (JsonDocument doc = JsonDocument.Parse(json)) return Convert(doc.RootElement);
    }

    static object Convert(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
            case JsonValueKind.Array: return e.EnumerateArray().Select(Convert).ToList();
            case JsonValueKind.String: return e.GetString();
            case JsonValueKind.Number: return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
            case JsonValueKind.True: return true;
            case JsonValueKind.False: return false;
            default: return null;
        }
    }

    public static string Serialize(object obj) { return JsonSerializer.Serialize(obj); }
}
