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
            TouchCount = TouchCount,
            TapCount = TapCount,
            LastTouchPosition = LastTouchPosition,
            screenPosition = DeltaPosition,
            deltaPosition = CursorPosition,
            PinchDistance = PinchDistance,
            deltaTime = deltaTime,
            IsPinching = IsPinching,
            TargetCamera = TargetCamera,
            SelectedObject = SelectedObject,
            IsDragging = IsDragging,
            HoveredObject = HoveredObject,
            SwipeSpeed = SwipeSpeed,
            MoveSpeed = MoveSpeed,
            RotationAngle = RotationAngle,
            Sensitivity = Sensitivity,
            TouchThreshold = TouchThreshold,
            TouchTimeout = TouchTimeout,
            LastTouchType = LastTouchType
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
            TouchCount = TouchCount,
            TapCount = TapCount,
            LastTouchPosition = LastTouchPosition,
            screenPosition = DeltaPosition,
            deltaPosition = CursorPosition,
            PinchDistance = PinchDistance,
            deltaTime = deltaTime,
            IsPinching = IsPinching,
            TargetCamera = TargetCamera,
            SelectedObject = SelectedObject,
            IsDragging = IsDragging,
            HoveredObject = HoveredObject,
            SwipeSpeed = SwipeSpeed,
            MoveSpeed = MoveSpeed,
            RotationAngle = RotationAngle,
            Sensitivity = Sensitivity,
            TouchThreshold = TouchThreshold,
            TouchTimeout = TouchTimeout,
            LastTouchType = LastTouchType
        };
    }

    // The same fields under the names the gesture code and its callers use.
    public int fingerIndex { get { return TouchCount; } set { TouchCount = value; } }
    public int touchCount { get { return TapCount; } set { TapCount = value; } }
    public Vector2 startPosition { get { return LastTouchPosition; } set { LastTouchPosition = value; } }
    public Vector2 screenPosition { get { return DeltaPosition; } set { DeltaPosition = value; } }
    public Vector2 currentPosition { get { return DeltaPosition; } set { DeltaPosition = value; } }
    public Vector2 deltaPosition { get { return CursorPosition; } set { CursorPosition = value; } }
    public float elapsedTime { get { return PinchDistance; } set { PinchDistance = value; } }
    public float actionTime { get { return PinchDistance; } set { PinchDistance = value; } }
    public Camera pickedCamera { get { return TargetCamera; } set { TargetCamera = value; } }
    public Camera PickedCamera { get { return TargetCamera; } set { TargetCamera = value; } }
    public GameObject pickedObject { get { return SelectedObject; } set { SelectedObject = value; } }
    public GameObject PickedObject { get { return SelectedObject; } set { SelectedObject = value; } }
    public bool isPicked { get { return IsDragging; } set { IsDragging = value; } }
    public bool isGuiCamera { get { return IsDragging; } set { IsDragging = value; } }
    public bool IsGuiCamera { get { return IsDragging; } set { IsDragging = value; } }
    public bool uiElement { get { return IsDragging; } set { IsDragging = value; } }
    public bool isOverPick { get { return IsPinching; } set { IsPinching = value; } }
    public bool isOverGui { get { return IsPinching; } set { IsPinching = value; } }
    public bool IsOverGui { get { return IsPinching; } set { IsPinching = value; } }
    public bool isOverUIElement { get { return IsPinching; } set { IsPinching = value; } }
    public GameObject timestamp { get { return HoveredObject; } set { HoveredObject = value; } }
    public GameObject pickedUIElement { get { return HoveredObject; } set { HoveredObject = value; } }
    public GameObject PickedUIElement { get { return HoveredObject; } set { HoveredObject = value; } }
}
