/*
 * Runs a panel that promotes other apps with a video. On Start it fetches Firebase Remote Config
 * and parses the suggest_detail JSON into SuggestApp. Entries whose Android package has a launch
 * intent are marked installed and their cached video is deleted, while missing .mp4 files for the
 * other entries are downloaded into persistentDataPath/Video/. StopVideo moves the panel
 * off-screen and, when online, picks the next uninstalled entry, deletes older files for it and
 * prepares its local video. PlayVideoOnReady later shows and loops that video when a random
 * frequency check passes. isplay blocks a second preparation and is cleared by StopVideo,
 * DisActiveVideoChild and the end-of-video event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;
using Firebase.Extensions;
using Firebase.RemoteConfig;
using Firebase.Analytics;
using System.Threading.Tasks;
using System;
using System.IO;
using System.Runtime.InteropServices;

using System.Security.Cryptography;
using System.Security;
using LitJson;
using Obfuscator.Attribute;

[DoNotObfuscateClass]
[DoNotObfuscateMethodBody]
public class StreamVideo : MonoBehaviour
{
    public RawImage	image;

    private string app_title = string.Empty;
    private string app_des = string.Empty;
    private string url_video;

    private string app_id_android;
    private string app_id_ios;

    /// <summary>
    /// StartingPlayVideo compares this with the exact text "true", so any other value turns
    /// suggestions off.
    /// </summary>
    private string enable_suggest = "false";
    private string suggest_detail = string.Empty;
    private VideoPlayer videoPlayer;
    private VideoSource videoSource;
    private int frequency;
    private int max_frequency;
    /// <summary>
    /// A value of -1 means rotating through the entries. Any other value is used as the index every
    /// time.
    /// </summary>
    private int app_default = -1;

    private SuggestApp suggests;
    private bool isplay = false;
    /// <summary>
    /// Holds indices into suggests.app_detail for entries that DetectAppInstalled found installed.
    /// </summary>
    private List<int> app_installed;
    /// <summary>
    /// Starts at -1 so that the first increment in StartingPlayVideo yields 0.
    /// </summary>
    private int index_app = -1;
    private string appPath = string.Empty;
    /// <summary>
    /// Sets the shown x position: 960 - 260 = 700.
    /// </summary>
    private float screenRefResolution = 960f;

    /// <summary>
    /// Matches the shape of the suggest_detail JSON read by LitJson's JsonMapper. Property names
    /// must match the JSON keys.
    /// </summary>
    public class SuggestApp
    {

        public string enable_suggest { get; set; }

        public int app_default { get; set; }

        public List<AppDetail> app_detail { get; set; }

        public int max_frequency { get; set; }

        public int frequency { get; set; }

        public class AppDetail
        {
            public string app_title { get; set; }
            public string app_des { get; set; }
            public string url_video { get; set; }
            public string video_name { get; set; }
            public string app_id_android { get; set; }
            public string app_id_ios { get; set; }
        }
    }

    void Awake()
    {
        InitializeComponents();
    }

    void Start()
    {
        SubscribeEvents();
    }

    void Update()
    {
        OnUpdateTick();
    }

    public void InitializeComponents()
    {
        app_installed = new List<int>();
        suggests = new SuggestApp();
        videoPlayer = GetComponent<VideoPlayer>();

        // The trailing slash is required because file paths are built by plain concatenation with
        // a video name and ".mp4".
        appPath = Application.persistentDataPath + "/Video/";
        if (!Directory.Exists(appPath))
        {
            Directory.CreateDirectory(appPath);
        }
    }

    public void SubscribeEvents()
    {
        FetchData();

        videoPlayer.loopPointReached += EndReached;
    }

    public void OnUpdateTick()
    {
		
	}

    /// <summary>
    /// IsDeveloperMode is set to false just below, so the one-hour cache expiration branch is
    /// always taken. Results arrive in FetchComplete.
    /// </summary>
    public void FetchData()
    {
        ConfigSettings settings = new ConfigSettings();
        settings.IsDeveloperMode = false;

        UnityEngine.Debug.Log("Fetching Video...");
        System.Threading.Tasks.Task fetchTask = null;
        if (settings.IsDeveloperMode)
        {
            fetchTask = FirebaseRemoteConfig.FetchAsync(TimeSpan.Zero);
        }
        else
        {
            fetchTask = FirebaseRemoteConfig.FetchAsync(TimeSpan.FromHours(1));
        }
        // ContinueWithOnMainThread runs FetchComplete on Unity's main thread, which the later
        // GameObject, file and coroutine work relies on.
        fetchTask.ContinueWithOnMainThread(FetchComplete);
    }

    void FetchComplete(Task fetchTask)
    {
        if (fetchTask.IsCanceled)
        {
            UnityEngine.Debug.Log("Fetch video detail canceled.");
        }
        else if (fetchTask.IsFaulted)
        {
            UnityEngine.Debug.Log("Fetch video encountered an error.");
        }
        else if (fetchTask.IsCompleted)
        {
            UnityEngine.Debug.Log("Fetch Video completed successfully!");
        }

        // The status is read from FirebaseRemoteConfig.Info whatever the task's outcome, so the
        // log lines above do not change what happens next.
        var info = FirebaseRemoteConfig.Info;
        switch (info.LastFetchStatus)
        {
            case LastFetchStatus.Success:
                // Fetched values are activated first so that GetValue returns the newly fetched
                // suggest_detail.
                FirebaseRemoteConfig.ActivateFetched();
                UnityEngine.Debug.Log(String.Format("Remote data loaded and ready (last fetch time {0}).", info.FetchTime));

                suggest_detail = FirebaseRemoteConfig.GetValue("suggest_detail").StringValue;
                GetSuggestDetail(suggest_detail);

                break;
            case LastFetchStatus.Failure:
                switch (info.LastFetchFailureReason)
                {
                    case FetchFailureReason.Error:
                        UnityEngine.Debug.Log("Fetch video detail failed for unknown reason");
                        break;
                    case FetchFailureReason.Throttled:
                        UnityEngine.Debug.Log("Fetch video detail throttled until " + info.ThrottledEndTime);
                        break;
                }
                break;
            case LastFetchStatus.Pending:
                UnityEngine.Debug.Log("Latest video detail Fetch call still pending.");
                break;
        }
    }



    void GetSuggestDetail(string suggest_detail)
    {
        print("Stream Video");

        // Replaces the SuggestApp made in InitializeComponents. Malformed JSON makes JsonMapper
        // throw, and the fields below then keep their previous values.
        suggests = JsonMapper.ToObject<SuggestApp>(suggest_detail);
        enable_suggest = suggests.enable_suggest;

        app_default = suggests.app_default;
        frequency = suggests.frequency;
        max_frequency = suggests.max_frequency;

        // The order matters: installed indices must be known before StopVideo calls
        // StartingPlayVideo, which skips them.
        DetectAppInstalled(suggests);
        StopVideo();

        print("StreamVideo: Get Detail Complete " + enable_suggest);
    }

    void DownLoadVideoFromUrl(string ulr_link, string appPath)
    {
        StartCoroutine(SaveAndDownload(ulr_link, appPath));
    }

    /// <summary>
    /// Refuses paths outside the video folder, then waits for the WWW request. The bytes are
    /// written only when the error text is empty, after the whole body has arrived.
    /// </summary>
    IEnumerator SaveAndDownload(string url, string appPath)
    {
        if (!IsInsideVideoFolder(appPath))
        {
            print("Stream Video " + appPath + " is outside the video folder");
            yield break;
        }

        using var www = new WWW(url);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            print("Stream Video " + url + " failed: " + www.error);
            yield break;
        }
        byte[] bytes = www.bytes;
        File.WriteAllBytes(appPath, bytes);

        print("Stream Video " + appPath + " downloaded");
    }

    /// <summary>
    /// Both paths are normalized with GetFullPath, so segments such as ".." are resolved before the
    /// ordinal, case-sensitive comparison. The path must be strictly longer than the base, so the
    /// folder itself is rejected. With base "/data/Video/", "/data/Video/a.mp4" passes, but
    /// "/data/Video/../x.mp4" resolves to "/data/x.mp4" and fails.
    /// </summary>
    private bool IsInsideVideoFolder(string path)
    {
        string basePath = Path.GetFullPath(this.appPath);
        string fullPath = Path.GetFullPath(path);
        return fullPath.Length > basePath.Length && fullPath.StartsWith(basePath, StringComparison.Ordinal);
    }

    void DetectAppInstalled(SuggestApp suggests)
    {
        for (int i = 0; i < suggests.app_detail.Count; i++)
        {
            // An entry counts as installed only when a launch intent exists and its Android id is
            // non-empty.
            if (IsAppInstalled(suggests.app_detail[i].app_id_android) && !suggests.app_detail[i].app_id_android.Equals(string.Empty))
            {
                app_installed.Add(i);
                // The cached video of an installed app is removed because that entry is skipped
                // when choosing what to play.
                string deletePath = appPath + suggests.app_detail[i].video_name + ".mp4";

                if (IsInsideVideoFolder(deletePath) && File.Exists(deletePath))
                {
                    File.Delete(deletePath);
                }
            }
            else
            {
                string checkVideoExist = appPath + suggests.app_detail[i].video_name + ".mp4";

                // A download starts only when the file is missing and some network is reachable.
                // Each download runs as its own coroutine.
                if (!File.Exists(checkVideoExist) && Application.internetReachability != NetworkReachability.NotReachable)
                {
                    StartCoroutine(SaveAndDownload(suggests.app_detail[i].url_video, appPath + suggests.app_detail[i].video_name + ".mp4"));
                }
            }
        }
    }

    /// <summary>
    /// Chooses and prepares one video. It returns early when a video is already set up, when
    /// suggestions are off, when every entry is installed, when the path is outside the folder, or
    /// when the file is missing (queuing a download if online).
    /// </summary>
    void StartingPlayVideo()
    {
        if (isplay)
        {
            return;
        }

        if (enable_suggest.Equals("true"))
        {
            // Counts are compared here, so this check relies on app_installed holding each index
            // only once.
            if (app_installed.Count == suggests.app_detail.Count)
            {
                print("StreamVideo: All App installed");
                return;
            }

            // With 3 entries, index_app goes -1 → 0 → 1 → 2 → 0.
            index_app = (index_app + 1) % suggests.app_detail.Count;
            // A set app_default overrides the rotation and is not checked against app_installed.
            if (app_default != -1)
            {
                index_app = app_default;
            }
            else if (app_default == -1 && app_installed.Contains(index_app))
            {
                print("Stream video: app installed with bunder Id: " + suggests.app_detail[index_app].app_id_android);
                // Recursing moves to the next index. When app_installed holds distinct indices,
                // the check above leaves at least one uninstalled entry, so the recursion stops
                // within app_detail.Count calls.
                StartingPlayVideo();
                return;
            }

            app_title = suggests.app_detail[index_app].app_title;
            app_des = suggests.app_detail[index_app].app_des;
            app_id_android = suggests.app_detail[index_app].app_id_android;
            app_id_ios = suggests.app_detail[index_app].app_id_ios;
            url_video = appPath + suggests.app_detail[index_app].video_name + ".mp4";

            if (!IsInsideVideoFolder(url_video))
            {
                print("StreamVideo: video path outside the video folder " + url_video);
                return;
            }

            //Xoa File ton tai truc do neu sai phien ban
            string app_id = app_id_android;
            // Every file in the video folder is checked against the rule below.
            string[] files = Directory.GetFiles(appPath);
            for (int i = 0; i < files.Length; i++)
            {
                // A file containing the app id is kept only when its path ends with the current
                // video path; an entry with no Android id owns no file.
                if (!string.IsNullOrEmpty(app_id) && files[i].Contains(app_id) && !files[i].EndsWith(url_video))
                {
                    if (File.Exists(files[i]))
                        File.Delete(files[i]);
                }
            }

            // When the file is missing, a download is queued and this call ends without playing. A
            // later StopVideo call can use the file once it has been written.
            if (!File.Exists(url_video))
            {
                if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                    DownLoadVideoFromUrl(suggests.app_detail[index_app].url_video, url_video);
                }

                return;
            }

            // isplay is set below, so repeated calls return at the top until it is cleared.
            ActiveVideoChild(app_title, app_des);

            // Keeps the player running while the app is not focused.
            Application.runInBackground = true;
            isplay = true;
            StartCoroutine(playVideo());
        }
    }

    /// <summary>
    /// Prepares the video from the local file path and pauses it once ready. Showing and starting
    /// playback happen only in PlayVideoOnReady.
    /// </summary>
    IEnumerator playVideo()
    {
        videoPlayer.playOnAwake = false;
        videoPlayer.source = UnityEngine.Video.VideoSource.Url;
        videoPlayer.url = url_video;
        videoPlayer.audioOutputMode = VideoAudioOutputMode.AudioSource;
        videoPlayer.EnableAudioTrack(0, true);
        videoPlayer.Prepare();

        while (!videoPlayer.isPrepared)
        {
            yield return null;
        }

        Debug.Log("Done Preparing Video");
        videoPlayer.Pause();

        while (videoPlayer.isPlaying)
        {
            yield return null;
        }
    }

    void ActiveVideoChild(string app_title, string app_des)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(true);
        }

        // Relies on the child order: child 4 holds the description Text and child 5 the title
        // Text. With fewer than six children, GetChild throws.
        transform.GetChild(4).GetComponent<Text>().text = app_des;
        transform.GetChild(5).GetComponent<Text>().text = app_title;
    }

    void DisActiveVideoChild()
    {
        isplay = false;

        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    public void StopVideo()
    {
        // Moves the panel far off-screen instead of deactivating the GameObject, so the component
        // keeps running.
        transform.localPosition = new Vector3(-1000, -10000, -1000);

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            // A disabled component is only re-enabled here. The stop-and-pick step runs on a later
            // StopVideo call.
            if (!GetComponent<StreamVideo>().isActiveAndEnabled)
            {
                GetComponent<StreamVideo>().enabled = true;
            }
            else
            {
                videoPlayer.Stop();
                isplay = false;
                DisActiveVideoChild();
                StartingPlayVideo();
            }
        }
    }

    /// <summary>
    /// rand is drawn from 0 to max_frequency - 1, and playback needs rand ≤ frequency. With
    /// max_frequency 10 and frequency 3, draws 0–3 play, which is 4 in 10.
    /// </summary>
    public void PlayVideoOnReady()
    {
        int rand = UnityEngine.Random.Range(0, max_frequency);
        print("Stream video frequency " + rand);


        // A remove_ads value of 1 in PlayerPrefs suppresses playback. A missing key reads as 0.
        if (!videoPlayer.isPrepared || rand > frequency || PlayerPrefs.GetInt("remove_ads") == 1)
        {          
            return;
        }

        transform.localPosition = new Vector3(screenRefResolution - 260f, 0f, 0f);
        image.texture = videoPlayer.texture;
        videoPlayer.Play();
        videoPlayer.isLooping = true;

        Debug.Log("Done Playing Video");
    }

    /// <summary>
    /// Registered in SubscribeEvents. Clearing isplay lets a later StartingPlayVideo call choose
    /// another video.
    /// </summary>
    void EndReached(VideoPlayer vp)
    {
        isplay = false;
    }

    /// <summary>
    /// A package counts as installed when the Android package manager returns a launch intent for
    /// it. An exception from that call is logged and counts as not installed.
    /// </summary>
    public bool IsAppInstalled(string bundleID)
    {
        using AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity");
        using AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
        Debug.Log(" ********LaunchOtherApp ");
        AndroidJavaObject launchIntent = null;
        try
        {
            launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
        }
        catch (Exception ex)
        {
            Debug.Log("exception" + ex.Message);
        }
        if (launchIntent == null)
            return false;
        // Only the intent is disposed here. The other Java references are released by their using
        // declarations.
        launchIntent.Dispose();
        return true;
    }

    public void OpenAppRef()
    {
        // Spaces in the title become underscores in the event name, so "My Game" gives
        // "Open_ref_app_My_Game".
        FirebaseAnalytics.LogEvent("Open_ref_app_" + app_title.Replace(" ", "_"));
        // Opens the Play Store listing for the Android id of the entry last chosen in
        // StartingPlayVideo.
        Application.OpenURL("http://play.google.com/store/apps/details?id=" + app_id_android);
    }
}
