// Stand-in for Unity's immediate-mode GUI and Gizmos (no Unity here): GUI, GUILayout, GUIStyle,
// GUIContent, FontStyle, TextAnchor, Gizmos. Nothing is drawn: GUI keeps this frame's labels and
// buttons for the host to show, and a button the host pressed (GUI.Press) answers true once.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum TextClipping { Overflow, Clip }

    public partial class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
        public Texture2D background { get; set; }
    }

    public partial class GUIStyle
    {
        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            if (other == null) return;
            alignment = other.alignment; fontSize = other.fontSize; fontStyle = other.fontStyle; wordWrap = other.wordWrap; richText = other.richText;
            normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background };
            name = other.name;
        }
        public string name { get; set; } = "";
        public TextAnchor alignment { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public bool wordWrap { get; set; }
        public bool richText { get; set; } = true;
        public TextClipping clipping { get; set; }
        public Font font { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public GUIStyleState hover { get; set; } = new GUIStyleState();
        public GUIStyleState active { get; set; } = new GUIStyleState();
        public static GUIStyle none { get { return new GUIStyle(); } }
    }

    public partial class GUIContent
    {
        public string text { get; set; } = "";
        public Texture image { get; set; }
        public string tooltip { get; set; } = "";
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
        public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
        public GUIContent(Texture image) { this.image = image; }
        public static GUIContent none { get { return new GUIContent(); } }
    }

    public partial class GUISkin : Object
    {
        public GUIStyle label { get; set; } = new GUIStyle();
        public GUIStyle button { get; set; } = new GUIStyle { alignment = TextAnchor.MiddleCenter };
        public GUIStyle box { get; set; } = new GUIStyle { alignment = TextAnchor.UpperCenter };
        public GUIStyle textField { get; set; } = new GUIStyle();
        public Font font { get; set; }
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
        public static Color backgroundColor { get; set; } = Color.white;
        public static Color contentColor { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;
        public static int depth { get; set; }
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static GUISkin skin { get; set; } = new GUISkin();

        internal static void Add(string kind, Rect rect, string text, GUIStyle style) { labels.Add(new Drawn { kind = kind, rect = rect, text = text, style = style, color = color }); }
        internal static bool AddButton(Rect rect, string text)
        {
            buttons.Add(new Drawn { kind = "Button", rect = rect, text = text, color = color });
            if (pressed.Remove(text)) { Debug.Log("[GUI] button " + text); return true; }
            return false;
        }

        public static void Label(Rect position, string text) { Add("Label", position, text, skin.label); }
        public static void Label(Rect position, string text, GUIStyle style) { Add("Label", position, text, style); }
        public static void Label(Rect position, GUIContent content) { Add("Label", position, content?.text, skin.label); }
        public static void Label(Rect position, GUIContent content, GUIStyle style) { Add("Label", position, content?.text, style); }
        public static void Label(Rect position, Texture image) { Add("Label", position, image != null ? "[" + image.name + "]" : "", skin.label); }
        public static void Box(Rect position, string text) { Add("Box", position, text, skin.box); }
        public static void Box(Rect position, string text, GUIStyle style) { Add("Box", position, text, style); }
        public static void Box(Rect position, GUIContent content) { Add("Box", position, content?.text, skin.box); }
        public static bool Button(Rect position, string text) { return AddButton(position, text); }
        public static bool Button(Rect position, string text, GUIStyle style) { return AddButton(position, text); }
        public static bool Button(Rect position, GUIContent content) { return AddButton(position, content?.text); }
        public static bool Button(Rect position, Texture image) { return AddButton(position, image != null ? image.name : ""); }
        public static bool Toggle(Rect position, bool value, string text) { return AddButton(position, text) ? !value : value; }
        public static string TextField(Rect position, string text) { Add("TextField", position, text, skin.textField); return text; }
        public static string TextField(Rect position, string text, int maxLength) { return TextField(position, text); }
        public static void DrawTexture(Rect position, Texture image) { }
    }

    public sealed partial class GUILayoutOption
    {
        internal readonly string kind; internal readonly float value;
        internal GUILayoutOption(string kind, float value) { this.kind = kind; this.value = value; }
    }

    public static partial class GUILayout
    {
        public static GUILayoutOption Width(float width) { return new GUILayoutOption("Width", width); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption("Height", height); }
        public static GUILayoutOption MinWidth(float w) { return new GUILayoutOption("MinWidth", w); }
        public static GUILayoutOption MaxWidth(float w) { return new GUILayoutOption("MaxWidth", w); }
        public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption("ExpandWidth", expand ? 1 : 0); }
        public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption("ExpandHeight", expand ? 1 : 0); }

        public static void BeginArea(Rect screenRect) { }
        public static void BeginArea(Rect screenRect, string text) { }
        public static void EndArea() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void Space(float pixels) { }
        public static void FlexibleSpace() { }

        public static void Label(string text, params GUILayoutOption[] options) { GUI.Add("Label", default(Rect), text, GUI.skin.label); }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Add("Label", default(Rect), text, style); }
        public static void Label(GUIContent content, params GUILayoutOption[] options) { GUI.Add("Label", default(Rect), content?.text, GUI.skin.label); }
        public static void Box(string text, params GUILayoutOption[] options) { GUI.Add("Box", default(Rect), text, GUI.skin.box); }
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.AddButton(default(Rect), text); }
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.AddButton(default(Rect), text); }
        public static bool Button(GUIContent content, params GUILayoutOption[] options) { return GUI.AddButton(default(Rect), content?.text); }
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return GUI.AddButton(default(Rect), text) ? !value : value; }
        public static string TextField(string text, params GUILayoutOption[] options) { GUI.Add("TextField", default(Rect), text, GUI.skin.textField); return text; }
        public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { return TextField(text, options); }
        public static string TextField(string text, GUIStyle style, params GUILayoutOption[] options) { return TextField(text, options); }
    }

    /// <summary>Editor gizmos: nothing is drawn.</summary>
    public static partial class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
        public static void DrawRay(Ray r) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawIcon(Vector3 center, string name) { }
    }
}
