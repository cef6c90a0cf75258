// Stand-in for Unity's immediate-mode GUI and Gizmos (no Unity here): GUI, GUILayout, GUIStyle,
// TextAnchor, Gizmos. Nothing is drawn: GUI keeps this frame's labels and
// buttons for the host to show, and a button the host pressed (GUI.Press) answers true once.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public partial class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }

    public partial class GUIStyle
    {
        public GUIStyle() { }
        public TextAnchor alignment { get; set; }
        public int fontSize { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public partial class GUISkin : Object
    {
        public GUIStyle label { get; set; } = new GUIStyle();
        public GUIStyle textField { get; set; } = new GUIStyle();
    }

    public static partial class GUI
    {
        /// <summary>Stand-in only: what a GUI call put on screen this frame.</summary>
        public partial struct Drawn
        {
            public string kind;
            public Rect rect;
            public string text;
            public GUIStyle style;
            public Color color;
            public override string ToString() { return kind + " \"" + text + "\" at " + rect; }
        }
        /// <summary>Stand-in only: labels (GUI.Label, GUILayout.Label, Box) drawn since the last frame's OnGUI began.</summary>
        public static readonly List<Drawn> labels = new List<Drawn>();
        /// <summary>Stand-in only: buttons drawn this frame (their texts).</summary>
        public static readonly List<Drawn> buttons = new List<Drawn>();
        static readonly List<string> pressed = new List<string>();

        static GUI()
        {
            Host.AfterUpdate += NewFrame;
            Host.ResetHooks += () => { labels.Clear(); buttons.Clear(); pressed.Clear(); color = Color.white; enabled = true; Host.AfterUpdate += NewFrame; };
        }
        static void NewFrame() { labels.Clear(); buttons.Clear(); }

        /// <summary>Stand-in only: the next Button drawn with this text returns true (the player clicks it).</summary>
        public static void Press(string buttonText) { pressed.Add(buttonText); }

        public static Color color { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;
        public static GUISkin skin { get; set; } = new GUISkin();

        internal static void Add(string kind, Rect rect, string text, GUIStyle style) { labels.Add(new Drawn { kind = kind, rect = rect, text = text, style = style, color = color }); }
        internal static bool AddButton(Rect rect, string text)
        {
            buttons.Add(new Drawn { kind = "Button", rect = rect, text = text, color = color });
            if (pressed.Remove(text)) { Debug.Log("[GUI] button " + text); return true; }
            return false;
        }

        public static void Label(Rect position, string text, GUIStyle style) { Add("Label", position, text, style); }
    }

    public sealed partial class GUILayoutOption
    {
        internal readonly string kind; internal readonly float value;
        internal GUILayoutOption(string kind, float value) { this.kind = kind; this.value = value; }
    }

    public static partial class GUILayout
    {
        public static GUILayoutOption Width(float width) { return new GUILayoutOption("Width", width); }

        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }

        public static void Label(string text, params GUILayoutOption[] options) { GUI.Add("Label", default(Rect), text, GUI.skin.label); }
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.AddButton(default(Rect), text); }
        public static string TextField(string text, params GUILayoutOption[] options) { GUI.Add("TextField", default(Rect), text, GUI.skin.textField); return text; }
        public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { return TextField(text, options); }
    }

    /// <summary>Editor gizmos: nothing is drawn.</summary>
    public static partial class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}
