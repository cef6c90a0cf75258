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
}
