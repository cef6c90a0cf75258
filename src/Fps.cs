/*
 * Caps the frame rate at 300, keeps a smoothed frame time each Update, and draws it with the
 * matching frame rate as an IMGUI label in the top-left corner.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Fps : MonoBehaviour
{
    float deltaTime = 0.0f;
    public Color LabelColor;

    void Awake()
    {
        SetFrameRateLimit();
    }
    public void SetFrameRateLimit()
    {
        Application.targetFrameRate = 300;
    }
    // Use this for initialization
    void Start()
    {
        Initialize();
    }
    public void Initialize()
    {

    }
    // Update is called once per frame
    void Update()
    {
        MeasureDeltaTime();
    }
    public void MeasureDeltaTime()
    {
        // Moves the average 10% toward this frame's time: an average of 0.020 s and a 0.030 s
        // frame give 0.021 s.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }
    void OnGUI()
    {
        DrawFpsLabel();
    }
    public void DrawFpsLabel()
    {
        int w = Screen.width, h = Screen.height;

        GUIStyle style = new GUIStyle();

        // Integer arithmetic makes the label height and font size 2% of the screen height: 1080 px
        // gives 21.
        Rect rect = new Rect(0, 0, w, h * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = h * 2 / 100;
        style.normal.textColor = LabelColor;
        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
        string text = string.Format(CipherStrings.Decrypt("Zuz+VPTayl1m5A8hRFWbiLutUfvGpSmhKkNpQBntr1yCMs4bah6EyNtxxaNaoxDv9nYbYxT5XLQmXS3dhn6Vcs9ItI+C17rMGkPK/974hh+AOLQFBoVBrHcvlyaAf0MfHOmovJN157DvMJoir+OMZmjSHvHDnC2CexKbP3ifHO8=", true), msec, fps);
        GUI.Label(rect, text, style);
    }
}
