// Stand-in for the Facebook Unity SDK (Facebook.Unity), no vendor library here: Init succeeds on
// the next frame, app events are logged with their value and parameters.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);

    public static class FB
    {
        static FB() { Host.ResetHooks += () => IsInitialized = false; }

        public static bool IsInitialized { get; private set; }

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            Debug.Log("[Facebook] init");
            Host.Later(0f, () => { IsInitialized = true; onInitComplete?.Invoke(); });
        }

        public static void ActivateApp() { Debug.Log("[Facebook] app activated"); }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            string p = parameters == null ? "" : " {" + string.Join(", ", parameters.Select(kv => kv.Key + "=" + kv.Value)) + "}";
            Debug.Log("[Facebook] event " + logEvent + (valueToSum.HasValue ? " value=" + valueToSum.Value : "") + p);
        }
    }
}
