// Stand-in for Unity's audio (no Unity here): AudioClip, AudioSource, AudioListener. Nothing is
// heard: each play, one-shot and stop is logged as "[Audio] ..." and the playing state is kept
// (a clip plays for its length in unscaled time unless it loops).
using System;

namespace UnityEngine
{
    public partial class AudioClip : Object
    {
        AudioClip() { }
        /// <summary>Stand-in only: a clip with a name and a length in seconds.</summary>
        public AudioClip(string name, float length = 1f) { this.name = name; this.length = length; frequency = 44100; channels = 2; }
        public float length { get; private set; }
        public int frequency { get; private set; }
        public int channels { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip(name, frequency > 0 ? (float)lengthSamples / frequency : 0f) { channels = channels, frequency = frequency };
        }
    }

    public partial class AudioSource : Behaviour
    {
        AudioClip clipValue;
        [NonSerialized] bool playing, paused;
        [NonSerialized] float startedAt, pausedAt, oneShotUntil = -1f;

        public AudioClip clip { get { return clipValue; } set { clipValue = value; } }
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool ignoreListenerPause { get; set; }

        static float Now { get { return Time.unscaledTime; } }
        float ClipSeconds { get { return clipValue == null ? 0f : clipValue.length / Math.Max(Math.Abs(pitch), 1e-3f); } }

        public bool isPlaying
        {
            get
            {
                if (paused || AudioListener.pause && !ignoreListenerPause) return false;
                if (oneShotUntil > Now) return true;
                if (!playing || clipValue == null) return false;
                if (loop) return true;
                return Now - startedAt < ClipSeconds;
            }
        }

        string Desc(AudioClip c) { return (c != null ? c.name : "<none>") + (mute ? " (muted)" : "") + " on " + name; }

        public void Play()
        {
            playing = true; paused = false; startedAt = Now;
            Debug.Log("[Audio] play " + Desc(clipValue) + (loop ? " (loop)" : ""));
        }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null) { Debug.LogWarning("PlayOneShot was called with a null AudioClip."); return; }
            // volumeScale only reaches the log below, while Unity scales the shot's loudness by
            // it.
            oneShotUntil = Math.Max(oneShotUntil, Now + clip.length / Math.Max(Math.Abs(pitch), 1e-3f));
            Debug.Log("[Audio] one-shot " + Desc(clip) + (volumeScale != 1f ? " volume " + volumeScale : ""));
        }
        public void Stop()
        {
            if (playing || oneShotUntil > Now) Debug.Log("[Audio] stop " + Desc(clipValue));
            playing = false; paused = false; oneShotUntil = -1f;
        }

        internal override void OnEnableInternal()
        {
            if (playOnAwake && clipValue != null && !playing) Play();
        }
        internal override void OnDisableInternal() { if (playing) { playing = false; paused = false; } }
    }

    public partial class AudioListener : Behaviour
    {
        static float vol = 1f;
        static bool paused;
        static AudioListener() { Host.ResetHooks += () => { vol = 1f; paused = false; }; }
        public static bool pause { get { return paused; } set { if (paused != value) Debug.Log("[Audio] listener " + (value ? "paused" : "resumed")); paused = value; } }
    }
}
