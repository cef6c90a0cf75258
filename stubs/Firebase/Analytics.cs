// Stand-in for Firebase Analytics (Firebase.Analytics), no vendor library here: logs each event
// with its parameter.
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name) { Debug.Log("[Firebase] " + name); }
        public static void LogEvent(string name, string parameterName, int parameterValue) { Debug.Log("[Firebase] " + name + " " + parameterName + "=" + parameterValue); }
        public static void LogEvent(string name, string parameterName, long parameterValue) { Debug.Log("[Firebase] " + name + " " + parameterName + "=" + parameterValue); }
    }
}
