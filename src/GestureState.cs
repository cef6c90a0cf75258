/*
 * Holds per-finger gesture tracking data: positions, finger distances, timing, flags, and the
 * objects and camera picked under the finger. The constructor starts with State and PreviousState
 * at None and IsActive true. The reset methods clear, as a group, either the world pick (object,
 * previous object, camera and GUI-camera flag) or the UI pick (over-GUI flag and UI element).
 * Alias properties give extra names for State, PreviousState, StartTime and ScreenPosition, so
 * reads and writes through any of them change the same field.
 */
using UnityEngine;

public partial class GestureState
{

	/// <summary>
	/// All other fields keep their C# defaults: zero numbers and vectors, false flags and null
	/// references.
	/// </summary>
	public GestureState()
	{
		this.State = HedgehogTeam.EasyTouch.EasyTouch.FingerState.None;
		this.PreviousState = HedgehogTeam.EasyTouch.EasyTouch.FingerState.None;
		this.IsActive = true;
	}

	/// <summary>
	/// Clears the pick, the camera and the GUI-camera flag together so no stale object survives into the next
	/// gesture.
	/// </summary>
	public void ResetPickState()
	{
		this.pickedObject = null;
		this.PreviousObject = null;
		this.pickedCamera = null;
		this.isGuiCamera = false;
	}


	/// <summary>
	/// ClearUIPickTarget does the same thing, so callers may use either method.
	/// </summary>
	public void ResetUIPickState()
	{
		this.isOverGui = false;
		this.pickedUIElement = null;
	}


	/// <summary>
	/// Leaves IsOverUi untouched and clears only isOverGui.
	/// </summary>
	public void ClearUIPickTarget()
	{
		this.isOverGui = false;
		this.pickedUIElement = null;
	}


	/// <summary>
	/// Performs the same four assignments as ResetPickState.
	/// </summary>
	public void ClearPickTarget()
	{
		this.pickedObject = null;
		this.PreviousObject = null;
		this.pickedCamera = null;
		this.isGuiCamera = false;
	}

	public int FingerIndex;

	public int SecondFingerIndex;

	public float SwipeLength;

	public float ElapsedTime;

	public Vector2 StartPosition;

	public Vector2 ScreenPosition;

	public Vector2 DeltaPosition;

	public Vector2 LastPosition;

	public float StartFingerDistance;

	public float FingerDistance;

	public float LastFingerDistance;

	/// <summary>
	/// IsOverUi and isOverGui are separate fields, and the reset methods clear only isOverGui.
	/// </summary>
	public bool IsOverUi;

	public bool IsActive;

	public float LastDeltaPinch;

	public float LastTwistAngle;

	public GameObject pickedObject;

	public GameObject PreviousObject;

	public Camera pickedCamera;

	public bool isGuiCamera;

	public bool isOverGui;

	public GameObject pickedUIElement;

	public bool IsDragging;

	public bool IsSwiping;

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

	/// <summary>
	/// Delegates to ResetPickState, so any change made there applies here too.
	/// </summary>
	public void ClearPickedObjectData()
	{
		ResetPickState();
	}

	public void ClearPickedUIData()
	{
		ResetUIPickState();
	}
}
