// Stand-in for Unity's video player (UnityEngine.Video), no decoder here. It keeps the player's
// state: Prepare succeeds on the next frame when the url names an existing file, Play/Pause/Stop
// set isPlaying, and each step is logged as what the player would show.
using System.IO;

namespace UnityEngine.Video
{
    public enum VideoSource { Url }
    public enum VideoAudioOutputMode { AudioSource }

    public partial class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public event EventHandler loopPointReached;

        public bool playOnAwake { get; set; } = true;
        public VideoSource source { get; set; }
        public string url { get; set; }
        public VideoAudioOutputMode audioOutputMode { get; set; }
        public bool isLooping { get; set; }
        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }
        public Texture texture { get; private set; }

        public void EnableAudioTrack(ushort trackIndex, bool enabled) { }

        public void Prepare()
        {
            isPrepared = false;
            string path = url;
            Host.Later(0f, () =>
            {
                if (path != url) return;
                if (File.Exists(path)) { isPrepared = true; texture = new Texture2D(1, 1) { name = Path.GetFileName(path) }; Debug.Log("[Video] prepared " + Path.GetFileName(path)); }
                else Debug.Log("[Video] cannot open " + path);
            });
        }

        public void Play()
        {
            if (!isPrepared) { Prepare(); return; }
            isPlaying = true;
            Debug.Log("[Video] playing " + Path.GetFileName(url));
        }

        public void Pause() { isPlaying = false; Debug.Log("[Video] paused"); }

        public void Stop()
        {
            bool was = isPlaying || isPrepared;
            isPlaying = false; isPrepared = false; texture = null;
            if (was) Debug.Log("[Video] stopped");
        }
    }
}
