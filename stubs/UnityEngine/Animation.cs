// Stand-in for Unity's animation (no Unity here): Animator (parameters, the last trigger and the
// last state played, logged as "[Animator] ..."), the legacy Animation with its AnimationStates,
// AnimationClip, RuntimeAnimatorController, WrapMode. Nothing moves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }
    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

    public partial class AnimationClip : Object
    {
        public AnimationClip() { name = ""; }
        /// <summary>Stand-in only: a named clip with a length in seconds.</summary>
        public AnimationClip(string name, float length = 1f) { this.name = name; this.length = length; }
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; }
    }

    public partial class RuntimeAnimatorController : Object
    {
        public RuntimeAnimatorController() { }
        public RuntimeAnimatorController(string name) { this.name = name; }
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public partial class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        readonly HashSet<string> triggers = new HashSet<string>();

        /// <summary>Stand-in only: the last trigger set and the last state played (Play/CrossFade), for the host.</summary>
        [NonSerialized] public string lastTrigger;
        [NonSerialized] public string lastState;
        /// <summary>Stand-in only: every trigger set, in order.</summary>
        public readonly List<string> triggerHistory = new List<string>();

        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public bool applyRootMotion { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public Avatar avatar { get; set; }
        public bool isInitialized { get { return true; } }
        public bool hasBoundPlayables { get { return false; } }
        public int layerCount { get { return 1; } }

        public static int StringToHash(string name) { return Shader.PropertyToID("anim:" + name); }
        static string Name(int id) { string n = Shader.NameOf(id); return n.StartsWith("anim:") ? n.Substring(5) : n; }

        public void SetTrigger(string name)
        {
            triggers.Add(name); lastTrigger = name; triggerHistory.Add(name);
            Debug.Log("[Animator] " + this.name + " trigger " + name);
        }
        public void SetTrigger(int id) { SetTrigger(Name(id)); }
        public void ResetTrigger(string name) { triggers.Remove(name); }
        public void ResetTrigger(int id) { ResetTrigger(Name(id)); }
        /// <summary>Stand-in only: whether a trigger is set and not yet reset.</summary>
        public bool IsTriggerSet(string name) { return triggers.Contains(name); }

        T Get<T>(string name) { return parameters.TryGetValue(name, out object v) && v is T t ? t : default(T); }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetBool(int id, bool value) { SetBool(Name(id), value); }
        public bool GetBool(string name) { return Get<bool>(name); }
        public bool GetBool(int id) { return GetBool(Name(id)); }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetFloat(string name, float value, float dampTime, float deltaTime) { parameters[name] = value; }
        public void SetFloat(int id, float value) { SetFloat(Name(id), value); }
        public float GetFloat(string name) { return Get<float>(name); }
        public float GetFloat(int id) { return GetFloat(Name(id)); }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetInteger(int id, int value) { SetInteger(Name(id), value); }
        public int GetInteger(string name) { return Get<int>(name); }
        public int GetInteger(int id) { return GetInteger(Name(id)); }

        void State(string state, string how)
        {
            lastState = state;
            Debug.Log("[Animator] " + name + " " + how + " " + state);
        }
        public void Play(string stateName) { State(stateName, "play"); }
        public void Play(string stateName, int layer) { State(stateName, "play"); }
        public void Play(string stateName, int layer, float normalizedTime) { State(stateName, "play"); }
        public void Play(int stateNameHash) { State(Name(stateNameHash), "play"); }
        public void Play(int stateNameHash, int layer, float normalizedTime = float.NegativeInfinity) { State(Name(stateNameHash), "play"); }
        public void CrossFade(string stateName, float transitionDuration) { State(stateName, "crossfade"); }
        public void CrossFade(string stateName, float transitionDuration, int layer) { State(stateName, "crossfade"); }
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { State(stateName, "crossfade"); }
        public void CrossFade(int stateHashName, float transitionDuration) { State(Name(stateHashName), "crossfade"); }
        public void CrossFadeInFixedTime(string stateName, float transitionDuration) { State(stateName, "crossfade"); }
        public void CrossFadeInFixedTime(string stateName, float transitionDuration, int layer) { State(stateName, "crossfade"); }
        public void CrossFadeInFixedTime(int stateHashName, float transitionDuration) { State(Name(stateHashName), "crossfade"); }
        public void Rebind() { parameters.Clear(); triggers.Clear(); lastState = null; }
        public void Update(float deltaTime) { }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(lastState); }
        public bool IsInTransition(int layerIndex) { return false; }
    }

    public partial class Avatar : Object { }

    public partial struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) { return state == name; }
        public int shortNameHash { get { return state == null ? 0 : Animator.StringToHash(state); } }
        public int fullPathHash { get { return shortNameHash; } }
        public float normalizedTime { get { return 0f; } }
        public float length { get { return 1f; } }
        public float speed { get { return 1f; } }
        public bool loop { get { return false; } }
    }

    public partial class AnimationState
    {
        internal float startedAt;
        internal bool playing;
        public AnimationState() { }
        internal AnimationState(string name, AnimationClip clip) { this.name = name; this.clip = clip; length = clip != null ? clip.length : 1f; }
        public string name { get; set; }
        public AnimationClip clip { get; private set; }
        public bool enabled { get { return playing; } set { playing = value; } }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
        public float length { get; private set; }
        public float weight { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public int layer { get; set; }
        public void AddMixingTransform(Transform mix) { }
    }

    /// <summary>Legacy animation. States come from clips added with AddClip or the `clips` field (the
    /// host may also name states on the fly: playing an unknown name makes a 1-second state).</summary>
    public partial class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();
        public AnimationClip clip;
        public AnimationClip[] clips = new AnimationClip[0];
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool animatePhysics { get; set; }
        public AnimatorCullingMode cullingType { get; set; }
        /// <summary>Stand-in only: the last state played or faded to.</summary>
        [NonSerialized] public string lastState;

        AnimationState Find(string name, bool make)
        {
            AnimationState s = states.FirstOrDefault(x => x.name == name);
            if (s != null || !make) return s;
            AnimationClip c = clips.FirstOrDefault(x => x != null && x.name == name) ?? (clip != null && clip.name == name ? clip : null);
            s = new AnimationState(name, c) { wrapMode = c != null ? c.wrapMode : wrapMode };
            states.Add(s);
            return s;
        }
        public AnimationState this[string name] { get { return Find(name, true); } }
        public int GetClipCount() { return states.Count; }
        public AnimationClip GetClip(string name) { return Find(name, false)?.clip; }
        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState(newName, clip) { wrapMode = clip != null ? clip.wrapMode : wrapMode });
        }
        public void RemoveClip(string clipName) { states.RemoveAll(s => s.name == clipName); }

        bool Running(AnimationState s)
        {
            if (!s.playing) return false;
            WrapMode w = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
            if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever) return true;
            float elapsed = (Time.time - s.startedAt) * Math.Abs(s.speed);
            return elapsed < s.length;
        }

        bool Start(string name, string how)
        {
            if (string.IsNullOrEmpty(name)) return false;
            foreach (AnimationState other in states) other.playing = false;
            AnimationState s = Find(name, true);
            s.playing = true; s.time = 0f; s.startedAt = Time.time;
            lastState = name;
            Debug.Log("[Animation] " + this.name + " " + how + " " + name);
            return true;
        }
        public bool Play() { return Start(clip != null ? clip.name : states.FirstOrDefault()?.name, "play"); }
        public bool Play(string animation) { return Start(animation, "play"); }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation, PlayMode mode) { return Start(animation, "play"); }
        public void CrossFade(string animation) { if (lastState != animation || !IsPlaying(animation)) Start(animation, "crossfade"); }
        public void CrossFade(string animation, float fadeLength) { CrossFade(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { CrossFade(animation); }
        public void Blend(string animation) { Blend(animation, 1f, 0.3f); }
        public void Blend(string animation, float targetWeight, float fadeLength) { AnimationState s = Find(animation, true); s.weight = targetWeight; if (!s.playing) { s.playing = true; s.startedAt = Time.time; } }
        public AnimationState PlayQueued(string animation) { Start(animation, "queue"); return Find(animation, true); }
        public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation); }
        public void Stop() { foreach (AnimationState s in states) s.playing = false; }
        public void Stop(string name) { AnimationState s = Find(name, false); if (s != null) s.playing = false; }
        public void Rewind() { foreach (AnimationState s in states) { s.time = 0f; s.startedAt = Time.time; } }
        public void Rewind(string name) { AnimationState s = Find(name, false); if (s != null) { s.time = 0f; s.startedAt = Time.time; } }
        public void Sample() { }
        public bool IsPlaying(string name) { AnimationState s = Find(name, false); return s != null && Running(s); }
        public bool isPlaying { get { return states.Any(Running); } }
        public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }

        internal override void OnEnableInternal()
        {
            if (playAutomatically && clip != null && !isPlaying) Play();
        }
    }
}
