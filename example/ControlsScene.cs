// The `controls` scene: the on-screen controls (ETC*) on a screen-space canvas, ETCInput, the demo
// receivers wired to the controls' events as the inspector would, the toggles of ButtonInputUI and
// DPadParameterUI, two characters with CharacterAnimation(Dungeon), a cube bound to the joystick's
// axes by ETCSetDirectActionTransform, and an ETCArea. Positions are screen pixels (1080x1920).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class ControlsScene
{
    public const string Name = "controls";

    public static void Build()
    {
        new GameObject("EventSystem", typeof(EventSystem), typeof(StandaloneInputModule));
        var canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas), typeof(GraphicRaycaster)).transform;
        new GameObject("ETCInput", typeof(ETCInput));

        // A full-screen area under the controls, and a hidden zone in it.
        var area = new GameObject("Area", typeof(RectTransform), typeof(Image), typeof(ETCArea));
        area.transform.SetParent(canvas, false);
        area.GetComponent<RectTransform>().anchorMin = area.GetComponent<RectTransform>().anchorMax = Vector2.zero;
        area.GetComponent<RectTransform>().anchoredPosition = new Vector2(540, 960);
        area.GetComponent<RectTransform>().sizeDelta = new Vector2(1080, 1920);
        var areaChild = new GameObject("Zone", typeof(RectTransform), typeof(Image), typeof(ETCArea));
        areaChild.transform.SetParent(area.transform, false);
        areaChild.GetComponent<ETCArea>().show = false;

        // Joystick (axes Horizontal, Vertical) with its thumb; its axes turn and move the cube.
        var joystick = Control<ETCJoystick>("Joystick", canvas, new Vector2(250, 400), 300);
        joystick.thumb = Ui("Thumb", joystick.transform, Vector2.zero, 120).GetComponent<RectTransform>();
        joystick.thumb.anchorMin = joystick.thumb.anchorMax = new Vector2(0.5f, 0.5f);
        joystick.axisX.speed = 90f;
        joystick.axisX.axisInfluenced = ETCAxis.AxisInfluence.Y;
        joystick.axisY.speed = 2f;
        joystick.axisY.directAction = ETCAxis.DirectAction.Translate;
        joystick.axisY.axisInfluenced = ETCAxis.AxisInfluence.Z;

        var dpad = Control<ETCDPad>("DPad", canvas, new Vector2(250, 900), 240);
        dpad.axisX.name = "DPadX";
        dpad.axisY.name = "DPadY";

        var touchPad = Control<ETCTouchPad>("TouchPad", canvas, new Vector2(540, 1500), 600);
        touchPad.axisX.name = "TouchX";
        touchPad.axisY.name = "TouchY";

        var buttonA = Control<ETCButton>("ButtonA", canvas, new Vector2(800, 400), 160);
        buttonA.axis.name = "Fire";
        var buttonB = Control<ETCButton>("ButtonB", canvas, new Vector2(950, 650), 160);
        buttonB.axis.name = "Jump";
        buttonB.axis.isValueOverTime = true;
        buttonB.axis.overTimeStep = 2f;
        foreach (ETCButton b in new[] { buttonA, buttonB })
        {
            b.normalSprite = Sprite.Create(null, new Rect(0, 0, 160, 160), new Vector2(0.5f, 0.5f));
            b.normalSprite.name = "button-up";
            b.pressedSprite = Sprite.Create(null, new Rect(0, 0, 160, 160), new Vector2(0.5f, 0.5f));
            b.pressedSprite.name = "button-down";
            b.pressedColor = Color.gray;
            b.GetComponent<Image>().sprite = b.normalSprite;
        }

        // Receivers, wired as the inspector would.
        var buttonEvents = Receiver<ButtonUIEvent>("ButtonEvents", canvas, "DownLabel", "PressLabel", "ValueLabel", "UpLabel");
        buttonA.onDown.AddPersistentListener(buttonEvents, "Down");
        buttonA.onPressed.AddPersistentListener(buttonEvents, "Press");
        buttonA.onPressedValue.AddPersistentListener(buttonEvents, "PressValue");
        buttonA.onUp.AddPersistentListener(buttonEvents, "Up");
        Wire(joystick, Receiver<ControlUIEvent>("JoystickEvents", canvas, ControlTexts));
        Wire(dpad, Receiver<ControlUIEvent>("DPadEvents", canvas, ControlTexts));
        var touchEvents = Receiver<TouchPadUIEvent>("TouchPadEvents", canvas, "TopLabel", "ValueLabel", "BottomLabel");
        touchPad.onTouchStart.AddPersistentListener(touchEvents, "ShowTopHint");
        touchPad.onMove.AddPersistentListener(touchEvents, "ShowPointerPosition");
        touchPad.onTouchUp.AddPersistentListener(touchEvents, "ShowBothHints");
        Receiver<ButtonInputUI>("ButtonInputUI", canvas, "FirstMessageText", "FirstLabel", "FirstValueText", "SecondMessageText");
        new GameObject("DPadParameterUI", typeof(DPadParameterUI)).transform.SetParent(canvas, false);

        // The world: a cube driven by the joystick's axes, and two characters.
        var cube = new GameObject("Cube", typeof(BoxCollider), typeof(ETCSetDirectActionTransform));
        cube.GetComponent<ETCSetDirectActionTransform>().PrimaryActionName = "Horizontal";
        cube.GetComponent<ETCSetDirectActionTransform>().SecondaryActionName = "Vertical";
        Character<CharacterAnimation>("Character", new Vector3(-2, 0, 0));
        Character<CharacterAnimationDungeon>("DungeonCharacter", new Vector3(2, 0, 0));
    }

    static readonly string[] ControlTexts = { "MoveStartText", "MoveText", "PositionText", "EnabledText", "ActionText", "StatusText", "DetailText",
        "TitleText", "ScoreText", "HintText", "ResultText", "ProfileText", "NoteText", "HeaderText" };

    /// <summary>Touch start and end, move start, move, move speed, move end and the held directions.</summary>
    static void Wire(ETCBase control, ControlUIEvent events)
    {
        control.onTouchStart.AddPersistentListener(events, "ShowTitle");
        control.onTouchUp.AddPersistentListener(events, "ShowAction");
        control.onMoveStart.AddPersistentListener(events, "MoveStart");
        control.onMove.AddPersistentListener(events, "Move");
        control.onMoveSpeed.AddPersistentListener(events, "SetPosition");
        control.onMoveEnd.AddPersistentListener(events, "ShowStatus");
        control.OnPressLeft.AddPersistentListener(events, "Down");
        control.OnPressRight.AddPersistentListener(events, "MarkNoteDirty");
        control.OnPressUp.AddPersistentListener(events, "Up");
        control.OnPressDown.AddPersistentListener(events, "MarkResultDirty");
    }

    static GameObject Ui(string name, Transform parent, Vector2 position, float size)
    {
        var go = new GameObject(name, typeof(RectTransform), typeof(Image));
        go.transform.SetParent(parent, false);
        RectTransform rt = go.GetComponent<RectTransform>();
        rt.anchorMin = rt.anchorMax = Vector2.zero;
        rt.anchoredPosition = position;
        rt.sizeDelta = new Vector2(size, size);
        return go;
    }

    static T Control<T>(string name, Transform parent, Vector2 position, float size) where T : ETCBase
    {
        return Ui(name, parent, position, size).AddComponent<T>();
    }

    /// <summary>A receiver with one Text child per named field, set as the inspector would.</summary>
    static T Receiver<T>(string name, Transform parent, params string[] texts) where T : MonoBehaviour
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        T receiver = go.AddComponent<T>();
        foreach (string field in texts)
        {
            var label = new GameObject(field, typeof(RectTransform), typeof(Text));
            label.transform.SetParent(go.transform, false);
            typeof(T).GetField(field).SetValue(receiver, label.GetComponent<Text>());
        }
        return receiver;
    }

    static void Character<T>(string name, Vector3 position) where T : MonoBehaviour
    {
        var go = new GameObject(name, typeof(CharacterController), typeof(Animation), typeof(T));
        go.transform.position = position;
    }

    static string F(float v) { return v.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture); }

    static string Axis(ETCAxis axis)
    {
        return axis.name + "=" + F(axis.axisValue) + " (" + axis.axisState + ", speed " + F(axis.axisSpeedValue) + ")";
    }

    /// <summary>A hidden string (the cipher text the stand-in hands back) is shown shortened.</summary>
    static string Shown(string text)
    {
        return text.Length > 40 ? "[hidden " + text.Substring(0, 8) + "]" : text;
    }

    public static void Screen(List<string> lines)
    {
        ETCJoystick joystick = ETCInput.GetControlJoystick("Joystick");
        if (joystick != null) lines.Add("joystick: " + Axis(joystick.axisX) + ", " + Axis(joystick.axisY) + ", thumb " + joystick.thumb.anchoredPosition);
        ETCDPad dpad = ETCInput.GetControlDPad("DPad");
        if (dpad != null) lines.Add("d-pad (" + dpad.dPadAxisCount + "): " + Axis(dpad.axisX) + ", " + Axis(dpad.axisY));
        ETCTouchPad touchPad = ETCInput.GetControlTouchPad("TouchPad");
        if (touchPad != null) lines.Add("touchpad: " + Axis(touchPad.axisX) + ", " + Axis(touchPad.axisY));
        foreach (string name in new[] { "ButtonA", "ButtonB" })
        {
            ETCButton button = ETCInput.GetControlButton(name);
            if (button == null) continue;
            Image image = button.GetComponent<Image>();
            lines.Add(name + ": " + Axis(button.axis) + ", sprite " + (image.sprite != null ? image.sprite.name : "none")
                + (button.activated ? "" : ", deactivated") + (button.visible ? "" : ", hidden"));
        }
        GameObject cube = GameObject.Find("Cube");
        if (cube != null) lines.Add("cube: position " + cube.transform.position + ", rotation " + cube.transform.eulerAngles);
        foreach (MonoBehaviour receiver in Object.FindObjectsOfType<MonoBehaviour>().Where(m => m is ButtonUIEvent || m is ControlUIEvent || m is TouchPadUIEvent || m is ButtonInputUI))
        {
            var texts = receiver.GetComponentsInChildren<Text>().Where(t => !string.IsNullOrEmpty(t.text)).Select(t => t.name + " " + Shown(t.text)).ToArray();
            if (texts.Length > 0) lines.Add(receiver.name + ": " + string.Join(", ", texts));
        }
        foreach (Animation animation in Object.FindObjectsOfType<Animation>())
            lines.Add(animation.name + ": " + (animation.GetComponent<CharacterController>().isGrounded ? "grounded" : "in the air") + ", animation " + (animation.lastState != null ? Shown(animation.lastState) : "none"));
        foreach (ETCArea area in Object.FindObjectsOfType<ETCArea>(true))
        {
            RectTransform rt = area.GetRectTransform();
            lines.Add("area " + area.name + ": image " + (area.GetComponent<Image>().enabled ? "shown" : "hidden") + ", at " + rt.anchoredPosition + " size " + rt.sizeDelta + " anchors " + rt.anchorMin + "-" + rt.anchorMax);
        }
    }
}
