/*
 * Checks the EasyTouch gesture library. Touches, mouse input and keys are fed through Input, and
 * Host.Frame or Host.Run advance the frame loop. The constructor uses reflection to attach a
 * recorder to every static EasyTouch event with a single parameter, and each fired event is logged
 * by name with a copy of its gesture. Tests build a camera, a cube and an EasyTouch object, play
 * an input sequence and compare the logged event names and gesture fields. Dispose detaches the
 * handlers, because the events are static and would otherwise keep logging into later tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The gesture library: touches fed through Input under the frame loop into a live EasyTouch.</summary>
public class GestureTests : EngineTest, IDisposable
{
    /// <summary>
    /// One Rec is bound to each event, and all of them share the test's log list.
    /// </summary>
    class Rec
    {
        public string Name; public List<(string name, TouchSnapshot g)> Log;
        /// <summary>
        /// The gesture is cloned, so later changes to the passed object cannot alter the recorded
        /// copy.
        /// </summary>
        public void On(TouchSnapshot g) { Log.Add((Name, (TouchSnapshot)g.Clone())); }
    }
    readonly List<(EventInfo, Delegate)> subs = new List<(EventInfo, Delegate)>();
    readonly List<(string name, TouchSnapshot g)> log = new List<(string, TouchSnapshot)>();
    /// <summary>
    /// TouchDown and TouchDown2Fingers are left out, so the expected sequences list only the other
    /// events.
    /// </summary>
    List<string> Names { get { return log.Select(e => e.name).Where(n => n != "TouchDown" && n != "TouchDown2Fingers").ToList(); } }
    TouchSnapshot Last(string name) { return log.Last(e => e.name == name).g; }

    /// <summary>Every On_* event is recorded with a copy of its gesture.</summary>
    public GestureTests()
    {
        foreach (EventInfo ev in typeof(EasyTouch).GetEvents())
        {
            // Events whose handler takes other than one parameter cannot bind to Rec.On and are
            // skipped.
            if (ev.EventHandlerType.GetMethod("Invoke").GetParameters().Length != 1) continue;
            // Substring(3) strips the three-character "On_" prefix, so the On_SimpleTap event is
            // logged as "SimpleTap".
            Delegate d = Delegate.CreateDelegate(ev.EventHandlerType, new Rec { Name = ev.Name.Substring(3), Log = log }, typeof(Rec).GetMethod("On"));
            // A null target subscribes to a static event.
            ev.AddEventHandler(null, d);
            subs.Add((ev, d));
        }
    }
    /// <summary>
    /// Detaches exactly the delegates added in the constructor.
    /// </summary>
    public void Dispose() { foreach (var (ev, d) in subs) ev.RemoveEventHandler(null, d); }

    /// <summary>The main camera at z=-10 looks at a unit cube at the origin, which covers the screen
    /// centre (540,960) from about 457 to 623 px; EasyTouch starts on the first frame.</summary>
    static GameObject Build()
    {
        // A camera looking down +z from z = -10 puts the origin cube at the centre of the screen.
        var cam = new GameObject("Main Camera"); cam.tag = "MainCamera"; cam.AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 0, -10);
        var cube = new GameObject("Cube"); cube.AddComponent<BoxCollider>();
        new GameObject("EasyTouch").AddComponent<EasyTouch>();
        // One frame lets EasyTouch start before any touch arrives.
        Host.Frame();
        return cube;
    }
    /// <summary>
    /// Each helper changes the input state and then runs exactly one frame.
    /// </summary>
    static void Down(int f, float x, float y) { Input.BeginTouch(f, new Vector2(x, y)); Host.Frame(); }
    static void Move(int f, float x, float y) { Input.MoveTouch(f, new Vector2(x, y)); Host.Frame(); }
    static void Up(int f) { Input.EndTouch(f); Host.Frame(); }
    /// <summary>A tap, then long enough for the next one not to count as its second.</summary>
    static void Tap(float x, float y) { Down(0, x, y); Up(0); Host.Run(0.6f); }
    /// <summary>Moves both fingers in one frame.</summary>
    static void MoveBoth(float dx0, float dy0, float dx1, float dy1)
    {
        // Finger 0 gets the first delta and every other finger gets the second.
        foreach (Touch t in Input.touches)
            Input.MoveTouch(t.fingerId, t.position + (t.fingerId == 0 ? new Vector2(dx0, dy0) : new Vector2(dx1, dy1)));
        Host.Frame();
    }
    /// <summary>
    /// Both fingers lift in the same frame, and one more frame runs before the log is read.
    /// </summary>
    static void UpBoth() { Input.EndTouch(0); Input.EndTouch(1); Host.Frame(); Host.Frame(); }

    [Fact]
    public void OneFingerTapDragAndSwipeCarryPickAndSwipeData()
    {
        GameObject cube = Build();
        // A tap at the screen centre lands on the cube, which becomes the picked object.
        Tap(540, 960);
        Assert.Equal(new[] { "TouchStart", "SimpleTap", "TouchUp" }, Names);
        Assert.Same(cube, Last("SimpleTap").pickedObject);

        log.Clear();
        // The same path on the cube is reported as a drag, not a swipe. The last delta is
        // (560,1060) − (540,1000) = (20,60), and the swipe vector is end minus start, (20,100).
        Down(0, 540, 960); Move(0, 540, 1000); Move(0, 560, 1060); Up(0);
        Assert.Equal(new[] { "TouchStart", "DragStart", "Drag", "Drag", "DragEnd", "TouchUp" }, Names);
        Assert.Same(cube, Last("Drag").pickedObject);
        Assert.Equal(new Vector2(20, 60), Last("Drag").deltaPosition);
        Assert.Equal(new Vector2(20, 100), Last("DragEnd").swipeVector);

        log.Clear();
        // Away from the cube the path becomes a swipe: (100,400) − (100,100) = (0,300), which
        // gives a length of 300, an angle of 90 and the direction Up.
        Down(0, 100, 100); Move(0, 100, 250); Move(0, 100, 400); Up(0);
        Assert.Equal(new[] { "TouchStart", "SwipeStart", "Swipe", "Swipe", "SwipeEnd", "TouchUp" }, Names);
        TouchSnapshot end = Last("SwipeEnd");
        Assert.Null(end.pickedObject);
        Assert.Equal(EasyTouch.DetectionTarget.Up, end.swipe);
        Assert.Equal(new Vector2(0, 300), end.swipeVector);
        Assert.Equal(300f, end.swipeLength);
        Assert.Equal(90f, end.SwipeAngle(), 3);
        Assert.Equal(new Vector2(100, 100), end.startPosition);
        Assert.Equal(new Vector2(100, 400), end.position);
    }

    [Fact]
    public void TapVersusLongTapIsDecidedByTheHoldTime()
    {
        Build();
        // A 0.5 second hold still counts as a tap, while 1.2 seconds gives a long tap whose
        // actionTime takes in the surrounding frames.
        Down(0, 100, 100); Host.Run(0.5f); Up(0);
        Assert.Equal(new[] { "TouchStart", "SimpleTap", "TouchUp" }, Names);

        log.Clear();
        Down(0, 100, 100); Host.Run(1.2f); Up(0);
        Assert.Equal(new[] { "TouchStart", "LongTapStart", "LongTap", "LongTapEnd", "TouchUp" }, Names.Distinct());
        Assert.InRange(Last("LongTapEnd").actionTime, 1.2f, 1.3f);

        log.Clear();   // a long press that moves away ends the long tap and becomes a swipe
        // Distinct is needed because LongTap and Swipe repeat once per frame.
        Down(0, 100, 100); Host.Run(1.2f); Move(0, 100, 200); Move(0, 100, 300); Up(0);
        Assert.Equal(new[] { "TouchStart", "LongTapStart", "LongTap", "LongTapEnd", "SwipeStart", "Swipe", "SwipeEnd", "TouchUp" }, Names.Distinct());
    }

    [Fact]
    public void DoubleTapByTheSystemCountAndByTime()
    {
        Build();
        // Two taps in consecutive frames are the default double tap.
        Down(0, 100, 100); Up(0); Down(0, 100, 100); Up(0);
        Assert.Equal(new[] { "SimpleTap", "DoubleTap" }, Names.Where(n => n.EndsWith("Tap")));

        log.Clear();   // timed: the taps inside the window give one DoubleTap, a lone tap a SimpleTap once the window ends
        // The detection mode is set through a public field, found by name with reflection.
        typeof(EasyTouch).GetField("doubleTapDetection").SetValue(EasyTouch.instance, EasyTouch.DoubleTapDetection.ByTime);
        EasyTouch.SetDoubleTapTime(0.3f);
        // The one second wait separates these taps from the earlier ones. Inside the 0.3 second
        // window nothing is reported yet; 0.2 seconds later the window has closed and one
        // DoubleTap is raised.
        Host.Run(1f); Down(0, 100, 100); Up(0); Down(0, 100, 100); Up(0);
        Assert.Empty(Names.Where(n => n.EndsWith("Tap")));
        Host.Run(0.2f);
        Assert.Equal(new[] { "DoubleTap" }, Names.Where(n => n.EndsWith("Tap")));
        // A lone tap is reported as a SimpleTap only once its 0.3 second window has passed.
        Down(0, 300, 300); Up(0); Host.Run(0.3f);
        Assert.Equal(new[] { "DoubleTap", "SimpleTap" }, Names.Where(n => n.EndsWith("Tap")));
        Assert.Equal(new Vector2(300, 300), Last("SimpleTap").position);
    }

    [Fact]
    public void SwipeDirectionComesFromTheSwipeVector()
    {
        Build();
        // (-200,20) still counts as Left despite its small upward part; the ±150 pairs are exact
        // 45 degree diagonals.
        var cases = new (Vector2 v, EasyTouch.DetectionTarget d)[] {
            (new Vector2(0, -200), EasyTouch.DetectionTarget.Down), (new Vector2(-200, 20), EasyTouch.DetectionTarget.Left),
            (new Vector2(200, 0), EasyTouch.DetectionTarget.Right), (new Vector2(150, 150), EasyTouch.DetectionTarget.UpRight),
            (new Vector2(-150, -150), EasyTouch.DetectionTarget.DownLeft), (new Vector2(150, -150), EasyTouch.DetectionTarget.DownRight),
            (new Vector2(-150, 150), EasyTouch.DetectionTarget.UpLeft) };
        foreach (var c in cases)
        {
            // The extra frame after each release keeps one case's swipe from running into the
            // next.
            Down(0, 400, 400); Move(0, 400 + c.v.x, 400 + c.v.y); Up(0); Host.Frame();
            Assert.Equal(c.d, Last("SwipeEnd").swipe);
        }
        EasyTouch.SetDirectionThreshold(0.5f);   // DirectionThreshold: with 0.5 a diagonal counts as its vertical axis
        Down(0, 400, 400); Move(0, 550, 550); Up(0);
        Assert.Equal(EasyTouch.DetectionTarget.Up, Last("SwipeEnd").swipe);
    }

    [Fact]
    public void TwoFingerDragOnAnObjectThenTapAndCancel()
    {
        GameObject cube = Build();
        // Both fingers, at 500 and 580 px, lie inside the cube's 457 to 623 px span, so the
        // two-finger drag picks the cube.
        Down(0, 500, 960); Down(1, 580, 960);
        // Two upward moves of 40 px each add up to a swipe vector of (0,80).
        MoveBoth(0, 40, 0, 40); MoveBoth(0, 40, 0, 40); UpBoth();
        List<string> two = Names.Where(n => n.Contains("2Fingers")).Distinct().ToList();
        Assert.Equal(new[] { "TouchStart2Fingers", "DragStart2Fingers", "SwipeStart2Fingers", "Drag2Fingers", "Swipe2Fingers", "DragEnd2Fingers", "TouchUp2Fingers" }, two);
        Assert.Same(cube, Last("Drag2Fingers").pickedObject);
        Assert.Equal(EasyTouch.DetectionTarget.Up, Last("DragEnd2Fingers").swipe);
        Assert.Equal(new Vector2(0, 80), Last("DragEnd2Fingers").swipeVector);
        Assert.Equal(2, Last("DragEnd2Fingers").touchCount);

        log.Clear();
        // Both fingers land and lift within one frame, which makes a two-finger tap; Skip(1) drops
        // the TouchStart2Fingers that comes first.
        Down(0, 100, 100); Down(1, 300, 100); Input.EndTouch(0); Input.EndTouch(1); Host.Frame();
        Assert.Equal(new[] { "SimpleTap2Fingers", "TouchUp2Fingers" }, Names.Where(n => n.Contains("2Fingers")).Skip(1));

        log.Clear();   // lifting one of two fingers cancels the two-finger gesture
        // Lifting only finger 1 while finger 0 stays down raises Cancel2Fingers.
        Down(0, 100, 100); Down(1, 300, 100); Up(1); Host.Frame();
        Assert.Contains("Cancel2Fingers", Names);
    }

    [Fact]
    public void PinchInAndOutFollowTheFingerSpacing()
    {
        Build();
        // A 90 degree threshold keeps the horizontal spreading from starting a twist.
        EasyTouch.SetMinTwistAngle(90f);   // the twist angle needed before a twist starts
        Down(0, 100, 100); Down(1, 300, 100);
        // The spacing grows from 200 to 260 px, so deltaPinch is 60.
        MoveBoth(-30, 0, 30, 0);
        Assert.Equal(new[] { "PinchOut", "Pinch" }, Names.Where(n => n.StartsWith("Pinch")));
        Assert.Equal(60f, Last("PinchOut").deltaPinch, 3);
        // The spacing goes from 260 to 320, then down to 280: Pinch reports −40 and PinchIn
        // reports its size, 40.
        MoveBoth(-30, 0, 30, 0); MoveBoth(20, 0, -20, 0);
        Assert.Equal(40f, Last("PinchIn").deltaPinch, 3);
        Assert.Equal(-40f, Last("Pinch").deltaPinch, 3);
        UpBoth();
        Assert.Equal(new[] { "PinchOut", "Pinch", "PinchOut", "Pinch", "PinchIn", "Pinch", "PinchEnd" }, Names.Where(n => n.StartsWith("Pinch")));
        Assert.DoesNotContain("DragEnd2Fingers", Names);
    }

    [Fact]
    public void TwistGivesTheSignedAngle()
    {
        Build();
        // A huge minimum two-finger time stops a pinch from starting.
        EasyTouch.instance.minTwoFingerTime = 1000f;   // no pinch
        Down(0, 100, 500); Down(1, 300, 500);
        // The line between the fingers turns from (200,0) to (200,100), and atan(100/200) is
        // 26.565 degrees.
        MoveBoth(0, -50, 0, 50);
        Assert.Equal(26.565f, Last("Twist").twistAngle, 2);
        // Reversing the finger offsets turns the line the other way, which gives a negative angle.
        MoveBoth(0, 100, 0, -100);
        Assert.True(Last("Twist").twistAngle < 0);
        UpBoth();
        Assert.Equal(new[] { "Twist", "Twist", "TwistEnd" }, Names.Where(n => n.StartsWith("Twist")));
        Assert.Empty(Names.Where(n => n.StartsWith("Pinch")));
    }

    [Fact]
    public void PickingGoesThroughEveryCameraInTheList()
    {
        Build();
        Camera main = Camera.main;
        // The second cube at x = 100 is in front of the second camera, which stands at
        // (100,0,-10).
        var other = new GameObject("Other"); other.AddComponent<BoxCollider>(); other.transform.position = new Vector3(100, 0, 0);
        var cam2 = new GameObject("Camera 2").AddComponent<Camera>(); cam2.transform.position = new Vector3(100, 0, -10);
        Tap(540, 960);
        Assert.Equal("Cube", Last("SimpleTap").pickedObject.name);

        // With the main camera disabled, the centre tap picks nothing until cam2 is added at index
        // 1 of the camera list.
        main.enabled = false;   // the main camera now sees nothing, the second one the other cube
        Tap(540, 960);
        Assert.Null(Last("SimpleTap").pickedObject);
        EasyTouch.AddCamera(cam2);
        Tap(540, 960);
        Assert.Same(other, Last("SimpleTap").pickedObject);
        Assert.Same(cam2, Last("SimpleTap").pickedCamera);
        Assert.Same(cam2, EasyTouch.GetCamera(1));
        EasyTouch.RemoveCamera(cam2);
        Tap(540, 960);
        Assert.Null(Last("SimpleTap").pickedObject);

        // New GameObjects sit on layer 0, so a mask of only layer 8 excludes the cube.
        EasyTouch.SetPickLayerMask(1 << 8);   // only layer 8 is picked
        main.enabled = true;
        Tap(540, 960);
        Assert.Null(Last("SimpleTap").pickedObject);
    }

    [Fact]
    public void TouchOverAUiElementIsSentAsUiEvents()
    {
        Build();
        new GameObject("EventSystem").AddComponent<EventSystem>();
        // The button at (100,100) under a canvas lies below the touch point, so the touch is
        // routed as UI events.
        var canvas = new GameObject("Canvas", typeof(RectTransform)).AddComponent<Canvas>();
        var button = new GameObject("Button", typeof(RectTransform));
        button.transform.SetParent(canvas.transform, false);
        button.AddComponent<Image>();
        button.transform.position = new Vector3(100, 100, 0);
        Down(0, 100, 100); Up(0);
        Assert.Equal(new[] { "OverUIElement", "OverUIElement", "OverUIElement", "UIElementTouchUp" }, Names);
        Assert.Same(button, Last("UIElementTouchUp").pickedUIElement);
        Assert.True(Last("UIElementTouchUp").isOverGui);
        // HasTouch is false by the time of the up event, while a gesture taken during the hold
        // still has it.
        Assert.True(Last("UIElementTouchUp").HasTouch() == false);   // the finger is gone by then

        log.Clear();
        Down(0, 100, 100);
        Assert.True(Last("OverUIElement").HasTouch());
        Assert.Same(button, EasyTouch.GetPickedObject(0, false));
        Up(0); Host.Run(0.6f);

        log.Clear();   // with GUI picking off, the same touch raises the plain events
        // With GUI picking off, the plain tap events fire, yet isOverGui still reports the button.
        EasyTouch.SetEnableGuiPick(false);
        Tap(100, 100);
        Assert.Equal(new[] { "TouchStart", "SimpleTap", "TouchUp" }, Names);
        Assert.True(Last("SimpleTap").isOverGui);
    }

    [Fact]
    public void CurrentGestureAndTouchCountCanBePolled()
    {
        Build();
        Assert.Equal(EasyTouch.GestureType.None, EasyTouch.current.type);
        Down(0, 100, 100);
        Assert.Equal(1, EasyTouch.GetTouchCount());
        Assert.Equal(EasyTouch.GestureType.TouchStart, EasyTouch.current.type);
        // The TouchDown queued with the start frame is reported first, and the SwipeStart appears
        // one frame later.
        Move(0, 100, 300);   // one gesture a frame: the TouchDown queued with the start, then this frame's SwipeStart
        Assert.Equal(EasyTouch.GestureType.TouchDown, EasyTouch.current.type);
        Host.Frame();
        Assert.Equal(EasyTouch.GestureType.SwipeStart, EasyTouch.current.Type);
        // 0.2 seconds after release no touches remain and the current gesture is back to None.
        Up(0); Host.Run(0.2f);
        Assert.Equal(0, EasyTouch.GetTouchCount());
        Assert.Equal(EasyTouch.GestureType.None, EasyTouch.current.type);
    }

    [Fact]
    public void TheMouseStandsInForTouchesAndAltMirrorsASecondFinger()
    {
        Build();
        // A held mouse button dragged 200 px acts as a single-finger swipe.
        Input.SetMouse(new Vector2(100, 100), true); Host.Frame();
        Input.SetMouse(new Vector2(100, 300), true); Host.Frame();
        Input.SetMouse(new Vector2(100, 300), false); Host.Frame();
        Assert.Equal(new[] { "TouchStart", "SwipeStart", "Swipe", "SwipeEnd", "TouchUp" }, Names.Distinct());

        log.Clear();   // Alt mirrors the mouse around the screen centre: moving out spreads the two fingers
        // The mouse at 440 px is 100 px left of the 540 px centre, so Alt mirrors it to 640.
        // Moving to 340 puts the mirror at 740, and the spacing grows from 200 to 400: a PinchOut.
        Input.SetMouse(new Vector2(440, 960), true); Host.Frame();
        Input.HoldKey(KeyCode.LeftAlt); Host.Frame();
        Input.SetMouse(new Vector2(340, 960), true); Host.Frame();
        Assert.Contains("TouchStart2Fingers", Names);
        Assert.Contains("PinchOut", Names);
    }

    public class Receiver : MonoBehaviour
    {
        public List<object> Got = new List<object>();
        /// <summary>
        /// Records each value a trigger sends, in the order it arrives.
        /// </summary>
        public void OnTapped(object value) { Got.Add(value); }
    }

    [Fact]
    public void TriggerReceiverSendsItsMessageWithTheParameter()
    {
        GameObject cube = Build();
        var trigger = cube.AddComponent<EasyTouchTrigger>();
        var receiver = cube.AddComponent<Receiver>();
        // The new receiver is the first in the list, so index 0 configures it to call OnTapped
        // with the tap position.
        trigger.AddReceiver(EasyTouch.GestureType.SimpleTap);
        trigger.receivers[0].methodName = "OnTapped";
        trigger.receivers[0].parameter = EasyTouchTrigger.ParameterType.Position;
        Tap(100, 100);
        // A tap off the cube must not reach the cube's own trigger.
        Assert.Empty(receiver.Got);   // restricted to gestures on its own object
        Tap(540, 960);
        Assert.Equal(new object[] { new Vector2(540, 960) }, receiver.Got);
        // Disabled by name, the receiver ignores the next tap, so only one value remains.
        trigger.SetReceiverEnabled(trigger.receivers[0].name, false);
        Tap(540, 960);
        Assert.Single(receiver.Got);
    }

    [Fact]
    public void QuickSwipeMovesItsObjectAlongItsAxis()
    {
        GameObject cube = Build();
        var quick = new GameObject("Quick").AddComponent<QuickSwipe>();
        quick.ActionMode = QuickBase.MoveMode.Translate;
        quick.ActionAxis = QuickBase.AxisKind.X;
        quick.SpeedMultiplier = 0.01f;
        // The net movement is 200 px on x and 0 on y (up 20, then back down), and 200 × 0.01 gives
        // 2 units along x.
        Down(0, 100, 100); Move(0, 200, 120); Move(0, 300, 100); Up(0);
        Assert.Equal(2f, quick.transform.position.x, 3);
        Assert.Equal(0f, quick.transform.position.y, 3);
    }
}
