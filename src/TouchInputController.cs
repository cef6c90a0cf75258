using UnityEngine;

public class TouchInputController
{
    /// <summary>
    /// Starts at zero and is copied into snapshots without any range check.
    /// </summary>
    public int TouchCount = 0;
    public int TapCount = 0;
    public Vector2 LastTouchPosition;
    public Vector2 DeltaPosition;
    public Vector2 CursorPosition;
    public float PinchDistance;
    public float deltaTime = 0.0f;

    /// <summary>
    /// Copied into every snapshot as is, including when it is null.
    /// </summary>
    public Camera TargetCamera;

    public GameObject SelectedObject;
    public bool IsDragging;
    public bool IsPinching;
    public GameObject HoveredObject;
    public float SwipeSpeed;
    public float MoveSpeed;
    public float RotationAngle;
    public float Sensitivity;
    public float TouchThreshold;
    public float TouchTimeout;
    public TouchType LastTouchType;
    /// <summary>
    /// Builds a new snapshot on every call, so later changes to this controller never show up in
    /// one already handed out. TargetCamera, SelectedObject and HoveredObject are references, so
    /// the snapshot points at the same scene objects, not copies of them.
    /// </summary>
    public TouchSnapshot CreateSnapshot()
    {
        return new TouchSnapshot
        {
            AAAAAAAAAAAAAAAcs = TouchCount,
            AAAAAAAAAAAAAAAAAAAAAdu = TapCount,
            AAAAAAAAAAAAAAAcp = LastTouchPosition,
            screenPosition = DeltaPosition,
            deltaPosition = CursorPosition,
            AAAAAAAAAAAAAAAel = PinchDistance,
            deltaTime = deltaTime,
            AAAAAAAAAAAAAAef = IsPinching,
            AAAAAAAAAAAAAAAAAAAAAdv = TargetCamera,
            AAAAAAAAAAAAAAAem = SelectedObject,
            AAAAAAAAAAAAAAAAdg = IsDragging,
            AAAAAAAAAAAAAAAAAAAeh = HoveredObject,
            AAAAAAAAAAAAAAAAdh = SwipeSpeed,
            AAAAAAAAAAAAAAAAAAAAdv = MoveSpeed,
            AAAAAAAAAAAAAAAAAec = RotationAngle,
            AAAAAAAAAAAAAAAAAed = Sensitivity,
            AAAAAAAAAAAAAAAAdi = TouchThreshold,
            AAAAAAAAAAAAAAAAAAAei = TouchTimeout,
            AAAAAAAAAAAAAAAAAee = LastTouchType
        };
    }
    /// <summary>
    /// Assigns exactly the same fields as CreateSnapshot. A field added to one method has to be
    /// added to the other, or the two snapshots will differ.
    /// </summary>
    public TouchSnapshot ToSnapshot()
    {
        return new TouchSnapshot
        {
            AAAAAAAAAAAAAAAcs = TouchCount,
            AAAAAAAAAAAAAAAAAAAAAdu = TapCount,
            AAAAAAAAAAAAAAAcp = LastTouchPosition,
            screenPosition = DeltaPosition,
            deltaPosition = CursorPosition,
            AAAAAAAAAAAAAAAel = PinchDistance,
            deltaTime = deltaTime,
            AAAAAAAAAAAAAAef = IsPinching,
            AAAAAAAAAAAAAAAAAAAAAdv = TargetCamera,
            AAAAAAAAAAAAAAAem = SelectedObject,
            AAAAAAAAAAAAAAAAdg = IsDragging,
            AAAAAAAAAAAAAAAAAAAeh = HoveredObject,
            AAAAAAAAAAAAAAAAdh = SwipeSpeed,
            AAAAAAAAAAAAAAAAAAAAdv = MoveSpeed,
            AAAAAAAAAAAAAAAAAec = RotationAngle,
            AAAAAAAAAAAAAAAAAed = Sensitivity,
            AAAAAAAAAAAAAAAAdi = TouchThreshold,
            AAAAAAAAAAAAAAAAAAAei = TouchTimeout,
            AAAAAAAAAAAAAAAAAee = LastTouchType
        };
    }

}
