// The `touch` scene: the gesture library (EasyTouch) with its demo scripts. A main camera at z=-20
// looks at the demo cubes (z=0); a second camera, not in EasyTouch's camera list at the start, looks
// at a cube of its own at x=100 that lies under the same screen spot as the main camera's CubeA.
// An EventSystem with a StandaloneInputModule and a screen-space canvas hold the UI panels and the
// labels (labels take no touches). Objects are placed by screen pixel (1080x1920) so none overlap:
// cubes in the upper half, UI panels below them, labels along the bottom, and empty space at the
// lower right (about x 700-1050, y 280-460). Inspector fields are set as Unity's serializer would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class TouchScene
{
    public const string Name = "touch";

    static Camera main, second;

    public static void Build()
    {
        // The build list has this one scene, so LoadExamples can load it again by name.
        SceneManager.Register(0, Name, BuildTouch);
        SceneManager.LoadScene(0);
    }

    static void BuildTouch()
    {
        main = new GameObject("Main Camera", typeof(Camera)).GetComponent<Camera>();
        main.tag = "MainCamera";
        main.transform.position = new Vector3(0, 0, -20);
        second = new GameObject("SecondCamera", typeof(Camera)).GetComponent<Camera>();
        second.transform.position = new Vector3(100, 0, -20);
        second.depth = 1;
        second.clearFlags = CameraClearFlags.Depth;

        // UI compatibility off, as in the library's UI demos: touches over the UI raise the plain
        // events with the UI element, so UIDrag, UIPinch, UITwist and ETWindow work from the start.
        var easyTouch = new GameObject("EasyTouch", typeof(EasyTouch)).GetComponent<EasyTouch>();
        easyTouch.EnableGuiPick = false;
        new GameObject("EventSystem", typeof(EventSystem), typeof(StandaloneInputModule));
        Transform canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas), typeof(GraphicRaycaster)).transform;

        // One- and two-finger cubes: TouchMe, TwoTouchMe, PinchMe and TwistMe write to a child TextMesh.
        Cube("TouchMe", 150, 1780, 2, true, typeof(TouchMe));
        Cube("TapMe", 400, 1780, 2, false, typeof(TapMe));
        Cube("DoubleTapMe", 650, 1780, 2, false, typeof(DoubleTapMe));
        Cube("TwoTapMe", 900, 1780, 2, false, typeof(TwoTapMe));
        Cube("TwoDoubleTapMe", 150, 1530, 2, false, typeof(TwoDoubleTapMe));
        Cube("TwoTouchMe", 400, 1530, 2, true, typeof(TwoTouchMe));
        Cube("PinchMe", 650, 1530, 2.5f, true, typeof(PinchMe));
        Cube("TwistMe", 900, 1530, 2.5f, true, typeof(TwistMe));

        // CubeSelect and RTS_NewSyntaxe select the cube whose name is a hidden string; these are the
        // cubes to select, in the unselected colour both scripts restore.
        var unselected = new Color(60 / 255f, 143 / 255f, 201 / 255f, 1f);
        Cube("SelectCube1", 150, 1260, 2, false).GetComponent<Renderer>().material.color = unselected;
        Cube("SelectCube2", 400, 1260, 2, false).GetComponent<Renderer>().material.color = unselected;
        new GameObject("CubeSelect", typeof(CubeSelect));
        new GameObject("RTS_NewSyntaxe", typeof(RTS_NewSyntaxe));
        new GameObject("RTSCamera", typeof(RTSCamera));

        // SimpleActionExample through an EasyTouchTrigger on its cube; a two-finger swipe anywhere
        // grows the cube (QuickSwipe, scale), a double tap on it restores the scale.
        GameObject action = Cube("ActionCube", 650, 1260, 2, true, typeof(SimpleActionExample), typeof(EasyTouchTrigger), typeof(QuickSwipe));
        var quick = action.GetComponent<QuickSwipe>();
        quick.IsMultiFinger = true;
        quick.ActionMode = QuickBase.MoveMode.Scale;
        quick.ActionAxis = QuickBase.AxisKind.XYZ;
        quick.SpeedMultiplier = 0.01f;
        var trigger = action.GetComponent<EasyTouchTrigger>();
        Receive(trigger, EasyTouch.GestureType.SimpleTap, "ChangeColor", EasyTouchTrigger.ParameterType.Gesture);
        Receive(trigger, EasyTouch.GestureType.LongTap, "TimePressed", EasyTouchTrigger.ParameterType.Gesture);
        Receive(trigger, EasyTouch.GestureType.DragEnd, "DisplayGestureValue", EasyTouchTrigger.ParameterType.Gesture);
        Receive(trigger, EasyTouch.GestureType.DoubleTap, "ResetScale", EasyTouchTrigger.ParameterType.None);

        // Layers: one stack under (900,1260), nearest first: layer 8, 9, 10, then a wall on the
        // Default layer, so a touch there always picks something once the toggles change the mask.
        Cube("Layer8Cube", 900, 1260, 1.2f, false).layer = 8;
        Cube("Layer9Cube", 900, 1260, 2f, false, 25).layer = 9;
        Cube("Layer10Cube", 900, 1260, 2.6f, false, 30).layer = 10;
        Cube("Wall", 900, 1260, 4f, false, 40).transform.localScale = new Vector3(4, 4, 0.2f);

        // Cameras: CubeA (main camera) and CubeB (second camera) lie under the same spot (150,1000).
        Cube("CubeA", 150, 1000, 2, false);
        Cube("CubeB", 150, 1000, 2, false, 20, second);

        // Swipe targets (no colliders: they follow the finger and must not be picked).
        GameObject trail = Obj("Trail", main.ScreenToWorldPoint(new Vector3(800, 1000, 5)), typeof(MeshRenderer));
        GameObject twoSwipeTarget = Obj("TwoSwipeTarget", main.ScreenToWorldPoint(new Vector3(950, 1000, 5)), typeof(MeshRenderer));

        // The marker MutliFingersScreenTouch places for a finger on empty space.
        GameObject finger = Obj("Finger", Vector3.zero, typeof(SphereCollider), typeof(MeshRenderer), typeof(FingerTouch));
        finger.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        Obj("Label", Vector3.zero, typeof(TextMesh)).transform.SetParent(finger.transform, false);
        Host.AsPrefab(finger);
        new GameObject("MutliFingersScreenTouch", typeof(MutliFingersScreenTouch)).GetComponent<MutliFingersScreenTouch>().fingerPrefab = finger;

        // UI panels.
        Panel("UIDrag", canvas, 180, 780, typeof(UIDrag));
        Panel("UIPinch", canvas, 540, 780, typeof(UIPinch));
        Panel("UITwist", canvas, 900, 780, typeof(UITwist));
        Panel("ETWindow", canvas, 180, 520, typeof(ETWindow));
        Panel("UIWindow", canvas, 540, 520, typeof(UIWindow));

        // Labels, and the scripts that write them.
        var swipe = new GameObject("Swipe", typeof(Swipe)).GetComponent<Swipe>();
        swipe.Trail = trail;
        swipe.StatusText = Label("SwipeText", canvas, 270, 220);
        var twoSwipe = new GameObject("TwoSwipe", typeof(TwoSwipe)).GetComponent<TwoSwipe>();
        twoSwipe.targetObject = twoSwipeTarget;
        twoSwipe.statusText = Label("TwoSwipeText", canvas, 810, 220);
        new GameObject("MultiCameraTouch", typeof(MultiCameraTouch)).GetComponent<MultiCameraTouch>().StatusText = Label("CameraText", canvas, 270, 160);
        var cameraUI = new GameObject("MultiCameraUI", typeof(MultiCameraUI)).GetComponent<MultiCameraUI>();
        cameraUI.FirstCamera = main;
        cameraUI.SecondCamera = second;
        var layerTouch = new GameObject("MultiLayerTouch", typeof(MultiLayerTouch)).GetComponent<MultiLayerTouch>();
        layerTouch.PrimaryLabel = Label("LayerText", canvas, 270, 100);
        layerTouch.SecondaryLabel = Label("LayerText2", canvas, 810, 100);
        new GameObject("MultiLayerUI", typeof(MultiLayerUI));
        new GameObject("GlobalEasyTouchEvent", typeof(GlobalEasyTouchEvent)).GetComponent<GlobalEasyTouchEvent>().statusText = Label("GlobalText", canvas, 810, 160);
        new GameObject("UICompatibility", typeof(UICompatibility));
        new GameObject("TooglePickMethodUI", typeof(TooglePickMethodUI));
        new GameObject("Examples", typeof(LoadExamples));
    }

    static GameObject Obj(string name, Vector3 position, params Type[] types)
    {
        var go = new GameObject(name, types);
        go.transform.position = position;
        return go;
    }

    /// <summary>A cube with a collider and a renderer whose centre is at screen pixel (x, y), `depth`
    /// units in front of the camera; `size` world units wide.</summary>
    static GameObject Cube(string name, float x, float y, float size, bool text, params Type[] types)
    {
        return Cube(name, x, y, size, text, 20, null, types);
    }
    static GameObject Cube(string name, float x, float y, float size, bool text, float depth, Camera cam = null, params Type[] types)
    {
        GameObject go = Obj(name, (cam ?? main).ScreenToWorldPoint(new Vector3(x, y, depth)), new[] { typeof(BoxCollider), typeof(MeshRenderer) }.Concat(types).ToArray());
        go.transform.localScale = new Vector3(size, size, size);
        if (text) new GameObject("Text", typeof(TextMesh)).transform.SetParent(go.transform, false);
        return go;
    }

    static void Receive(EasyTouchTrigger trigger, EasyTouch.GestureType type, string method, EasyTouchTrigger.ParameterType parameter)
    {
        trigger.receivers.Add(new EasyTouchTrigger.EasyTouchReceiver
        {
            enable = true, restricted = true, name = method, eventName = type, methodName = method, parameter = parameter,
        });
    }

    static GameObject Panel(string name, Transform canvas, float x, float y, Type script)
    {
        var go = new GameObject(name, typeof(RectTransform), typeof(Image), script);
        go.transform.SetParent(canvas, false);
        var rt = go.GetComponent<RectTransform>();
        rt.anchorMin = rt.anchorMax = Vector2.zero;   // anchored at the canvas's lower left: screen pixels
        rt.anchoredPosition = new Vector2(x, y);
        rt.sizeDelta = new Vector2(260, 200);
        return go;
    }

    static Text Label(string name, Transform canvas, float x, float y)
    {
        var go = new GameObject(name, typeof(RectTransform), typeof(Text));
        go.transform.SetParent(canvas, false);
        var rt = go.GetComponent<RectTransform>();
        rt.anchorMin = rt.anchorMax = Vector2.zero;   // anchored at the canvas's lower left: screen pixels
        rt.anchoredPosition = new Vector2(x, y);
        rt.sizeDelta = new Vector2(520, 50);
        Text t = go.GetComponent<Text>();
        t.raycastTarget = false;
        return t;
    }

    // ---------------------------------------------------------------- screen

    static string F(float v) { return v.ToString("0.##", CultureInfo.InvariantCulture); }
    static string V(Vector3 v) { return "(" + F(v.x) + ", " + F(v.y) + ", " + F(v.z) + ")"; }
    static string C(Color c) { return "(" + F(c.r) + ", " + F(c.g) + ", " + F(c.b) + ")"; }
    /// <summary>A hidden string is the 172-character cipher text; a number formatted with a hidden
    /// format comes out as a long run of the same characters.</summary>
    static string Shown(string text)
    {
        text = Regex.Replace(text, "[A-Za-z0-9+/]{171}=", "[hidden]");
        return Regex.Replace(text, "[A-Za-z0-9+/=.,-]{60,}", "[hidden format]");
    }

    public static void Screen(List<string> lines)
    {
        var scene = Host.Roots().SelectMany(r => r.transform.SelfAndDescendants()).Select(t => t.gameObject).Where(g => g.activeInHierarchy).ToList();
        foreach (GameObject g in scene.Where(g => g.GetComponent<BoxCollider>() != null))
        {
            string line = g.name + ": colour " + C(g.GetComponent<Renderer>().sharedMaterial?.color ?? Color.white) + ", scale " + F(g.transform.localScale.x)
                + ", rotation " + V(g.transform.rotation.eulerAngles);
            TextMesh tm = g.GetComponentInChildren<TextMesh>();
            if (tm != null) line += ", text \"" + Shown(tm.text) + "\"";
            lines.Add(line);
        }
        foreach (FingerTouch f in scene.Select(g => g.GetComponent<FingerTouch>()).Where(f => f != null))
            lines.Add("finger marker at " + V(f.transform.position) + ", finger " + f.activeFingerIndex + ", label \"" + f.GetComponentInChildren<TextMesh>().text + "\"");
        foreach (string n in new[] { "Trail", "TwoSwipeTarget", "RTSCamera", "RTS_NewSyntaxe" })
        {
            GameObject g = scene.FirstOrDefault(o => o.name == n);
            if (g != null) lines.Add(n + " at " + V(g.transform.position) + ", rotation " + V(g.transform.rotation.eulerAngles));
        }
        foreach (GameObject g in scene.Where(g => g.GetComponent<Image>() != null))
            lines.Add("panel " + g.name + " at " + V(g.transform.position) + ", scale " + F(g.transform.localScale.x) + ", rotation " + F(g.transform.rotation.eulerAngles.z)
                + ", order " + g.transform.GetSiblingIndex());
        foreach (Text t in scene.Select(g => g.GetComponent<Text>()).Where(t => t != null && t.text.Length > 0))
            lines.Add(t.name + ": \"" + Shown(t.text) + "\"");
        EasyTouch et = EasyTouch.instance;
        if (main != null) lines.Add("main camera field of view " + F(main.fieldOfView));
        lines.Add("EasyTouch cameras: " + string.Join(", ", et.Cameras.Select(c => c.camera.name)) + "; pick layers " + (int)et.RaycastLayers
            + "; auto-select " + et.EnableDrag + "; re-pick " + et.DetectDoubleTap + "; UI compatibility " + et.EnableGuiPick
            + "; twist " + et.enableTwist + "; pinch " + et.enablePinch + "; pick method " + et.twoFingerPickMethod);
    }
}
