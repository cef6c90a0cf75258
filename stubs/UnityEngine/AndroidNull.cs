// Stand-in for Unity's Java bridge, continued (see Android.cs): the host can say which Java
// methods answer null (e.g. getLaunchIntentForPackage for an app that is not installed).
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class AndroidJavaObject
    {
        /// <summary>Stand-in only: Java method names whose object result is null, as set by the host.</summary>
        public static readonly HashSet<string> nullResults = new HashSet<string>();
        static readonly bool nullResultsReset = ResetNullResults();
        static bool ResetNullResults() { Host.ResetHooks += () => nullResults.Clear(); return true; }
        static bool JavaNull(string methodName) { return nullResults.Contains(methodName); }
    }
}
