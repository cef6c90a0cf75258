// Stand-in for Unity's animation (no Unity here): Animator (the triggers set, logged as
// "[Animator] ..."), the legacy Animation with its AnimationStates, AnimationClip, WrapMode.
// Nothing moves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public partial class AnimationClip : Object
    {
        public AnimationClip() { name = ""; }
        public float length { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
    }

    public partial class Animator : Behaviour
    {
        /// <summary>Stand-in only: every trigger set, in order.</summary>
        public readonly List<string> triggerHistory = new List<string>();

        public void SetTrigger(string name)
        {
            triggerHistory.Add(name);
            Debug.Log("[Animator] " + this.name + " trigger " + name);
        }
    }

    public partial class AnimationState
    {
        internal float startedAt;
        internal bool playing;
        public AnimationState() { }
        internal AnimationState(string name, AnimationClip clip) { this.name = name; this.clip = clip; length = clip != null ? clip.length : 1f; }
        public string name { get; set; }
        public AnimationClip clip { get; private set; }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public float length { get; private set; }
        public WrapMode wrapMode { get; set; }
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
            // Any non-empty name plays, because Find makes the missing state, while Unity's Play
            // returns false when no state has that name.
            if (string.IsNullOrEmpty(name)) return false;
            foreach (AnimationState other in states) other.playing = false;
            AnimationState s = Find(name, true);
            // time is set to 0 here and never advanced, unlike Unity, where it follows playback;
            // Running measures from startedAt instead.
            s.playing = true; s.time = 0f; s.startedAt = Time.time;
            lastState = name;
            Debug.Log("[Animation] " + this.name + " " + how + " " + name);
            return true;
        }
        public bool Play() { return Start(clip != null ? clip.name : states.FirstOrDefault()?.name, "play"); }
        public bool Play(string animation) { return Start(animation, "play"); }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation, PlayMode mode) { return Start(animation, "play"); }
        /// <summary>
        /// Switches at once with no blending, while Unity fades the weights over 0.3 seconds by
        /// default.
        /// </summary>
        public void CrossFade(string animation) { if (lastState != animation || !IsPlaying(animation)) Start(animation, "crossfade"); }
        public bool IsPlaying(string name) { AnimationState s = Find(name, false); return s != null && Running(s); }
        public bool isPlaying { get { return states.Any(Running); } }
        public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }

        internal override void OnEnableInternal()
        {
            if (playAutomatically && clip != null && !isPlaying) Play();
        }
    }
}
