// Stand-in for the Unity player loop (no Unity here). `Host` is the stand-in-only entry that the
// example and the tests drive: Run(seconds) runs frames with Unity's callback order
// (FixedUpdate, Start, Update, work posted to the main thread, coroutines and Invoke, LateUpdate,
// OnGUI, end of frame, Destroy).
// An exception thrown in a callback is logged and the loop goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed partial class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingOn;
        internal bool done;
    }

    public static partial class Host
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly HashSet<Component> awoken = new HashSet<Component>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly System.Collections.Concurrent.ConcurrentQueue<Action> mainThread = new System.Collections.Concurrent.ConcurrentQueue<Action>();
        static float fixedAccumulator;
        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Length of one frame in unscaled seconds (60 fps by default).</summary>
        public static float FrameTime = 1f / 60f;
        /// <summary>Called at the start of each frame, before input is read (hosts feed touches here).</summary>
        public static event Action BeforeFrame;

        class Timer { public MonoBehaviour owner; public string name; public Action action; public float due; public float repeat; }

        internal static void Register(GameObject go) { objects.Add(go); }
        internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.destroyed && !g.isAsset).ToArray(); }
        internal static int RootIndex(Transform t) { return objects.Where(g => g.transform.parentT == null).ToList().IndexOf(t.go); }
        /// <summary>Every live root object of the scene, in creation order.</summary>
        public static GameObject[] Roots() { return SceneObjects().Where(g => g.transform.parent == null).ToArray(); }

        /// <summary>Makes a prefab: an asset object that is not in the scene and runs no callbacks until instantiated.</summary>
        public static GameObject Prefab(string name, params Type[] types)
        {
            var go = new GameObject(name);
            go.isAsset = true;
            foreach (Type t in types) go.AddComponent(t);
            return go;
        }
        /// <summary>Marks an existing object (and its children) as a prefab asset.</summary>
        public static T AsPrefab<T>(T obj) where T : Object
        {
            GameObject go = obj as GameObject ?? (obj as Component).gameObject;
            foreach (Transform t in go.transform.SelfAndDescendants()) t.go.isAsset = true;
            go.transform.SetParent(null, false);
            return obj;
        }

        // ---------- callbacks ----------
        internal static MethodInfo FindMethod(Type type, string name, int argCount = 0)
        {
            var key = (type, name + "/" + argCount);
            if (methodCache.TryGetValue(key, out MethodInfo m)) return m;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount);
                if (m != null) break;
            }
            if (m == null && argCount == 1) m = FindMethod(type, name, 0);
            methodCache[key] = m;
            return m;
        }

        static object Call(Component c, string name, params object[] args)
        {
            MethodInfo m = FindMethod(c.GetType(), name, args.Length);
            if (m == null) return null;
            try { return m.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }

        internal static bool CallMessage(MonoBehaviour mb, string name, object value)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 1) ?? FindMethod(mb.GetType(), name, 0);
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
            try
            {
                object r = m.Invoke(mb, args);
                if (r is IEnumerator e && m.ReturnType == typeof(IEnumerator)) StartCoroutine(mb, e, name);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            return true;
        }

        /// <summary>Calls a method by name on the components of an object, as Unity calls OnCollisionEnter or a Button's OnClick.</summary>
        public static bool Send(GameObject go, string method, object arg = null)
        {
            bool any = false;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !c.destroyed && mb.enabled) any |= CallMessage(mb, method, arg);
            return any;
        }

        static void RunStart(MonoBehaviour mb)
        {
            if (started.Contains(mb)) return;
            started.Add(mb);
            MethodInfo m = FindMethod(mb.GetType(), "Start");
            if (m == null) return;
            try
            {
                object r = m.Invoke(mb, null);
                if (r is IEnumerator e) StartCoroutine(mb, e, "Start");
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
        }

        static void Awaken(Component c)
        {
            if (awoken.Contains(c)) return;
            awoken.Add(c);
            if (!(c is MonoBehaviour mb)) return;
            Call(mb, "Awake");
            if (c.destroyed) return;
            pendingStart.Add(mb);
            // As the player does: a script starts in the resumed state, told so after its Awake.
            Call(mb, "OnApplicationPause", false);
        }

        static int loading, loadStartId;
        /// <summary>Scene loading: objects made between BeginLoad and EndLoad get Awake and OnEnable at
        /// EndLoad, after the builder has set their fields, as Unity deserializes a scene before Awake.</summary>
        public static void BeginLoad() { if (loading++ == 0) loadStartId = Object.nextId - 1; }
        public static void EndLoad()
        {
            if (--loading > 0) return;
            GameObject[] loaded = SceneObjects().Where(g => g.id > loadStartId && g.transform.parentT == null).ToArray();
            // Cameras are live before any script's Awake, so Camera.main works in Awake as in Unity.
            foreach (Camera cam in loaded.SelectMany(g => g.GetComponentsInChildren<Camera>())) cam.OnEnableInternal();
            foreach (GameObject g in loaded)
                if (g.activeInHierarchy) ActiveChanged(g, true);
        }

        internal static void ComponentAdded(Component c)
        {
            if (!c.go.activeInHierarchy || (loading > 0 && c.go.id > loadStartId)) return;
            Awaken(c);
            if (c is Behaviour b && b.enabledFlag && !c.destroyed) Enable(b);
        }

        static void Enable(Behaviour b)
        {
            if (b is MonoBehaviour) Call(b, "OnEnable");
            b.OnEnableInternal();
        }
        static void Disable(Behaviour b)
        {
            if (b is MonoBehaviour) Call(b, "OnDisable");
            b.OnDisableInternal();
        }

        internal static void EnabledChanged(Behaviour b, bool value)
        {
            if (value) { Awaken(b); Enable(b); } else Disable(b);
        }

        internal static void ActiveChanged(GameObject root, bool nowActive)
        {
            if (loading > 0 && root.id > loadStartId) return;
            var all = root.transform.SelfAndDescendants().Where(t => t.go.activeSelfFlag || t.go == root).Select(t => t.go).ToList();
            if (nowActive)
            {
                foreach (GameObject g in all)
                {
                    if (!g.activeInHierarchy) continue;
                    foreach (Component c in g.components.ToArray())
                    {
                        if (c.destroyed) continue;
                        Awaken(c);
                        if (c is Behaviour b && b.enabledFlag) Enable(b);
                    }
                }
            }
            else
            {
                foreach (GameObject g in all)
                    foreach (Component c in g.components.ToArray())
                    {
                        if (c is Behaviour b && b.enabledFlag && awoken.Contains(c)) Disable(b);
                        if (c is MonoBehaviour mb) StopCoroutines(mb, x => true);
                    }
            }
        }

        // ---------- destroy ----------
        internal static void QueueDestroy(Object o) { if (!destroyQueue.Contains(o)) destroyQueue.Add(o); }
        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                if (go.activeInHierarchy) ActiveChanged(go, false);
                foreach (Transform t in go.transform.SelfAndDescendants().Reverse().ToArray())
                {
                    foreach (Component c in t.go.components.ToArray()) DestroyComponent(c, false);
                    t.go.destroyed = true;
                }
                if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
                objects.RemoveAll(g => g.destroyed);
            }
            else if (o is Transform tr) DestroyNow(tr.gameObject);
            else if (o is Component c)
            {
                if (c is Behaviour b && b.enabledFlag && c.go.activeInHierarchy && awoken.Contains(c)) Disable(b);
                DestroyComponent(c, true);
            }
            else o.destroyed = true;
        }
        static void DestroyComponent(Component c, bool remove)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb, x => true);
                CancelInvoke(mb, null);
                if (awoken.Contains(c)) Call(mb, "OnDestroy");
            }
            c.destroyed = true;
            awoken.Remove(c); started.Remove(c); pendingStart.Remove(c as MonoBehaviour);
            if (remove) c.go.components.Remove(c);
        }

        // ---------- instantiate ----------
        internal static Object Clone(Object original, Transform parent, Vector3? pos, Quaternion? rot, bool worldStays)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) return CloneAsset(original);
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var made = new List<(Component from, Component to)>();
            GameObject copy = CloneTree(src, map, made);
            foreach (var (from, to) in made) CopyFields(from, to, map);
            copy.name = src.name + "(Clone)";
            Transform ct = copy.transform;
            if (pos.HasValue) { ct.SetParent(parent, false); ct.position = pos.Value; ct.rotation = rot.Value; }
            else
            {
                ct.localPosition = src.transform.localPosition; ct.localRotation = src.transform.localRotation; ct.localScale = src.transform.localScale;
                if (parent != null)
                {
                    if (worldStays) { Vector3 p = src.transform.position; Quaternion r = src.transform.rotation; ct.SetParent(parent, false); ct.position = p; ct.rotation = r; }
                    else ct.SetParent(parent, false);
                }
            }
            // Activation: awaken everything that is now active in the scene.
            foreach (Transform t in ct.SelfAndDescendants().ToArray()) t.go.isAsset = false;
            if (copy.activeInHierarchy) ActiveChanged(copy, true);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<(Component, Component)> made)
        {
            Transform st = src.transform;
            var tr = (Transform)Activator.CreateInstance(st.GetType(), true);
            var copy = new GameObject(src.name, tr);
            copy.isAsset = true; // no callbacks until the whole tree is ready
            copy.sceneIndex = src.isAsset ? SceneManagement.SceneManager.CurrentSceneForNewObjects : src.sceneIndex;
            copy.tag = src.tag; copy.layer = src.layer; copy.activeSelfFlag = src.activeSelfFlag;
            map[src] = copy; map[st] = tr;
            made.Add((st, tr));
            foreach (Component c in src.components.Skip(1))
            {
                if (c.destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.go = copy; copy.components.Add(nc);
                map[c] = nc; made.Add((c, nc));
            }
            foreach (Transform child in st.children)
            {
                GameObject cc = CloneTree(child.go, map, made);
                cc.transform.parentT = tr; tr.children.Add(cc.transform);
            }
            return copy;
        }

        static readonly HashSet<string> internalFields = new HashSet<string> { "go", "id", "destroyed", "parentT", "children", "components" };

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != null && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }
        static bool Serialized(FieldInfo f)
        {
            if (f.IsNotSerialized || f.IsInitOnly) return false;
            if (f.DeclaringType.Assembly == typeof(Host).Assembly) return !internalFields.Contains(f.Name);
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in Fields(from.GetType()))
                if (Serialized(f)) f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
            Type t = v.GetType();
            // Delegates are copied into the clone as the same reference. Unity does not serialize
            // delegate fields, so a clone there keeps whatever its own field initializer sets.
            if (t.IsPrimitive || t.IsEnum || v is string || v is Delegate) return v;
            if (v is Array a)
            {
                Array na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
                return na;
            }
            if (v is IList list && t.IsGenericType)
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (object e in list) nl.Add(CopyValue(e, map));
                return nl;
            }
            if (t.IsValueType && t.Namespace == "UnityEngine") return v;
            if (t.IsDefined(typeof(SerializableAttribute), false) && !(v is IEnumerable))
            {
                // Shared references are kept here: two fields that hold the same [Serializable]
                // object get one shared copy in the clone. Unity serializes such objects inline,
                // so each field there gets its own separate copy.
                if (map.TryGetValue(v, out object done)) return done;
                object n = t.IsValueType ? v : Activator.CreateInstance(t, true);
                if (!t.IsValueType) map[v] = n;
                // Every instance field of the class is copied, private ones included. Unity copies
                // only the public fields and the fields marked SerializeField of such a class.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsNotSerialized && !f.IsInitOnly) f.SetValue(n, CopyValue(f.GetValue(v), map));
                return n;
            }
            // Any other value, such as a Dictionary or an object of a class without
            // [Serializable], is shared by reference between original and clone. Unity does not
            // serialize these, so its clone keeps what its own field initializers set.
            return v;
        }

        static Object CloneAsset(Object original)
        {
            var n = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, n, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
            n.name = original.name + "(Clone)";
            return n;
        }

        // ---------- coroutines and invoke ----------
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, root = routine, methodName = name, frame = Time.frameCount };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c, null);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(x => x.owner == owner && which(x)).ToArray()) { c.done = true; coroutines.Remove(c); }
        }

        /// <summary>Advances a coroutine if what it waits on is over. phase: null (update), "end" or "fixed".</summary>
        static void Step(Coroutine c, string phase)
        {
            while (!c.done)
            {
                object w = c.waitingOn;
                // A yielded Task is waited on until it completes. Unity's coroutine scheduler does
                // not treat Task specially and resumes a coroutine after one frame for a yielded
                // object it does not recognise.
                if (w != null)
                {
                    if (w is WaitForEndOfFrame) { if (phase != "end") return; }
                    else if (w is WaitForFixedUpdate) { if (phase != "fixed") return; }
                    else if (phase != null) return;
                    else if (w is WaitForSeconds ws) { if (Time.time < ws.until) return; }
                    else if (w is Coroutine inner) { if (!inner.done) return; }
                    else if (w is CustomYieldInstruction cy) { if (cy.keepWaiting) return; }
                    else if (w is AsyncOperation ao) { if (!ao.isDone) return; }
                    else if (w is System.Threading.Tasks.Task task) { if (!task.IsCompleted) return; }
                    c.waitingOn = null;
                }
                else if (phase != null && c.stack.Count > 0 && c.started) return;
                c.started = true;
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; c.stack.Clear(); }
                if (!more)
                {
                    if (c.stack.Count > 0) c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; coroutines.Remove(c); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (y is WaitForSeconds ws2) ws2.until = Time.time + ws2.seconds;
                c.waitingOn = y ?? (object)NextFrame.Instance;
                return;
            }
        }
        sealed class NextFrame { public static readonly NextFrame Instance = new NextFrame(); }

        static void RunCoroutines(string phase)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || c.owner.destroyed || !c.owner.go.activeInHierarchy) continue;
                if (phase == null && c.waitingOn is NextFrame) { if (c.frame == Time.frameCount) continue; c.waitingOn = null; }
                c.frame = Time.frameCount;
                Step(c, phase);
            }
        }

        internal static void Invoke(MonoBehaviour owner, string name, float time, float repeat)
        {
            timers.Add(new Timer { owner = owner, name = name, due = Time.time + Math.Max(0f, time), repeat = repeat });
        }
        /// <summary>Runs an action after the given scaled time (used by the stand-ins).</summary>
        public static void Later(float time, Action action) { timers.Add(new Timer { action = action, due = Time.time + time, repeat = -1f }); }
        internal static void CancelInvoke(MonoBehaviour owner, string name) { timers.RemoveAll(t => t.owner == owner && (name == null || t.name == name)); }

        static void RunTimers()
        {
            foreach (Timer t in timers.Where(x => x.due <= Time.time).OrderBy(x => x.due).ToArray())
            {
                if (!timers.Contains(t)) continue;
                if (t.repeat > 0f) t.due += t.repeat; else timers.Remove(t);
                if (t.action != null) { try { t.action(); } catch (Exception e) { Debug.LogException(e); } continue; }
                if (t.owner.destroyed) { timers.Remove(t); continue; }
                MethodInfo m = FindMethod(t.owner.GetType(), t.name);
                if (m == null) { Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.name + " couldn't be called."); continue; }
                try { m.Invoke(t.owner, null); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            }
        }

        // ---------- frame loop ----------
        static IEnumerable<MonoBehaviour> Live()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject g in SceneObjects())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is MonoBehaviour mb && mb.enabledFlag && !mb.destroyed) list.Add(mb);
            return list;
        }

        static void CallAll(string name)
        {
            foreach (MonoBehaviour mb in Live())
                if (!mb.destroyed && mb.isActiveAndEnabled && started.Contains(mb)) Call(mb, name);
        }

        /// <summary>Runs one frame.</summary>
        public static void Frame()
        {
            BeforeFrame?.Invoke();
            Time.Advance(FrameTime);
            Input.NewFrame();
            // Fixed steps
            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixed = true;
                CallAll("FixedUpdate");
                FixedStep?.Invoke(Time.fixedDeltaTime);
                RunCoroutines("fixed");
                Time.inFixed = false;
            }
            // Start runs only after this frame's fixed steps, and CallAll skips scripts whose
            // Start has not run, so a new script misses FixedUpdate in its first frame. Unity
            // calls Start before a script's first FixedUpdate.
            foreach (MonoBehaviour mb in pendingStart.ToArray())
            {
                if (mb.destroyed) { pendingStart.Remove(mb); continue; }
                if (!mb.isActiveAndEnabled) continue;
                pendingStart.Remove(mb);
                RunStart(mb);
            }
            CallAll("Update");
            while (mainThread.TryDequeue(out Action posted)) posted();
            RunTimers();
            RunCoroutines(null);
            CallAll("LateUpdate");
            AfterUpdate?.Invoke();
            // OnGUI is called once per frame here. Unity calls it several times per frame, once
            // for each GUI event such as Layout and Repaint.
            CallAll("OnGUI");
            RunCoroutines("end");
            FlushDestroy();
        }
        /// <summary>Hooks the stand-ins use for physics and animation steps.</summary>
        public static event Action<float> FixedStep;
        public static event Action AfterUpdate;

        public static void FlushDestroy()
        {
            while (destroyQueue.Count > 0)
            {
                Object[] q = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object o in q) DestroyNow(o);
            }
        }

        /// <summary>Runs frames for the given scaled-independent (unscaled) time in seconds.</summary>
        public static void Run(float seconds)
        {
            int n = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < n; i++) Frame();
        }

        /// <summary>Runs an action on the main thread in the next frame, after Update; any thread may post.</summary>
        internal static void Post(Action action) { mainThread.Enqueue(action); }

        /// <summary>Sends a message to every live MonoBehaviour, as the player does for OnApplicationPause.</summary>
        public static void Broadcast(string method, object arg = null)
        {
            foreach (MonoBehaviour mb in Live()) if (!mb.destroyed) CallMessage(mb, method, arg);
        }

        /// <summary>Destroys the scene, all state of the stand-ins, and starts afresh (tests call this first).</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) { g.persistent = false; }
            foreach (GameObject g in objects.Where(g => g.transform.parentT == null).ToArray()) DestroyNow(g);
            objects.Clear(); pendingStart.Clear(); awoken.Clear(); started.Clear(); coroutines.Clear(); timers.Clear(); destroyQueue.Clear(); mainThread.Clear();
            fixedAccumulator = 0f; loading = 0;
            BeforeFrame = null; AfterUpdate = null; FixedStep = null;
            Time.Reset(); Input.Reset(); Random.InitState(12345); Application.Reset(); PlayerPrefs.DeleteAll();
            SceneManagement.SceneManager.Reset();
            lock (Debug.Lines) Debug.Lines.Clear();
            ResetHooks?.Invoke();
        }
        /// <summary>Stand-ins register here to clear their static state on Reset.</summary>
        public static event Action ResetHooks;

        /// <summary>Destroys every object not marked DontDestroyOnLoad (scene change).</summary>
        internal static void UnloadScene()
        {
            foreach (GameObject g in objects.Where(g => g.transform.parentT == null && !g.persistent && !g.isAsset).ToArray()) DestroyNow(g);
            foreach (GameObject g in objects.Where(g => g.isAsset && !g.persistent).ToArray()) g.destroyed = true;
            objects.RemoveAll(g => g.destroyed);
        }
    }

    public sealed partial class Coroutine
    {
        internal bool started;
        internal int frame;
    }
}
