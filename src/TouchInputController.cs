/*
 * Holds the state of one touch (finger, positions, timing, picking results and pen data such as
 * pressure and angles) and copies it into a new TouchSnapshot on request. CreateSnapshot and
 * ToSnapshot build the same snapshot, field for field. The properties at the end read and write
 * the same fields under other names, so writing through an alias or a field has the same effect.
 * The class never updates its own fields; callers set them.
 */
using UnityEngine;

public class TouchInputController
{
    /// <summary>
    /// fingerIndex and touchCount start at 0, so a controller that has not been set reads as finger
    /// 0 with a touch count of zero.
    /// </summary>
    public int fingerIndex = 0;
    public int touchCount = 0;
    public Vector2 startPosition;
    public Vector2 screenPosition;
    public Vector2 deltaPosition;
    public float elapsedTime;
    /// <summary>
    /// deltaTime starts at 0.0f and elapsedTime takes float's default of 0, so a snapshot taken
    /// before any update reports zero timing.
    /// </summary>
    public float deltaTime = 0.0f;

    public Camera pickedCamera;

    public GameObject pickedObject;
    public bool isGuiCamera;
    public bool isOverGui;
    public GameObject pickedUIElement;
    public float altitudeAngle;
    public float azimuthAngle;
    public float maximumPossiblePressure;
    public float pressure;
    public float radius;
    public float radiusVariance;
    public TouchType touchType;
    /// <summary>
    /// Builds a new snapshot on every call, so later changes to this controller never show up in
    /// one already handed out. pickedCamera, pickedObject and pickedUIElement are references, so
    /// the snapshot points at the same scene objects, not copies of them.
    /// </summary>
    public TouchSnapshot CreateSnapshot()
    {
        return new TouchSnapshot
        {
            fingerIndex = fingerIndex,
            touchCount = touchCount,
            startPosition = startPosition,
            screenPosition = screenPosition,
            deltaPosition = deltaPosition,
            elapsedTime = elapsedTime,
            deltaTime = deltaTime,
            isOverGui = isOverGui,
            pickedCamera = pickedCamera,
            pickedObject = pickedObject,
            isGuiCamera = isGuiCamera,
            pickedUIElement = pickedUIElement,
            altitudeAngle = altitudeAngle,
            azimuthAngle = azimuthAngle,
            maximumPossiblePressure = maximumPossiblePressure,
            pressure = pressure,
            radius = radius,
            radiusVariance = radiusVariance,
            touchType = touchType
        };
    }
    /// <summary>
    /// Builds the same snapshot as CreateSnapshot. A field added to TouchSnapshot must be copied in
    /// both methods, or one of them will leave it at its default.
    /// </summary>
    public TouchSnapshot ToSnapshot()
    {
        return new TouchSnapshot
        {
            fingerIndex = fingerIndex,
            touchCount = touchCount,
            startPosition = startPosition,
            screenPosition = screenPosition,
            deltaPosition = deltaPosition,
            elapsedTime = elapsedTime,
            deltaTime = deltaTime,
            isOverGui = isOverGui,
            pickedCamera = pickedCamera,
            pickedObject = pickedObject,
            isGuiCamera = isGuiCamera,
            pickedUIElement = pickedUIElement,
            altitudeAngle = altitudeAngle,
            azimuthAngle = azimuthAngle,
            maximumPossiblePressure = maximumPossiblePressure,
            pressure = pressure,
            radius = radius,
            radiusVariance = radiusVariance,
            touchType = touchType
        };
    }

    // The same fields under the names the gesture code and its callers use.
    public Vector2 currentPosition { get { return screenPosition; } set { screenPosition = value; } }
    /// <summary>
    /// actionTime is elapsedTime under another name, not a separate clock.
    /// </summary>
    public float actionTime { get { return elapsedTime; } set { elapsedTime = value; } }
    public Camera PickedCamera { get { return pickedCamera; } set { pickedCamera = value; } }
    public GameObject PickedObject { get { return pickedObject; } set { pickedObject = value; } }
    public bool IsGuiCamera { get { return isGuiCamera; } set { isGuiCamera = value; } }
    public bool IsOverGui { get { return isOverGui; } set { isOverGui = value; } }
    /// <summary>
    /// isOverUIElement and IsOverGui both read and write isOverGui, so setting either changes what
    /// the other returns; there is no separate UI flag.
    /// </summary>
    public bool isOverUIElement { get { return isOverGui; } set { isOverGui = value; } }
    public GameObject PickedUIElement { get { return pickedUIElement; } set { pickedUIElement = value; } }
}
