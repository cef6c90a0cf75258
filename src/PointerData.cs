/*
 * Per-touch state (start time, previous position, tap count, phases, direction) layered on
 * TouchInputController, with GetGesture handing gesture code a snapshot built by ToSnapshot.
 */
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PointerData : TouchInputController
{
    public float startTime;
    public Vector2 previousPosition;
    public int tapCount;
    /// <summary>
    /// A PointerData created by TouchInputReader starts at FingerState.None.
    /// </summary>
    public EasyTouch.FingerState phase;
    /// <summary>
    /// TouchInputReader sets this to Began, Moved, Stationary or Ended.
    /// </summary>
    public TouchPhase touchPhase;
    public EasyTouch.DetectionTarget direction;

    public TouchSnapshot GetGesture()
    {
        return ToSnapshot();
    }

    // The touch's own fields under the names the gesture code uses.
    public int fingerId { get { return fingerIndex; } set { fingerIndex = value; } }
    public TouchType type { get { return touchType; } set { touchType = value; } }
}
