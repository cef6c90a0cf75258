// Stand-in for Firebase Remote Config (Firebase.RemoteConfig), no vendor library here. The values
// are what the host sets (FirebaseRemoteConfig.SetServerValue, stand-in only); FetchAsync fails
// when Application.internetReachability is NotReachable. As the SDK does, a continuation added
// with ContinueWith runs off the main thread (ContinueWithOnMainThread, stubs/Firebase/App.cs,
// brings it back).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.RemoteConfig
{
    public class ConfigSettings { public bool IsDeveloperMode { get; set; } }

    public enum LastFetchStatus { Success, Failure, Pending }
    public enum FetchFailureReason { Invalid, Throttled, Error }

    public class ConfigInfo
    {
        public LastFetchStatus LastFetchStatus { get; internal set; } = LastFetchStatus.Pending;
        public FetchFailureReason LastFetchFailureReason { get; internal set; } = FetchFailureReason.Invalid;
        public DateTime FetchTime { get; internal set; }
        public DateTime ThrottledEndTime { get; internal set; }
    }

    public struct ConfigValue
    {
        internal string value;
        public string StringValue { get { return value ?? ""; } }
    }

    public static class FirebaseRemoteConfig
    {
        static readonly Dictionary<string, string> server = new Dictionary<string, string>();
        static Dictionary<string, string> fetched = new Dictionary<string, string>(), active = new Dictionary<string, string>();
        static readonly object gate = new object();
        static FirebaseRemoteConfig()
        {
            Host.ResetHooks += () => { lock (gate) { server.Clear(); fetched.Clear(); active.Clear(); Info = new ConfigInfo(); } };
        }

        public static ConfigInfo Info { get; private set; } = new ConfigInfo();

        /// <summary>Stand-in only: the value the server holds for a key.</summary>
        public static void SetServerValue(string key, string value) { lock (gate) server[key] = value; }

        /// <summary>
        /// cacheExpiration is ignored in this stub, so every reachable fetch copies the server
        /// values, whereas the SDK may serve cached values still within that age.
        /// </summary>
        public static Task FetchAsync(TimeSpan cacheExpiration)
        {
            lock (gate)
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    Info = new ConfigInfo { LastFetchStatus = LastFetchStatus.Failure, LastFetchFailureReason = FetchFailureReason.Error, FetchTime = Info.FetchTime };
                    Debug.Log("[RemoteConfig] fetch failed: no connection");
                    return Task.FromException(new Exception("Remote config fetch failed: no connection"));
                }
                fetched = new Dictionary<string, string>(server);
                Info = new ConfigInfo { LastFetchStatus = LastFetchStatus.Success, FetchTime = DateTime.UtcNow };
                Debug.Log("[RemoteConfig] fetched " + fetched.Count + " value(s)");
                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Always true here, while the SDK returns false when no fetched values await activation.
        /// </summary>
        public static bool ActivateFetched() { lock (gate) { active = new Dictionary<string, string>(fetched); return true; } }

        public static ConfigValue GetValue(string key) { return GetValue(key, null); }
        public static ConfigValue GetValue(string key, string configNamespace)
        {
            lock (gate) return new ConfigValue { value = active.TryGetValue(key, out string v) ? v : null };
        }
    }
}
