/*
 * Drives the EasyTouch demo scripts in the touch scene with finger commands (down, move, up, run)
 * and checks what the scripts change: colours, texts, transforms, sibling order and EasyTouch
 * settings. Touch coordinates are screen pixels placed by the layout in the class summary; world
 * positions are expected from Camera.main.ScreenToWorldPoint at depth 5, and UI panels at pixel
 * positions. The helpers find objects by name across every root's hierarchy and read their colour,
 * Text or TextMesh. Gestures are often separated by "run 1" so one gesture is finished before the
 * next starts, and expected scales and angles are worked out from how far the fingers move.
 */
using System.Linq;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The gesture demo scripts in the `touch` scene, driven by touch lines. Main camera at z=-20
/// (83 px per unit at the cubes); cubes: TouchMe (150,1780), TapMe (400,1780), DoubleTapMe (650,1780),
/// TwoTapMe (900,1780), TwoDoubleTapMe (150,1530), TwoTouchMe (400,1530), PinchMe (650,1530),
/// TwistMe (900,1530), SelectCube1 (150,1260), ActionCube (650,1260), the layer stack (900,1260),
/// CubeA/CubeB (150,1000); panels UIDrag (180,780), UIPinch (540,780), UITwist (900,780),
/// ETWindow (180,520), UIWindow (540,520); empty space around (850,350).</summary>
public class TouchDemoTests : EngineTest
{
    /// <summary>
    /// Executes each line as one Program command, in the order given.
    /// </summary>
    static void Lines(params string[] lines) { foreach (string l in lines) Program.Execute(l); }
    static GameObject Obj(string name)
    {
        // Gives the first object with that name anywhere under the roots, or null, on which
        // Colour, Label and Mesh then fail.
        return Host.Roots().SelectMany(r => r.transform.SelfAndDescendants()).Select(t => t.gameObject).FirstOrDefault(g => g.name == name);
    }
    /// <summary>
    /// Untouched cubes are white, so the tests use white as the unchanged state.
    /// </summary>
    static Color Colour(string name) { return Obj(name).GetComponent<Renderer>().material.color; }
    static string Label(string name) { return Obj(name).GetComponent<Text>().text; }
    /// <summary>
    /// Reads the first TextMesh on the object itself or its children.
    /// </summary>
    static string Mesh(string name) { return Obj(name).GetComponentInChildren<TextMesh>().text; }
    /// <summary>
    /// All FingerTouch markers present in the scene at the time of the call.
    /// </summary>
    static FingerTouch[] Markers() { return Object.FindObjectsOfType<FingerTouch>(); }
    /// <summary>Turns the behaviours off and on again, as a UI that hides and shows them does.</summary>
    static void OffAndOn(params MonoBehaviour[] behaviours) { foreach (MonoBehaviour b in behaviours) { b.enabled = false; b.enabled = true; } }

    [Fact]
    public void TouchedAndTappedCubesChangeColourAndTheHeldOnesRestoreOnRelease()
    {
        Program.Start("touch");
        // The finger is held 0.2 s before the colour is checked.
        Lines("down 0 150 1780", "run 0.2");
        Assert.NotEqual(Color.white, Colour("TouchMe"));
        string held = Mesh("TouchMe");
        Lines("up 0");
        Assert.Equal(Color.white, Colour("TouchMe"));
        // The text's first 20 characters differ after release, so the held text has been replaced.
        Assert.NotEqual(held.Substring(0, 20), Mesh("TouchMe").Substring(0, 20));

        // A tap on TapMe, then after a second a single tap on DoubleTapMe.
        Lines("down 0 400 1780", "up 0", "run 1", "down 0 650 1780", "up 0");
        Assert.NotEqual(Color.white, Colour("TapMe"));
        Assert.Equal(Color.white, Colour("DoubleTapMe"));   // one tap is not a double tap
        // The second tap completes the double tap, and the final second lets it finish.
        Lines("down 0 650 1780", "up 0", "run 1");
        Assert.NotEqual(Color.white, Colour("DoubleTapMe"));

        // Two fingers 60 px apart, either side of TwoTapMe's centre at 900, tap together.
        Lines("down 0 870 1780", "down 1 930 1780", "up 0", "up 1", "run 1");
        Assert.NotEqual(Color.white, Colour("TwoTapMe"));
        Lines("down 0 120 1530", "down 1 180 1530", "up 0", "up 1");
        Assert.Equal(Color.white, Colour("TwoDoubleTapMe"));
        Lines("down 0 120 1530", "down 1 180 1530", "up 0", "up 1", "run 1");
        Assert.NotEqual(Color.white, Colour("TwoDoubleTapMe"));

        // Holding two fingers for 1.5 s changes the colour and replaces the "Hello World" text.
        Lines("down 0 370 1530", "down 1 430 1530", "run 1.5");
        Assert.NotEqual(Color.white, Colour("TwoTouchMe"));
        Assert.NotEqual("Hello World", Mesh("TwoTouchMe"));
        Lines("up 0", "up 1");
        Assert.Equal(Color.white, Colour("TwoTouchMe"));
    }

    [Fact]
    public void SwipesMoveTheirTargetsAndShowDirectionVectorAndAngle()
    {
        Program.Start("touch");
        // One finger moves 120 px up over empty space; the trail follows the finger at depth 5.
        Lines("down 0 850 300", "move 0 850 350", "move 0 850 420");
        Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(850, 420, 5)), Obj("Trail").transform.position);
        Lines("up 0");
        // The label holds the direction name followed by the swipe vector (0, 1), and ends with
        // the angle 90 in the format the test gives.
        Assert.Contains("Up" + CipherStrings.Decrypt("BgFEOHzmSywQUDNWWX/xQA4qmKAkXumh71mPrkxPOfWNzD48bDR7Z8Q+Jyt2A6tRxt/6jzxq/G4xh2we5MbHL5+HlmcvuowWqkJiYaGBPY15Mp09ca7/AFx7mayKr5ZyCUXlBAckmkepSd3Y9QMPLvPwSj9AZAzkdw+MZ8MjESw=", true) + new Vector2(0, 1), Label("SwipeText"));
        Assert.EndsWith(90f.ToString(CipherStrings.Decrypt("gyiMXcMx2LZbUVdnvAEomnx88ag4HpAFLsSLA50ELdwbjLBMRWknk9Qj28rMV4R7aVln9KoQjNMN5++eSaS+meo4umrcZnw/Ph3Ef6YTDun0pYLGhrFm35W4Z+s4nd6nmhwxHGm6KCs6LJAm8zP/ceIe4slQ2TyCWpoL7Y9sJKw=", true)), Label("SwipeText"));

        // Two fingers 100 px apart move 200 px left together; the target sits at their midpoint,
        // (550 + 650) / 2 = 600, after the last step.
        Lines("down 0 750 300", "down 1 850 300", "move 0 650 300 1 750 300", "move 0 550 300 1 650 300");
        Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(600, 300, 5)), Obj("TwoSwipeTarget").transform.position);
        Lines("up 0", "up 1");
        Assert.Contains("Left", Label("TwoSwipeText"));
        // Vector2's own ToString gives the expected direction text.
        Assert.Contains(new Vector2(-1, 0).ToString(), Label("TwoSwipeText"));
    }

    [Fact]
    public void PinchScalesAndTwistTurnsEachSwitchingTheOtherOff()
    {
        Program.Start("touch");
        EasyTouch et = EasyTouch.instance;
        // The gap widens 60 → 100 → 140 px, and the expected scale is 2.5 + 2 × 40/60 ≈ 3.833.
        Lines("down 0 620 1530", "down 1 680 1530", "move 0 600 1530 1 700 1530", "move 0 580 1530 1 720 1530");
        Assert.Equal(2.5f + 2 * 40f / 60f, Obj("PinchMe").transform.localScale.x, 3);
        Assert.False(et.enableTwist);   // twist off while the pinch runs
        Lines("up 0", "up 1");
        // On release the scale returns to 2.5 and twist is switched back on.
        Assert.Equal(2.5f, Obj("PinchMe").transform.localScale.x);
        Assert.True(et.enableTwist);

        // The pair's angle goes 10°, 20°, 30° over the three moves; only the last 10° is applied
        // because the twist begins at that step.
        Lines("down 0 870 1530", "down 1 930 1530", "move 0 870.5 1524.8 1 929.5 1535.2", "move 0 871.8 1519.7 1 928.2 1540.3", "move 0 874 1515 1 926 1545");
        Assert.Equal(10f, Obj("TwistMe").transform.rotation.eulerAngles.z, 0);   // the twist starts in the last step
        Assert.False(et.enablePinch);   // pinch off while the twist runs
        Assert.Equal(2.5f, Obj("TwistMe").transform.localScale.x);
        Lines("up 0", "up 1");
        Assert.Equal(Quaternion.identity, Obj("TwistMe").transform.rotation);
        Assert.True(et.enablePinch);
    }

    [Fact]
    public void PickingOrderFollowsTheCameraList()
    {
        Program.Start("touch");
        // The second camera is turned on, then CubeA/CubeB are touched where both cameras see a
        // cube.
        Lines("run", "call MultiCameraUI SetSecondCameraState true", "down 0 150 1000");
        Assert.EndsWith("Main Camera", Label("CameraText"));   // both cameras see a cube there: the first listed wins
        // Disabling and enabling the first camera moves it behind the second in the list.
        Lines("up 0", "call MultiCameraUI SetFirstCameraEnabled false", "call MultiCameraUI SetFirstCameraEnabled true", "run 1", "down 0 150 1000");
        Assert.EndsWith("SecondCamera", Label("CameraText"));   // the main camera now comes second
        // With camera 2 removed, only the main camera picks.
        Lines("up 0", "call MultiCameraUI AddRemoveCamera2 false", "run 1", "down 0 150 1000");
        Assert.EndsWith("Main Camera", Label("CameraText"));
    }

    [Fact]
    public void LayerTogglesAddAndRemoveOneBitAndTheNearestPickableLayerWins()
    {
        Program.Start("touch");
        Lines("call MultiLayerUI SetLayer10 true", "call MultiLayerUI Layer1 true", "call MultiLayerUI SetLayer9 true");
        // Layers 10, 8 (the Layer1 toggle) and 9 are added to layer 0: 1 + 256 + 512 + 1024 =
        // 1793.
        Assert.Equal(1 | 1 << 8 | 1 << 9 | 1 << 10, (int)EasyTouch.GetPickLayerMask());
        Lines("down 0 900 1260", "up 0");
        Assert.Equal("", Label("LayerText"));
        // A second touch at the layer stack names Layer8Cube, the nearest pickable layer.
        Lines("down 0 900 1260");
        Assert.Contains("Layer8Cube", Label("LayerText"));
        // Layer1 off twice removes bit 8 once, so the toggle clears the bit rather than flipping
        // it.
        Lines("up 0", "call MultiLayerUI Layer1 false", "call MultiLayerUI Layer1 false", "run 1", "down 0 900 1260");
        Assert.Equal(1 | 1 << 9 | 1 << 10, (int)EasyTouch.GetPickLayerMask());
        // With layer 8 gone, the nearest pickable cube is the one on layer 9.
        Assert.Contains("Layer9Cube", Label("LayerText"));

        // Re-picking on (the secondary toggle): no second pick. Auto-select off: the event carries
        // no object (and MutliFingersScreenTouch places a marker there).
        Lines("up 0", "call MultiLayerUI SetAutoSelectSecondary true", "run 1", "down 0 900 1260");
        Assert.True(EasyTouch.IsRepickOnEachEvent());
        Assert.Contains("Layer9Cube", Label("LayerText"));
        Assert.Equal("", Label("LayerText2"));
        Lines("up 0", "call MultiLayerUI SetAutoSelect false", "run 1", "down 0 900 1260");
        // Without auto-select the label no longer names the cube.
        Assert.DoesNotContain("Layer9Cube", Label("LayerText"));
    }

    [Fact]
    public void ATouchOnEmptySpacePlacesAMarkerPerFingerThatFollowsItAndGoesOnDoubleTap()
    {
        Program.Start("touch");
        OffAndOn(Object.FindObjectOfType<MutliFingersScreenTouch>());   // still one marker a touch
        Lines("down 0 800 350", "down 1 950 350");
        // One marker per finger, each labelled with its finger index.
        Assert.Equal(new[] { "0", "1" }, Markers().Select(m => m.GetComponentInChildren<TextMesh>().text).OrderBy(t => t));
        FingerTouch first = Markers().Single(m => m.activeFingerIndex == 0);
        // A marker is placed at its finger's point at depth 5.
        Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(800, 350, 5)), first.transform.position);
        Lines("move 0 800 450 1 950 450", "move 0 800 500 1 950 500");
        // The marker follows finger 0 to its last point.
        Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(800, 500, 5)), first.transform.position);
        Lines("up 0", "up 1", "run 1");
        // Lifting the fingers leaves both markers in place.
        Assert.Equal(2, Markers().Length);
        // A double tap on finger 0's marker, now at (800, 500), removes it and leaves one.
        Lines("down 0 800 500", "up 0", "down 0 800 500", "up 0");
        Assert.Single(Markers());
    }

    [Fact]
    public void AMarkerMovesOnlyWithTheFingerThatOwnsIt()
    {
        Program.Start("touch");
        // A tap on empty space leaves one marker that no finger owns (-1).
        Lines("down 0 800 350", "up 0", "run 1");
        FingerTouch marker = Markers().Single();
        Assert.Equal(-1, marker.activeFingerIndex);
        Lines("down 3 950 350", "down 2 800 350");   // finger 2 takes it; finger 3's swipe leaves it
        Assert.Equal(2, marker.activeFingerIndex);
        Vector3 at = marker.transform.position;
        Lines("move 3 950 450", "move 3 950 500");
        Assert.Equal(at, marker.transform.position);
        Lines("move 2 800 420", "move 2 800 480");
        Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(800, 480, 5)), marker.transform.position);
        // Lifting the other finger keeps the claim; only lifting the owner resets it to -1.
        Lines("up 3");
        Assert.Equal(2, marker.activeFingerIndex);
        Lines("up 2");
        Assert.Equal(-1, marker.activeFingerIndex);
    }

    [Fact]
    public void TheGlobalLabelSaysWhetherATouchIsOnUiAnObjectOrNothing()
    {
        Program.Start("touch");
        // (540, 520) is over the UIWindow panel.
        Lines("down 0 540 520");
        Assert.Contains("UIWindow", Label("GlobalText"));
        Lines("up 0");
        Assert.Equal("", Label("GlobalText"));
        Lines("down 0 400 1780");
        string onObject = Label("GlobalText");
        // Touches on TapMe and on empty space both give text, and the two texts differ.
        Lines("up 0", "down 0 850 350");
        string onNothing = Label("GlobalText");
        Assert.NotEqual("", onObject);
        Assert.NotEqual("", onNothing);
        Assert.NotEqual(onObject, onNothing);
        Lines("up 0", "call UICompatibility SetUiCompatibilityActive true", "down 0 540 520");   // over UI: OverUIElement
        Assert.Contains("UIWindow", Label("GlobalText"));
        Lines("up 0");
        // Release clears the label again.
        Assert.Equal("", Label("GlobalText"));
    }

    [Fact]
    public void UiPanelsAreDraggedScaledTurnedAndBroughtToTheFront()
    {
        Program.Start("touch");
        OffAndOn(Obj("UIDrag").GetComponent<UIDrag>(), Obj("ETWindow").GetComponent<ETWindow>(), Obj("UIPinch").GetComponent<UIPinch>(), Obj("UITwist").GetComponent<UITwist>());   // each still acts once a touch
        // The panel moves by the finger's offset, 180,780 + (50, 20) = 230,800.
        Lines("down 0 180 780", "move 0 200 800", "move 0 230 800", "up 0");
        Assert.Equal(new Vector3(230, 800, 0), Obj("UIDrag").transform.position);
        // Being dragged makes it the last sibling, drawn on top.
        Assert.Equal(Obj("UIDrag").transform.parent.childCount - 1, Obj("UIDrag").transform.GetSiblingIndex());
        // ETWindow moves by (-30, -20) from 180,520 to 150,500.
        Lines("down 0 180 520", "move 0 150 500", "up 0");
        Assert.Equal(new Vector3(150, 500, 0), Obj("ETWindow").transform.position);
        Assert.Equal(Obj("ETWindow").transform.parent.childCount - 1, Obj("ETWindow").transform.GetSiblingIndex());
        // UIWindow moves by (40, 40) from 540,520 to 580,560.
        Lines("down 0 540 520", "move 0 560 540", "move 0 580 560", "up 0");
        Assert.Equal(new Vector3(580, 560, 0), Obj("UIWindow").transform.position);
        Assert.Equal(Obj("UIWindow").transform.parent.childCount - 1, Obj("UIWindow").transform.GetSiblingIndex());

        // The gap widens from 60 to 100 px: x scale 1 + 40/60 ≈ 1.667, while z stays 1.
        Lines("down 0 510 780", "down 1 570 780", "move 0 490 780 1 590 780", "up 0", "up 1");
        Assert.Equal(1 + 40f / 60f, Obj("UIPinch").transform.localScale.x, 3);
        Assert.Equal(1f, Obj("UIPinch").transform.localScale.z);
        // The same 10°, 20°, 30° finger turn as the TwistMe step, so only the last 10° applies.
        Lines("down 0 870 780", "down 1 930 780", "move 0 870.5 774.8 1 929.5 785.2", "move 0 871.8 769.7 1 928.2 790.3", "move 0 874 765 1 926 795", "up 0", "up 1");
        Assert.Equal(10f, Obj("UITwist").transform.rotation.eulerAngles.z, 0);
    }

    [Fact]
    public void UiDragFollowsOnlyTheFingerThatClaimedIt()
    {
        Program.Start("touch");
        Lines("down 0 150 780", "down 1 220 780", "move 0 150 800 1 220 800");   // two fingers drag it by their middle
        // Both fingers rise 20 px, taking the panel from 180,780 to 180,800.
        Assert.Equal(new Vector3(180, 800, 0), Obj("UIDrag").transform.position);
        Lines("up 0", "move 1 240 800", "move 1 260 800");   // finger 0 claimed it; finger 1 alone does not drag it
        Assert.Equal(new Vector3(180, 800, 0), Obj("UIDrag").transform.position);
        // After a pause finger 1 alone claims it and moves (30, -10), from 180,800 to 210,790.
        Lines("up 1", "run 1", "down 1 200 800", "move 1 230 790");
        Assert.Equal(new Vector3(210, 790, 0), Obj("UIDrag").transform.position);
        Lines("down 0 400 1100", "up 0", "move 1 250 790");   // another finger's release leaves the claim
        // Finger 1's further 20 px move gives 230,790.
        Assert.Equal(new Vector3(230, 790, 0), Obj("UIDrag").transform.position);
    }

    [Fact]
    public void TheTogglesChangeTheSettingTheyName()
    {
        Program.Start("touch");
        // UI compatibility is enabled before the drag is tried.
        Lines("call UICompatibility SetUiCompatibilityEnabled true", "down 0 180 780", "move 0 200 800", "up 0");
        Assert.True(EasyTouch.instance.EnableGuiPick);
        Assert.Equal(new Vector3(180, 780, 0), Obj("UIDrag").transform.position);   // touches over UI are left to the UI
        Lines("call UICompatibility SetUiCompatibilityActive false", "run 1");
        Assert.False(EasyTouch.instance.EnableGuiPick);

        // Two fingers either side of TwoTapMe: only the one-finger method (a pick at their middle) finds it.
        Lines("down 0 800 1780", "down 1 1000 1780", "up 0", "up 1", "run 1");
        Assert.Equal(Color.white, Colour("TwoTapMe"));
        // The direct toggle on and the two-finger toggle off select the one-finger method.
        Lines("call TooglePickMethodUI SetPickMethodDirect true", "call TooglePickMethodUI SetPickMethod2Finger false");
        Assert.Equal(EasyTouch.PickMethod.OneFinger, EasyTouch.instance.twoFingerPickMethod);
        Lines("down 0 800 1780", "down 1 1000 1780", "up 0", "up 1", "run 1");
        Assert.NotEqual(Color.white, Colour("TwoTapMe"));
        // Turning the two-finger toggle back on restores that method.
        Lines("call TooglePickMethodUI SetPickMethod2Finger true");
        Assert.Equal(EasyTouch.PickMethod.TwoFinger, EasyTouch.instance.twoFingerPickMethod);
    }

    [Fact]
    public void RtsScriptsPanBySwipeZoomByPinchAndTurnByTwist()
    {
        Program.Start("touch");
        Color unselected = Colour("SelectCube1");
        Lines("down 0 150 1260", "up 0", "run 1");
        Assert.Equal(unselected, Colour("SelectCube1"));   // selection needs a hidden name
        // A one-finger swipe of 216 px right moves both RTS objects to x = -0.2.
        Lines("down 0 850 300", "move 0 958 300", "move 0 1066 300", "up 0", "run 1");
        Assert.Equal(new Vector3(-0.2f, 0, 0), Obj("RTSCamera").transform.position);
        Assert.Equal(new Vector3(-0.2f, 0, 0), Obj("RTS_NewSyntaxe").transform.position);

        // Two fingers moving 192 px up leave the position unchanged.
        Lines("down 0 750 300", "down 1 850 300", "move 0 750 492 1 850 492", "up 0", "up 1", "run 1");
        Assert.Equal(new Vector3(-0.2f, 0, 0), Obj("RTS_NewSyntaxe").transform.position);   // two fingers: no pan

        // Both RTS scripts zoom the main camera: the gap widens by 60 px and the field of view
        // becomes 60 + 60/60 + 60 × 10/60 = 71.
        Lines("down 0 620 350", "down 1 680 350", "move 0 590 350 1 710 350", "up 0", "up 1", "run 1");
        Assert.Equal(60f + 60f / 60f + 60f * 10 / 60f, Camera.main.fieldOfView, 3);
        // The same 10°, 20°, 30° finger turn gives 10° about y for both RTS objects.
        Lines("down 0 870 350", "down 1 930 350", "move 0 870.5 344.8 1 929.5 355.2", "move 0 871.8 339.7 1 928.2 360.3", "move 0 874 335 1 926 365", "up 0", "up 1", "run 1");
        Assert.Equal(10f, Obj("RTSCamera").transform.rotation.eulerAngles.y, 0);
        Assert.Equal(10f, Obj("RTS_NewSyntaxe").transform.rotation.eulerAngles.y, 0);

        // Once both objects are destroyed, the same pinch must leave the field of view at 71.
        Object.Destroy(Obj("RTSCamera"));
        Object.Destroy(Obj("RTS_NewSyntaxe"));
        Lines("run", "down 0 620 350", "down 1 680 350", "move 0 590 350 1 710 350", "up 0", "up 1", "run 1");
        Assert.Equal(71f, Camera.main.fieldOfView, 2);   // no handler left behind
    }

    [Fact]
    public void TheTriggerCallsSimpleActionExampleForColourValueScaleAndText()
    {
        Program.Start("touch");
        // A tap on ActionCube changes its colour.
        Lines("down 0 650 1260", "up 0", "run 1");
        Assert.NotEqual(Color.white, Colour("ActionCube"));
        // After a 1.5 s hold the cube's text begins with the text the test checks below.
        Lines("down 0 650 1260", "run 1.5");
        string held = Mesh("ActionCube");
        Assert.StartsWith(CipherStrings.Decrypt("Nv8C7MZy3e4SyU3NceA2FyNoinf1U22avdr+gHqvDRJdMQpa173dbJtKu5f2Wsc3wFPMSXCrmu+qkRgXm4MT3776D6T//KfY+iHSOLLBWBOXaq4WSkSyxZ5nLlyV11DsBQsmUwWeIU6u8HfrK7RI0zac7eSVv6/knJldK7Wp3Ik=", true), held);
        Lines("run 0.5");
        Assert.NotEqual(held, Mesh("ActionCube"));   // the time pressed goes on
        // A swipe up from the cube ends its text with "Up" and starts it with 90 in the format the
        // test gives.
        Lines("up 0", "run 1", "down 0 650 1260", "move 0 650 1300", "move 0 650 1350", "up 0");
        Assert.EndsWith("Up", Mesh("ActionCube"));
        Assert.StartsWith(90f.ToString(CipherStrings.Decrypt("LGpabZl3KdPlJBiIztGigUp/wf37bV0NoNMIUczimgmPmrh5ACsK+5jVwxsdhD2+hgrAZ99MAiebioxVaN08S7QtF+PvhwJD1IUlmPvRNn0vmQKvF0og6Tzo/wNl88t4JiEaCw6wJDKPUhY4nPwv+et/YwTOnqE3eSA/RmtyBjw=", true)), Mesh("ActionCube"));

        // Two fingers moving 80 px up over empty space scale the cube to 2.8.
        Lines("run 1", "down 0 750 300", "down 1 850 300", "move 0 750 340 1 850 340", "move 0 750 380 1 850 380", "up 0", "up 1", "run 1");
        Assert.Equal(2.8f, Obj("ActionCube").transform.localScale.x, 3);
        // A double tap on the cube sets its scale back to 2.
        Lines("down 0 650 1260", "up 0", "down 0 650 1260", "up 0");
        Assert.Equal(2f, Obj("ActionCube").transform.localScale.x);
    }

    [Fact]
    public void LoadExamplesLoadsASceneByName()
    {
        Program.Start("touch");
        // A coloured TapMe and one marker are left for the reload to clear.
        Lines("down 0 400 1780", "up 0", "down 0 850 350", "up 0");
        Assert.NotEqual(Color.white, Colour("TapMe"));
        Assert.Single(Markers());
        // Reloading the touch scene by name brings back white cubes and removes every marker.
        Lines("call Examples LoadExample touch");
        Assert.Equal(Color.white, Colour("TapMe"));
        Assert.Empty(Markers());
        // An unknown scene name only logs a "couldn't be loaded" line.
        Lines("call Examples LoadLevel nowhere");
        Assert.Contains(Debug.Lines, l => l.Contains("couldn't be loaded"));
    }
}
