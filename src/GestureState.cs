using UnityEngine;

public partial class GestureState
{

	/// <summary>
	/// Both states start at None so the first state change compares against a known value. IsActive
	/// defaults to true.
	/// </summary>
	public GestureState()
	{
		this.State = HedgehogTeam.EasyTouch.EasyTouch.FingerState.None;
		this.PreviousState = HedgehogTeam.EasyTouch.EasyTouch.FingerState.None;
		this.IsActive = true;
	}

	/// <summary>
	/// Clears the pick, the camera and the swipe together so no stale object survives into the next
	/// gesture.
	/// </summary>
	public void ResetPickState()
	{
		this.CurrentObject = null;
		this.PreviousObject = null;
		this.PickCamera = null;
		this.IsSwiping = false;
	}


	/// <summary>
	/// ClearDragTarget does the same thing, so callers may use either method.
	/// </summary>
	public void ResetDragState()
	{
		this.IsDragging = false;
		this.DraggedObject = null;
	}


	public void ClearDragTarget()
	{
		this.IsDragging = false;
		this.DraggedObject = null;
	}


	public void ClearPickTarget()
	{
		this.CurrentObject = null;
		this.PreviousObject = null;
		this.PickCamera = null;
		this.IsSwiping = false;
	}

	public int FingerIndex;

	public int TapCount;

	public float SwipeLength;

	public float PinchDistance;

	public Vector2 StartPosition;

	public Vector2 ScreenPosition;

	public Vector2 DeltaPosition;

	public Vector2 LastPosition;

	public float TouchTime;

	public float HoldTime;

	public float SwipeSpeed;

	public bool IsOverUi;

	public bool IsActive;

	public float PickDistance;

	public float ZoomLevel;

	public GameObject CurrentObject;

	public GameObject PreviousObject;

	public Camera PickCamera;

	public bool IsSwiping;

	public bool IsDragging;

	public GameObject DraggedObject;

	public bool IsPinching;

	public bool IsRotating;

	public bool IsLongTap;

	public float MoveThreshold;

	public HedgehogTeam.EasyTouch.EasyTouch.FingerState State;

	public HedgehogTeam.EasyTouch.EasyTouch.FingerState PreviousState;

	public float StartTime;

	// The same state under the names the gesture code uses.
	public HedgehogTeam.EasyTouch.EasyTouch.FingerState CurrentGesture { get { return State; } set { State = value; } }
	public HedgehogTeam.EasyTouch.EasyTouch.FingerState CurrentState { get { return State; } set { State = value; } }
	public HedgehogTeam.EasyTouch.EasyTouch.FingerState PreviousGesture { get { return PreviousState; } set { PreviousState = value; } }
	public float StateChangeTime { get { return StartTime; } set { StartTime = value; } }
	public Vector2 position { get { return ScreenPosition; } set { ScreenPosition = value; } }
	public Vector2 screenPosition { get { return ScreenPosition; } set { ScreenPosition = value; } }
	public GameObject pickedObject { get { return CurrentObject; } set { CurrentObject = value; } }
	public Camera pickedCamera { get { return PickCamera; } set { PickCamera = value; } }
	public bool isGuiCamera { get { return IsSwiping; } set { IsSwiping = value; } }
	public GameObject pickedUIElement { get { return DraggedObject; } set { DraggedObject = value; } }
	public bool isOverGui { get { return IsDragging; } set { IsDragging = value; } }

	public void ClearPickedObjectData()
	{
		ResetPickState();
	}

	public void ClearPickedUIData()
	{
		ResetDragState();
	}
}
