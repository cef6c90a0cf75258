using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Fields hold only the simulated touch state that this reader fills in each frame.
/// </summary>
public class PointerData : TouchInputController
{
    public float duration;
    public Vector2 position;
    public int tapCount;
    public EasyTouch.FingerState phase;
    public TouchPhase touchPhase;
    public EasyTouch.DetectionTarget direction;

    public TouchSnapshot GetGesture()
    {
        return ToSnapshot();
    }

    // The touch's own fields under the names the gesture code uses.
    public int fingerId { get { return TouchCount; } set { TouchCount = value; } }
    public float startTime { get { return duration; } set { duration = value; } }
    public float altitudeAngle { get { return SwipeSpeed; } set { SwipeSpeed = value; } }
    public float azimuthAngle { get { return MoveSpeed; } set { MoveSpeed = value; } }
    public float maximumPossiblePressure { get { return RotationAngle; } set { RotationAngle = value; } }
    public float pressure { get { return Sensitivity; } set { Sensitivity = value; } }
    public float radius { get { return TouchThreshold; } set { TouchThreshold = value; } }
    public float radiusVariance { get { return TouchTimeout; } set { TouchTimeout = value; } }
    public TouchType type { get { return LastTouchType; } set { LastTouchType = value; } }
    public TouchType touchType { get { return LastTouchType; } set { LastTouchType = value; } }
}
