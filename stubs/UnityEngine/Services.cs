// Stand-in for Unity's static services (no Unity here): Time, Random, PlayerPrefs, Input (set by
// the host through stand-in-only setters), Application, Screen, Debug, Handheld, Resources,
// SystemInfo, the yield instructions and the attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public partial class Behaviour
    {
        internal virtual void OnEnableInternal() { }
        internal virtual void OnDisableInternal() { }
    }

    public static partial class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get { return inFixed ? fixedDeltaTime : frameDelta; } }
        static float frameDelta;
        public static float unscaledDeltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        /// <summary>
        /// Only the sum of the frame times the host passed to Advance, so it stands still between
        /// frames; Unity reads the real clock.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        internal static float levelLoadTime;
        internal static bool inFixed;

        internal static void Advance(float unscaled)
        {
            frameCount++;
            unscaledDeltaTime = unscaled;
            unscaledTime += unscaled;
            frameDelta = unscaled * timeScale;
            time += frameDelta;
            // Set to the frame's time each frame here, whereas Unity's fixedTime steps in
            // fixedDeltaTime units with the physics updates.
            fixedTime = time;
        }
        internal static void Reset()
        {
            time = 0f; frameDelta = 0f; unscaledDeltaTime = 0f; unscaledTime = 0f; fixedTime = 0f;
            fixedDeltaTime = 0.02f; timeScale = 1f; frameCount = 0; levelLoadTime = 0f;
        }
    }

    public static partial class Random
    {
        static System.Random rng = new System.Random(12345);
        /// <summary>Reseeds the generator (Host.Reset does, so every start is the same).</summary>
        public static void InitState(int seed) { rng = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        /// <summary>
        /// The maximum is never returned because NextDouble stays below 1, unlike Unity's float
        /// Range, which includes max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
    }

    /// <summary>Kept in memory for the process; Reset clears it.</summary>
    public static partial class PlayerPrefs
    {
        static readonly Dictionary<string, object> store = new Dictionary<string, object>();
        public static void SetInt(string key, int value) { store[key] = value; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return store.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetString(string key, string value) { store[key] = value; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return store.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return store.ContainsKey(key); }
        public static void DeleteKey(string key) { store.Remove(key); }
        public static void DeleteAll() { store.Clear(); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum TouchType { Direct, Indirect, Stylus }

    public partial struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
        public float pressure { get; set; }
        public float maximumPossiblePressure { get; set; }
        public TouchType type { get; set; }
        public float radius { get; set; }
        public float radiusVariance { get; set; }
        public float azimuthAngle { get; set; }
        public float altitudeAngle { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
        Mouse0 = 323, Mouse1, Mouse2
    }

    /// <summary>Input as the host sets it for the current frame. Touches: BeginTouch/MoveTouch/EndTouch give
    /// each finger Began, Moved or Stationary, and Ended for one frame. The first touch also drives the mouse.</summary>
    public static partial class Input
    {
        class Finger { public int id; public Vector2 pos, last; public TouchPhase phase; public bool ending, began; public float downTime; public int taps; }
        static readonly List<Finger> fingers = new List<Finger>();
        static Touch[] current = new Touch[0];
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), prevHeld = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly bool[] mouse = new bool[3], mousePrev = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static Vector3 mousePos;
        static float lastTapTime = -1f; static Vector2 lastTapPos;

        public static bool simulateMouseWithTouches { get; set; } = true;
        public static int touchCount { get { return current.Length; } }
        public static Touch[] touches { get { return (Touch[])current.Clone(); } }
        public static Touch GetTouch(int index) { return current[index]; }
        public static Vector3 mousePosition { get { return mousePos; } set { mousePos = value; } }
        public static bool GetMouseButton(int b) { return mouse[b]; }
        public static bool GetMouseButtonDown(int b) { return mouseDown[b]; }
        public static bool GetMouseButtonUp(int b) { return mouseUp[b]; }
        public static bool GetKey(KeyCode k) { return held.Contains(k); }
        public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
        public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }

        // ---- stand-in-only setters (the host's input) ----
        public static void BeginTouch(int id, Vector2 pos) { fingers.RemoveAll(f => f.id == id); fingers.Add(new Finger { id = id, pos = pos, last = pos, began = true }); }
        public static void MoveTouch(int id, Vector2 pos) { Finger f = fingers.Find(x => x.id == id); if (f != null) { f.pos = pos; } }
        public static void EndTouch(int id) { Finger f = fingers.Find(x => x.id == id); if (f != null) f.ending = true; }
        /// <summary>Holds a key down until ReleaseKey; PressKey holds it for one frame.</summary>
        public static void HoldKey(KeyCode k) { held.Add(k); }
        public static void PressKey(KeyCode k) { held.Add(k); pressed.Add(k); }
        public static void SetMouse(Vector2 pos, bool button0) { mousePos = pos; mouse[0] = button0; }

        internal static void NewFrame()
        {
            // keys
            down.Clear(); up.Clear();
            foreach (KeyCode k in held) if (!prevHeld.Contains(k)) down.Add(k);
            foreach (KeyCode k in prevHeld) if (!held.Contains(k)) up.Add(k);
            prevHeld.Clear(); prevHeld.UnionWith(held);
            foreach (KeyCode k in pressed) held.Remove(k);
            pressed.Clear();
            // touches
            fingers.RemoveAll(f => f.phase == TouchPhase.Ended);
            var list = new List<Touch>();
            foreach (Finger f in fingers)
            {
                Vector2 delta = f.began ? Vector2.zero : f.pos - f.last;
                if (f.began)
                {
                    f.phase = TouchPhase.Began; f.downTime = Time.time;
                    // Capped at 2 in this stub: a tap 0.3 s and 10 px after the last finger lifted
                    // gives 2, and a third quick tap gives 2 again, whereas Unity keeps counting
                    // consecutive taps.
                    f.taps = (Time.time - lastTapTime < 0.5f && (f.pos - lastTapPos).magnitude < 30f) ? 2 : 1;
                }
                else if (f.ending)
                {
                    f.phase = TouchPhase.Ended;
                    lastTapTime = Time.time; lastTapPos = f.pos;
                }
                else f.phase = delta.sqrMagnitude > 0f ? TouchPhase.Moved : TouchPhase.Stationary;
                f.began = false;
                list.Add(new Touch { fingerId = f.id, position = f.pos, rawPosition = f.pos, deltaPosition = delta, deltaTime = Time.deltaTime, phase = f.phase, tapCount = f.taps, pressure = 1f, maximumPossiblePressure = 1f });
                f.last = f.pos;
            }
            current = list.ToArray();
            // the first touch drives the mouse
            if (simulateMouseWithTouches && current.Length > 0)
            {
                mousePos = current[0].position;
                mouse[0] = current[0].phase != TouchPhase.Ended;
            }
            else if (simulateMouseWithTouches && fingersWereDown) mouse[0] = false;
            fingersWereDown = current.Length > 0;
            for (int i = 0; i < 3; i++) { mouseDown[i] = mouse[i] && !mousePrev[i]; mouseUp[i] = !mouse[i] && mousePrev[i]; mousePrev[i] = mouse[i]; }
        }
        static bool fingersWereDown;

        internal static void Reset()
        {
            fingers.Clear(); current = new Touch[0]; held.Clear(); prevHeld.Clear(); pressed.Clear(); down.Clear(); up.Clear(); axes.Clear();
            for (int i = 0; i < 3; i++) mouse[i] = mousePrev[i] = mouseDown[i] = mouseUp[i] = false;
            mousePos = Vector3.zero; lastTapTime = -1f; fingersWereDown = false;
        }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static partial class Application
    {
        /// <summary>The player is an Android device unless the host says otherwise.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static bool isEditor { get; set; }
        public static bool isPlaying { get { return true; } }
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.NotReachable;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static string identifier { get; set; } = "com.example.arena";
        public static string unityVersion { get { return "stand-in"; } }
        static string dataDir;
        public static string persistentDataPath
        {
            get
            {
                if (dataDir == null)
                {
                    // A new temporary folder named after the process id, so nothing written there
                    // carries over to the next run, unlike Unity's path, which persists between
                    // runs.
                    dataDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "arena-data-" + Environment.ProcessId);
                    System.IO.Directory.CreateDirectory(dataDir);
                }
                return dataDir;
            }
        }
        /// <summary>Whether the player quit, for the host to show.</summary>
        public static bool quitRequested { get; private set; }
        /// <summary>
        /// Only logs in this stub; Unity opens the URL in the system's handler.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("[Application] OpenURL " + url); }
        /// <summary>
        /// Only sets quitRequested and logs here; the process keeps running, whereas Unity ends the
        /// player.
        /// </summary>
        public static void Quit() { quitRequested = true; Debug.Log("[Application] Quit"); }
        internal static void Reset() { quitRequested = false; internetReachability = NetworkReachability.NotReachable; platform = RuntimePlatform.Android; isEditor = false; }
    }

    public static partial class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    /// <summary>Every message goes to Debug.Lines.</summary>
    public static partial class Debug
    {
        public static readonly List<string> Lines = new List<string>();
        static void Write(string kind, object message)
        {
            string line = kind + (message == null ? "Null" : message.ToString());
            lock (Lines) Lines.Add(line);
        }
        public static void Log(object message) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogException(Exception exception) { Write("Exception: ", exception.GetType().Name + ": " + exception.Message + "\n" + exception.StackTrace); }
    }

    public static partial class Handheld
    {
        public static void Vibrate() { Debug.Log("[Handheld] Vibrate"); }
    }

    /// <summary>Assets the host registered by path.</summary>
    public static partial class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public static void Register(string path, Object asset) { assets[path] = asset; }
        public static Object Load(string path) { return assets.TryGetValue(path, out Object o) ? o : null; }
        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
        /// <summary>
        /// Matches by plain string prefix, so a path "ui" also picks up "uiold/x"; Unity loads the
        /// assets inside the folder or file at that path.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object { return assets.Where(kv => kv.Key.StartsWith(path)).Select(kv => kv.Value).OfType<T>().ToArray(); }
        /// <summary>
        /// Returns an operation that is already done and frees nothing, whereas Unity unloads
        /// unreferenced assets over later frames.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(true); }
    }

    public partial class YieldInstruction { }
    public sealed partial class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds; internal float until;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed partial class WaitForEndOfFrame : YieldInstruction { }
    public sealed partial class WaitForFixedUpdate : YieldInstruction { }
    public abstract partial class CustomYieldInstruction : System.Collections.IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }
    public partial class AsyncOperation : YieldInstruction
    {
        public AsyncOperation() { }
        internal AsyncOperation(bool done) { isDone = done; progress = done ? 1f : 0f; }
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public event Action<AsyncOperation> completed;
        /// <summary>
        /// A handler added after Complete never runs here; Unity calls a handler registered on an
        /// operation that has already completed right away.
        /// </summary>
        internal void Complete() { isDone = true; progress = 1f; completed?.Invoke(this); }
    }

    // ---- attributes the scripts carry ----
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)] public sealed class HideInInspector : Attribute { }
    public class PropertyAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : PropertyAttribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
