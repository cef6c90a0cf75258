/*
 * Checks the on-screen joystick, d-pad, touchpad, buttons and areas of the controls scene end to
 * end. Each test starts the scene, sends touch commands ("down", "move", "up" with a finger id and
 * a screen position) and frame runs ("run") as text lines, then reads the result through
 * ETCInput's static getters or from the labels of the receiver objects. Tuning calls made through
 * ETCInput before the frames run change how the same touches are answered.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The on-screen controls of the `controls` scene, driven by touches through the UI event system
/// (whose events arrive after LateUpdate, so a control reads a touch in the next frame). Joystick at
/// (250,400) radius 150, d-pad at (250,900), touchpad at (540,1500), buttons at (800,400) and (950,650).</summary>
public class ControlsTests : EngineTest
{
    /// <summary>
    /// Lines go through Program.Execute in the given order, so touch commands and frame runs
    /// interleave exactly as listed.
    /// </summary>
    static void Lines(params string[] lines) { foreach (string l in lines) Program.Execute(l); }
    /// <summary>
    /// Reads the text of a label that is a direct child of a receiver object found by name.
    /// </summary>
    static string Text(string receiver, string label) { return GameObject.Find(receiver).transform.Find(label).GetComponent<Text>().text; }

    [Fact]
    public void JoystickDragGivesAxesAndStatesAndReleaseReturnsToRest()
    {
        Program.Start("controls");
        // The touch lands on the joystick centre, and the second run is the frame in which the
        // joystick first reads it.
        Lines("run", "down 0 250 400", "run");
        Assert.True(ETCInput.GetAxisDown("Horizontal"));
        // 150 px right of the centre equals the radius, so Horizontal reads full scale 1.
        Lines("move 0 400 400", "run");
        Assert.Equal(1f, ETCInput.GetAxis("Horizontal"), 3);
        Assert.True(ETCInput.GetAxisDownRight("Horizontal"));
        // One frame later the state moves from down-right to pressed-right, and Vertical counts as
        // pressed while the finger stays on the joystick even at 0.
        Lines("run");
        Assert.True(ETCInput.GetAxisPressedRight("Horizontal"));
        Assert.True(ETCInput.GetAxisPressed("Vertical"));
        Assert.Equal(new Vector2(150, 0), ETCInput.GetControlJoystick("Joystick").thumb.anchoredPosition);
        // 75 px below the centre is half the radius, giving Vertical -0.5 with Horizontal back at
        // 0.
        Lines("move 0 250 325", "run");
        Assert.Equal((0f, -0.5f), (ETCInput.GetAxis("Horizontal"), ETCInput.GetAxis("Vertical")));
        Lines("up 0", "run");
        Assert.True(ETCInput.GetAxisUp("Horizontal"));
        Assert.Equal(Vector2.zero, ETCInput.GetControlJoystick("Joystick").thumb.anchoredPosition);
        // The up state lasts a single frame; after it Horizontal is neither up nor pressed.
        Lines("run");
        Assert.False(ETCInput.GetAxisUp("Horizontal") || ETCInput.GetAxisPressed("Horizontal"));
    }

    [Fact]
    public void GravityAndInertiaEaseTheReleasedAxisToRest()
    {
        Program.Start("controls");
        ETCInput.SetAxisGravity("Horizontal", 2f);
        ETCInput.SetAxisEnertia("Vertical", true);
        ETCInput.SetAxisInertia("Vertical", 0.2f);
        // The drag to (+150,+150) from the centre is about 212 px, past the radius; the checked
        // range fits axes of about 0.707 each, since gravity 2 per second over the 0.25 s after
        // release takes 0.5 off Horizontal, leaving about 0.21.
        Lines("run", "down 0 250 400", "move 0 400 550", "run 0.5", "up 0", "run 0.25");
        Assert.InRange(ETCInput.GetAxis("Horizontal"), 0.15f, 0.25f);
        // Vertical itself drops to 0 on release, while inertia keeps its speed value fading.
        Assert.Equal(0f, ETCInput.GetAxis("Vertical"));
        Assert.InRange(ETCInput.GetAxisSpeedValue("Vertical"), 0.1f, 1f);
        // Two more seconds bring both the Horizontal axis and the Vertical speed value to rest.
        Lines("run 2");
        Assert.Equal((0f, 0f), (ETCInput.GetAxis("Horizontal"), ETCInput.GetAxisSpeedValue("Vertical")));
    }

    [Fact]
    public void DPadGivesTheNearerMainDirectionWithTwoAxesAndDiagonalsWithFour()
    {
        Program.Start("controls");
        // (310,950) is (60,50) from the d-pad centre; the X offset is larger, so with two axes
        // only X reads 1.
        Lines("run", "down 0 310 950", "run");
        Assert.Equal((1f, 0f), (ETCInput.GetAxis("DPadX"), ETCInput.GetAxis("DPadY")));
        // After the axis count is switched, the next frame gives the diagonal (1,1) for the same
        // touch.
        ETCInput.SetDPadAxisCount("DPad", ETCBase.DPadAxisCount.FourAxis);
        Lines("run");
        Assert.Equal((1f, 1f), (ETCInput.GetAxis("DPadX"), ETCInput.GetAxis("DPadY")));
        // (180,900) is (-70,0) from the centre, so only the left direction is read.
        Lines("move 0 180 900", "run");
        Assert.Equal((-1f, 0f), (ETCInput.GetAxis("DPadX"), ETCInput.GetAxis("DPadY")));
    }

    [Fact]
    public void TouchPadGivesTheMovementOfEachFrameAndItsReceiverShowsIt()
    {
        Program.Start("controls");
        // Down and move both come before the same frame, so the first reading is the whole
        // movement of 30 right and 12 down.
        Lines("run", "down 0 540 1500", "move 0 570 1488", "run");
        Assert.Equal((30f, -12f), (ETCInput.GetAxis("TouchX"), ETCInput.GetAxis("TouchY")));
        Assert.Equal(new Vector2(30, -12).ToString(), Text("TouchPadEvents", "ValueLabel"));
        Assert.NotEmpty(Text("TouchPadEvents", "TopLabel"));
        // A frame with no movement reads 0 even though the finger is still down.
        Lines("run");
        Assert.Equal(0f, ETCInput.GetAxis("TouchX"));
        // The bottom label is checked right after the up command, without running a frame.
        Lines("up 0");
        Assert.NotEmpty(Text("TouchPadEvents", "BottomLabel"));
    }

    [Fact]
    public void ButtonIsHeldWithItsPressedLookAndRampsWithValueOverTime()
    {
        Program.Start("controls");
        Lines("run", "down 0 800 400", "run");
        Assert.True(ETCInput.GetAxisDown("Fire"));
        Image image = GameObject.Find("ButtonA").GetComponent<Image>();
        // The pressed look is the "button-down" sprite tinted gray.
        Assert.Equal(("button-down", Color.gray), (image.sprite.name, image.color));
        Assert.NotEmpty(Text("ButtonEvents", "DownLabel"));
        Lines("run");
        Assert.True(ETCInput.GetAxisPressed("Fire"));
        // Fire's value is full after one held frame and the receiver shows it as "1".
        Assert.Equal((1f, "1"), (ETCInput.GetAxisValue("Fire"), Text("ButtonEvents", "ValueLabel")));
        Lines("up 0", "run");
        Assert.True(ETCInput.GetAxisUp("Fire"));
        Assert.Equal("button-up", image.sprite.name);
        // The receiver clears its value label within 0.4 s of release.
        Lines("run 0.4");
        Assert.Equal("", Text("ButtonEvents", "ValueLabel"));

        // Finger 1 on the Jump button ramps its value: about 0.5 after 0.25 s, roughly 2 per
        // second, and capped at 1 one second later.
        Lines("down 1 950 650", "run 0.25");
        Assert.InRange(ETCInput.GetAxisValue("Jump"), 0.45f, 0.55f);
        Lines("run 1");
        Assert.Equal(1f, ETCInput.GetAxisValue("Jump"));
    }

    [Fact]
    public void TuningByNameChangesHowTheControlsAnswer()
    {
        Program.Start("controls");
        ETCInput.SetControlActivated("ButtonA", false);
        ETCInput.SetControlVisible("DPad", false);
        ETCInput.SetAxisInverted("Horizontal", true);
        ETCInput.SetAxisDeadValue("Vertical", 0.3f);
        ETCInput.SetAxisThreshold("Horizontal", 0.9f);
        ETCInput.SetAxisSpeed("Horizontal", 10f);
        // Finger 0 on the deactivated ButtonA gives no Fire; finger 1 moves (75,30) from the
        // joystick centre, raw (0.5,0.2): inverted Horizontal reads -0.5, its speed value is -0.5
        // times speed 10 = -5, and Vertical 0.2 is under the dead value 0.3, so it reads 0.
        Lines("run", "down 0 800 400", "down 1 250 400", "move 1 325 430", "run");
        Assert.False(ETCInput.GetAxisPressed("Fire"));
        Assert.False(GameObject.Find("DPad").GetComponent<Image>().enabled);
        Assert.Equal((-0.5f, -5f, 0f), (ETCInput.GetAxis("Horizontal"), ETCInput.GetAxisSpeedValue("Horizontal"), ETCInput.GetAxis("Vertical")));
        Assert.True(ETCInput.GetAxisPressed("Horizontal"));
        // Moving 150 px left of the centre gives raw -1, inverted to +1, which clears the 0.9
        // threshold; the second run turns down-right into pressed-right.
        Lines("move 1 100 400", "run", "run");
        Assert.True(ETCInput.GetAxisPressedRight("Horizontal"));
        // A disabled axis reads 0 on the next frame even with the finger still held.
        ETCInput.SetAxisEnabled("Horizontal", false);
        Lines("run");
        Assert.Equal(0f, ETCInput.GetAxis("Horizontal"));
        // Lookups are by control name and typed: the joystick's name gives the scene's ETCJoystick
        // but null when asked for a button.
        Assert.Same(GameObject.Find("Joystick").GetComponent<ETCJoystick>(), ETCInput.GetControlJoystick("Joystick"));
        Assert.Null(ETCInput.GetControlButton("Joystick"));
    }

    [Fact]
    public void DirectActionTurnsAndMovesTheBoundTransformWithinItsClamp()
    {
        Program.Start("controls");
        Transform cube = GameObject.Find("Cube").transform;
        // Full right for 0.5 s turns the cube about 45°, about 90° per second.
        Lines("run", "down 0 250 400", "move 0 400 400", "run 0.5");
        Assert.InRange(cube.eulerAngles.y, 42f, 47f);
        // Full up for one second leaves the cube about 2 units from the origin.
        Lines("move 0 250 550", "run 1");
        Assert.InRange(cube.position.magnitude, 1.9f, 2.1f);
        ETCInput.SetAxisClampRotation("Horizontal", true);
        ETCInput.SetAxisClampRotationValue("Horizontal", -20f, 20f);
        ETCInput.SetAxisAutoStabilization("Horizontal", true);
        // With the clamp at -20..20, a full left push for a second stops the yaw at -20
        // (DeltaAngle gives the signed angle); after release auto stabilization brings it back to
        // 0.
        Lines("move 0 100 400", "run 1");
        Assert.Equal(-20f, Mathf.DeltaAngle(0f, cube.eulerAngles.y), 2);
        Lines("up 0", "run 1");
        Assert.Equal(0f, Mathf.DeltaAngle(0f, cube.eulerAngles.y), 2);
    }

    [Fact]
    public void ReceiversShowTheJoystickEvents()
    {
        Program.Start("controls");
        Lines("run", "down 0 250 400", "run");
        Assert.NotEmpty(Text("JoystickEvents", "TitleText"));
        // The first moving frame shows the move start and the direction (1,0); the next held frame
        // fills the note.
        Lines("move 0 400 400", "run");
        Assert.NotEmpty(Text("JoystickEvents", "MoveStartText"));
        Assert.Equal(new Vector2(1, 0).ToString(), Text("JoystickEvents", "MoveText"));
        Lines("run");
        Assert.NotEmpty(Text("JoystickEvents", "NoteText"));
        Lines("up 0", "run");
        Assert.NotEmpty(Text("JoystickEvents", "StatusText"));
        Assert.NotEmpty(Text("JoystickEvents", "ActionText"));
        // The move label is cleared within 0.4 s of release.
        Lines("run 0.4");
        Assert.Equal("", Text("JoystickEvents", "MoveText"));
    }

    [Fact]
    public void AreaShowsOrHidesItsImageAndFitsACorner()
    {
        Program.Start("controls");
        Lines("run");
        Assert.True(GameObject.Find("Area").GetComponent<Image>().enabled);
        Assert.False(GameObject.Find("Zone").GetComponent<Image>().enabled);
        // The zone gets size 540x960, anchors at (1,1) and an anchored position of minus half its
        // size, so it sits inside the top-right corner.
        GameObject.Find("Zone").GetComponent<ETCArea>().PlaceAtCorner(ETCArea.AreaCorner.TopRight);
        RectTransform zone = GameObject.Find("Zone").GetComponent<RectTransform>();
        Assert.Equal((new Vector2(540, 960), new Vector2(-270, -480), Vector2.one), (zone.sizeDelta, zone.anchoredPosition, zone.anchorMin));
    }

    [Fact]
    public void UnknownNamesAnswerAsETCInputSays()
    {
        Program.Start("controls");
        Lines("run");
        // Clearing the log first means only warnings from the calls below are counted.
        Debug.Lines.Clear();
        // Unknown names give these defaults: 0 for GetAxis, -1 for value and speed, false for
        // down.
        Assert.Equal((0f, -1f, -1f, false), (ETCInput.GetAxis("nope"), ETCInput.GetAxisValue("nope"), ETCInput.GetAxisSpeed("nope"), ETCInput.GetAxisDown("nope")));
        Assert.Null(ETCInput.GetControlJoystick("nope"));
        ETCInput.SetControlVisible("nope", false);
        // Six calls with unknown names produce five warnings.
        Assert.Equal(5, Debug.Lines.Count(l => l.StartsWith("Warning: ")));
    }

    [Fact]
    public void ADisabledControlLeavesTheRegistryAndComesBackWhenEnabled()
    {
        Program.Start("controls");
        Lines("run");
        GameObject dpad = GameObject.Find("DPad");
        // Deactivating drops the d-pad from the registry at once, so its axis answers like an
        // unknown name (-1); reactivating registers it again without running a frame.
        dpad.SetActive(false);
        Assert.Null(ETCInput.GetControlDPad("DPad"));
        Assert.Equal(-1f, ETCInput.GetAxisValue("DPadX"));
        dpad.SetActive(true);
        Assert.Equal(0f, ETCInput.GetAxisValue("DPadX"));
    }

    [Fact]
    public void SwipeOutLetsGoOfALeavingFingerAndSwipeInTakesAnArrivingOne()
    {
        Program.Start("controls");
        // With swipe-out off, ButtonA lets go of a finger that slides off it; with swipe-in on,
        // ButtonB takes a finger that slides onto it.
        ETCInput.SetControlSwipeOut("ButtonA", false);
        ETCInput.SetControlSwipeIn("ButtonB", true);
        Lines("run", "down 0 800 400", "run", "move 0 800 600", "run");
        Assert.True(ETCInput.GetAxisUp("Fire"));
        Lines("move 0 950 650", "run");
        Assert.True(ETCInput.GetAxisDown("Jump"));
        // Lifting the finger raises Jump's up state without running a frame.
        Lines("up 0");
        Assert.True(ETCInput.GetAxisUp("Jump"));
    }
}
