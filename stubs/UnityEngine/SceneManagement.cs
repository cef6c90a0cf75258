// Stand-in for UnityEngine.SceneManagement (no Unity here): a scene index or name runs the
// builder that the host registered for it (SceneManager.Register, stand-in only).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public partial class GameObject
    {
        internal int sceneIndex = SceneManager.CurrentSceneForNewObjects;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public partial struct Scene
    {
        readonly int index;
        internal Scene(int index) { this.index = index; }
    }

    public static partial class SceneManager
    {
        static readonly Dictionary<int, (string name, Action build)> builders = new Dictionary<int, (string, Action)>();
        internal static readonly List<int> loaded = new List<int>();
        static int building = -1;
        internal static int CurrentSceneForNewObjects { get { return building >= 0 ? building : (loaded.Count > 0 ? loaded[0] : 0); } }

        /// <summary>Stand-in only: the host's builder for a scene of the build list.</summary>
        public static void Register(int index, string name, Action build) { builders[index] = (name, build); }
        static int IndexOf(string name) { foreach (var kv in builders) if (kv.Value.name == name) return kv.Key; return -1; }

        public static int sceneCount { get { return loaded.Count; } }

        public static void LoadScene(string name) { LoadScene(IndexOf(name), LoadSceneMode.Single); }
        public static void LoadScene(int index) { LoadScene(index, LoadSceneMode.Single); }
        public static void LoadScene(int index, LoadSceneMode mode)
        {
            if (!builders.ContainsKey(index)) { Debug.LogError("Scene with build index " + index + " couldn't be loaded."); return; }
            Debug.Log("[SceneManager] LoadScene " + index + " " + mode);
            if (mode == LoadSceneMode.Single)
            {
                Host.UnloadScene();
                loaded.Clear();
                Time.levelLoadTime = Time.time;
            }
            loaded.Add(index);
            int prev = building;
            building = index;
            Host.BeginLoad();
            // The builder runs at once, so the scene's objects exist when LoadScene returns;
            // Unity's LoadScene finishes the load on the next frame.
            try { builders[index].build(); }
            finally { building = prev; Host.EndLoad(); }
        }
        public static AsyncOperation LoadSceneAsync(int index, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            Host.Later(0f, () => { LoadScene(index, mode); op.Complete(); });
            return op;
        }
        public static AsyncOperation UnloadSceneAsync(int index)
        {
            var op = new AsyncOperation();
            if (!loaded.Contains(index)) return null;
            Debug.Log("[SceneManager] UnloadScene " + index);
            // Gone before a scene loaded after this call builds, as Unity runs scene operations in order.
            foreach (GameObject g in Host.Roots().Where(g => g.sceneIndex == index)) Host.DestroyNow(g);
            loaded.Remove(index);
            // Unloading is finished before the call returns here, while Unity's UnloadSceneAsync
            // works over later frames.
            op.Complete();
            return op;
        }
        internal static void Reset() { loaded.Clear(); building = -1; }
    }
}
