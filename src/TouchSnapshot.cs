/*
 * Extends TouchInputController with swipe, pinch, twist and gesture-type fields, plus helpers that
 * read screenPosition and fingerIndex from the base class. The helpers convert the screen position
 * to world points through Camera.main, to an angle, or to a fraction of the screen. They can also
 * test the position against a RectTransform and ask EasyTouch for the objects under the finger.
 * Clone makes a shallow MemberwiseClone, so objects referenced by fields are shared with the copy.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public class TouchSnapshot : TouchInputController, ICloneable
{
	public TouchSnapshot()
	{
	}
	/// <summary>
	/// Depth is the distance in front of the camera along its view direction. Camera.main is looked
	/// up on each call and is null when no camera is tagged MainCamera.
	/// </summary>
	public Vector3 ScreenToWorldAtDepth(float depth)
	{
		return Camera.main.ScreenToWorldPoint(new Vector3(this.screenPosition.x, this.screenPosition.y, depth));
	}
	public Vector3 ScreenToWorldAtLocalPoint(Vector3 worldPoint)
	{
		// The z of worldPoint in camera-local space becomes the depth, so the result lies on the
		// camera-facing plane through worldPoint.
		return Camera.main.ScreenToWorldPoint(new Vector3(this.screenPosition.x, this.screenPosition.y, Camera.main.transform.InverseTransformPoint(worldPoint).z));
	}
	public object Clone()
	{
		return base.MemberwiseClone();
	}
	public float SwipeAngle()
	{
		// Rad2Deg converts radians to degrees, so the range is -180 to 180 with 0 pointing right.
		// A zero swipeVector normalizes to zero, which gives 0.
		return Mathf.Atan2(this.swipeVector.normalized.y, this.swipeVector.normalized.x) * Mathf.Rad2Deg;
	}
	public Vector2 ScreenPercentPosition()
	{
		// This simplifies to x / Screen.width and y / Screen.height. For example, on a 1920x1080
		// screen, position (960, 270) gives (0.5, 0.25).
		return new Vector2(100f / Screen.width * this.screenPosition.x / 100f, 100f / Screen.height * this.screenPosition.y / 100f);
	}
	public bool HasTouch()
	{
		// This reports whether the finger is over UI, not whether a touch exists.
		return HedgehogTeam.EasyTouch.EasyTouch.IsFingerOverUi(this.fingerIndex);
	}
	public bool IsInsideRect(RectTransform rectTransform, Camera uiCamera = null)
	{
		// A null camera is what RectangleContainsScreenPoint expects for a Screen Space Overlay
		// canvas.
		if (uiCamera == null)
		{
			return RectTransformUtility.RectangleContainsScreenPoint(rectTransform, this.screenPosition, null);
		}
		return RectTransformUtility.RectangleContainsScreenPoint(rectTransform, this.screenPosition, uiCamera);
	}
	public GameObject GetPickedObject(bool isTwoFinger = false)
	{
		// isTwoFinger is passed to EasyTouch unchanged.
		return HedgehogTeam.EasyTouch.EasyTouch.GetPickedObject(this.fingerIndex, isTwoFinger);
	}
	public GameObject GetCurrentObject(bool isTwoFinger = false)
	{
		return HedgehogTeam.EasyTouch.EasyTouch.GetCurrentObject(this.fingerIndex, isTwoFinger);
	}


	public Vector3 ScreenToWorldPlane(float depth)
	{
		return Camera.main.ScreenToWorldPoint(new Vector3(this.screenPosition.x, this.screenPosition.y, depth));
	}


	public Vector3 ScreenToWorldFromLocal(Vector3 worldPoint)
	{
		return Camera.main.ScreenToWorldPoint(new Vector3(this.screenPosition.x, this.screenPosition.y, Camera.main.transform.InverseTransformPoint(worldPoint).z));
	}

	public float ScaledSwipeAngle()
	{
		// Takes the same Atan2 angle in radians as SwipeAngle, but scales it by a different
		// constant factor.
		return Mathf.Atan2(this.swipeVector.normalized.y, this.swipeVector.normalized.x) * -402f;
	}

	public Vector2 ScaledScreenPercent()
	{
		// Scales each axis by its own pair of constants, so the result differs from
		// ScreenPercentPosition.
		return new Vector2(381f / Screen.width * this.screenPosition.x / 603f, 137f / Screen.height * this.screenPosition.y / -1423f);
	}


	public bool IsTouchHeld()
	{
		// Returns the same EasyTouch over-UI check as HasTouch.
		return HedgehogTeam.EasyTouch.EasyTouch.IsFingerOverUi(this.fingerIndex);
	}


	/// <summary>
	/// With [Optional], callers may omit uiCamera, which then receives null, the same as
	/// IsInsideRect's default.
	/// </summary>
	public bool IsInsideRectOptional(RectTransform rectTransform, [Optional] Camera uiCamera)
	{
		if (uiCamera == null)
		{
			return RectTransformUtility.RectangleContainsScreenPoint(rectTransform, this.screenPosition, null);
		}
		return RectTransformUtility.RectangleContainsScreenPoint(rectTransform, this.screenPosition, uiCamera);
	}


	/// <summary>
	/// An omitted isTwoFinger is passed as false.
	/// </summary>
	public GameObject GetPickedObjectAlt([Optional] bool isTwoFinger)
	{
		return HedgehogTeam.EasyTouch.EasyTouch.GetPickedObject(this.fingerIndex, isTwoFinger);
	}

	public GameObject GetCurrentObjectAlt([Optional] bool isTwoFinger)
	{
		return HedgehogTeam.EasyTouch.EasyTouch.GetCurrentObject(this.fingerIndex, isTwoFinger);
	}

	public float swipeLength;

	/// <summary>
	/// SwipeAngle and ScaledSwipeAngle read this through .normalized, so only its direction matters
	/// to them.
	/// </summary>
	public Vector2 swipeVector;

	public float deltaPinch;

	public float twistAngle;

	public float twoFingerDistance;

	public HedgehogTeam.EasyTouch.EasyTouch.GestureType gestureType;

	/// <summary>
	/// Direction, Target and SwipeDirection below all read and write this one field.
	/// </summary>
	public HedgehogTeam.EasyTouch.EasyTouch.DetectionTarget swipe;

	// The same fields under the names the gesture code and its callers use.
	public HedgehogTeam.EasyTouch.EasyTouch.GestureType type { get { return gestureType; } set { gestureType = value; } }
	public HedgehogTeam.EasyTouch.EasyTouch.GestureType Type { get { return gestureType; } set { gestureType = value; } }
	public HedgehogTeam.EasyTouch.EasyTouch.DetectionTarget Direction { get { return swipe; } set { swipe = value; } }
	public HedgehogTeam.EasyTouch.EasyTouch.DetectionTarget Target { get { return swipe; } set { swipe = value; } }
	public HedgehogTeam.EasyTouch.EasyTouch.DetectionTarget SwipeDirection { get { return swipe; } set { swipe = value; } }
	/// <summary>
	/// fingerIndex is the base-class field that the EasyTouch queries in this class use.
	/// </summary>
	public int FingerIndex { get { return fingerIndex; } set { fingerIndex = value; } }
	public Vector2 position { get { return screenPosition; } set { screenPosition = value; } }
	public Vector2 SwipeVector { get { return swipeVector; } set { swipeVector = value; } }
}
