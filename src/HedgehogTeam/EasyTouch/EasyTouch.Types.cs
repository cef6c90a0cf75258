using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace HedgehogTeam.EasyTouch
{
	public partial class EasyTouch : MonoBehaviour
	{
		#region Enumerations
		/// <summary>
		/// Tap is the simple tap under the name the polling callers use.
		/// </summary>
		public enum GestureType
		{
			None, Cancel, Cancel2Fingers, TouchStart, TouchDown, TouchUp, SimpleTap, DoubleTap,
			LongTapStart, LongTap, LongTapEnd, DragStart, Drag, DragEnd, SwipeStart, Swipe, SwipeEnd,
			TouchStart2Fingers, TouchDown2Fingers, TouchUp2Fingers, SimpleTap2Fingers, DoubleTap2Fingers,
			LongTapStart2Fingers, LongTap2Fingers, LongTapEnd2Fingers, Twist, TwistEnd, Pinch, PinchIn,
			PinchOut, PinchEnd, DragStart2Fingers, Drag2Fingers, DragEnd2Fingers, SwipeStart2Fingers,
			Swipe2Fingers, SwipeEnd2Fingers, OverUIElement, UIElementTouchUp,
			DragMove, SwipeMove, DragSwipe2Fingers, Hold2Fingers, HoldStart2Fingers, SwipeOnlyStart2Fingers,
			OverPickedObject, Tap2Fingers, UIElementTouchDown,
			Tap = SimpleTap
		}

		/// <summary>
		/// A new finger is set to Default and waited for as None, and the two-finger state starts
		/// on None and is waited for as Default, so both name the same value.
		/// </summary>
		public enum FingerState
		{
			None, Acquisition, LongTap, Drag, Swipe, Cancel,
			Down2, Up2, Hold, Move, Twist, Drag2, Swipe2, Cancel2,
			Idle, Started, Dragging, Swiping, Canceled, Aborted, Tap,
			Default = None
		}

		public enum DetectionTarget { None, Default, Other, Up, Down, Left, Right, UpLeft, UpRight, DownLeft, DownRight }

		/// <summary>TwoFinger: both fingers must pick the same object; OneFinger: one pick at their midpoint.</summary>
		public enum PickMethod { TwoFinger, OneFinger }

		public enum TwoFingerPickMode { Finger, Average }

		public enum GesturePriority { Tap, Slips }

		public enum GestureKind { Tap, Immediate, Average, Up2 }

		/// <summary>Finger (the default) settles a two-finger tap at once from the tap counts.</summary>
		public enum TwoFingerMode { Finger, Default }

		/// <summary>BySystem takes the tap count from the touch; ByTime waits doubleTapTime for a second tap.</summary>
		public enum DoubleTapDetection { BySystem, ByTime }
		#endregion

		#region Delegates
		public delegate void CancelHandler(TouchSnapshot gesture);
		public delegate void Cancel2FingersHandler(TouchSnapshot gesture);
		public delegate void TouchStartHandler(TouchSnapshot gesture);
		public delegate void TouchDownHandler(TouchSnapshot gesture);
		public delegate void TouchUpHandler(TouchSnapshot gesture);
		public delegate void SimpleTapHandler(TouchSnapshot gesture);
		public delegate void DoubleTapHandler(TouchSnapshot gesture);
		public delegate void LongTapStartHandler(TouchSnapshot gesture);
		public delegate void LongTapHandler(TouchSnapshot gesture);
		public delegate void LongTapEndHandler(TouchSnapshot gesture);
		public delegate void DragStartHandler(TouchSnapshot gesture);
		public delegate void DragHandler(TouchSnapshot gesture);
		public delegate void DragEndHandler(TouchSnapshot gesture);
		public delegate void SwipeStartHandler(TouchSnapshot gesture);
		public delegate void SwipeHandler(TouchSnapshot gesture);
		public delegate void SwipeEndHandler(TouchSnapshot gesture);
		public delegate void TouchStart2FingersHandler(TouchSnapshot gesture);
		public delegate void TouchDown2FingersHandler(TouchSnapshot gesture);
		public delegate void TouchUp2FingersHandler(TouchSnapshot gesture);
		public delegate void SimpleTap2FingersHandler(TouchSnapshot gesture);
		public delegate void DoubleTap2FingersHandler(TouchSnapshot gesture);
		public delegate void LongTapStart2FingersHandler(TouchSnapshot gesture);
		public delegate void LongTap2FingersHandler(TouchSnapshot gesture);
		public delegate void LongTapEnd2FingersHandler(TouchSnapshot gesture);
		public delegate void TwistHandler(TouchSnapshot gesture);
		public delegate void TwistEndHandler(TouchSnapshot gesture);
		public delegate void PinchHandler(TouchSnapshot gesture);
		public delegate void PinchInHandler(TouchSnapshot gesture);
		public delegate void PinchOutHandler(TouchSnapshot gesture);
		public delegate void PinchEndHandler(TouchSnapshot gesture);
		public delegate void DragStart2FingersHandler(TouchSnapshot gesture);
		public delegate void Drag2FingersHandler(TouchSnapshot gesture);
		public delegate void DragEnd2FingersHandler(TouchSnapshot gesture);
		public delegate void SwipeStart2FingersHandler(TouchSnapshot gesture);
		public delegate void Swipe2FingersHandler(TouchSnapshot gesture);
		public delegate void SwipeEnd2FingersHandler(TouchSnapshot gesture);
		public delegate void OverUIElementHandler(TouchSnapshot gesture);
		public delegate void UIElementTouchUpHandler(TouchSnapshot gesture);
		public delegate void EasyTouchIsReadyHandler();
		#endregion

		#region Settings
		public GestureKind gestureKind;
		public PickMethod swipeConfig;
		public PickMethod twoFingerPickMethod;
		public TwoFingerPickMode twoFingerPickMode;
		public GesturePriority gesturePriority;
		public DoubleTapDetection doubleTapDetection;
		public GestureKind pickMethod;
		public TwoFingerMode twoFingerMode;
		/// <summary>Spacing change in pixels a pinch needs before it starts.</summary>
		public float minTwoFingerTime = 0f;

		public PickMethod pickMode { get { return twoFingerPickMethod; } set { twoFingerPickMethod = value; } }
		public KeyCode pinchKey { get { return keyPinchModifier; } }
		public KeyCode translateKey { get { return keyTwistModifier; } }
		private EventSystem currentEventSystem { get { return eventSystem; } set { eventSystem = value; } }
		private PointerEventData pointerEventData { get { return pointerData; } set { pointerData = value; } }
		private List<RaycastResult> uiRaycastResults { get { return raycastHits; } }
		#endregion

		#region Members under their other names
		private DetectionTarget GetSwipe(Vector2 start, Vector2 end) { return GetSwipeDirection(start, end); }
		private DetectionTarget GetDetectionTarget(Vector2 start, Vector2 end) { return GetSwipeDirection(start, end); }
		private GameObject GetFirstUIElement() { return GetCurrentPickedObject(); }
		private GameObject GetRaycastHitObject() { return GetCurrentPickedObject(); }
		private bool IsScreenPositionOverUI(Vector2 position) { return RaycastUI(position); }
		private bool IsScreenPointOverUI(Vector2 position) { return RaycastUI(position); }
		private bool PickFingerObject(PointerData finger, bool isTwoFinger) { return TryPickGesture(finger, isTwoFinger); }
		private int GetTwoFinger(int index) { return GetNextTouchIndex(index); }
		private bool PickTwoFingerObject() { return CheckSelectedObject(); }
		private bool PickTwoFingerUIElement() { return TryPickObject(); }

		private void RaiseTwoFingerEvent(FingerState state, Vector2 startPosition, Vector2 currentPosition, Vector2 deltaPosition, float actionTime, bool raiseEnd, float fingerDistance, float angle = 0f, float zoom = 0f)
		{
			RaiseGestureEvent2(state, startPosition, currentPosition, deltaPosition, actionTime, raiseEnd, fingerDistance, angle, zoom);
		}

		private void RaiseStateGesture(FingerState state, Vector2 startPosition, Vector2 currentPosition, Vector2 deltaPosition, float actionTime, bool raiseEnd, float fingerDistance, float angle = 0f, float zoom = 0f)
		{
			RaiseGestureEvent2(state, startPosition, currentPosition, deltaPosition, actionTime, raiseEnd, fingerDistance, angle, zoom);
		}

		public static bool IsFingerOverUi(int fingerId) { return IsFingerTouching(fingerId); }
		public static GameObject GetCurrentObject(int fingerIndex, bool isTwoFinger) { return GetCurrentPick(fingerIndex, isTwoFinger); }
		#endregion

		#region Unity entry points
		private void AwakeInternal()
		{
			Initialize();
		}

		private void EnableInternal()
		{
			EditorUpdate2();
		}

		private void UpdateInternal()
		{
			UpdateGestures();
		}

		private void LateUpdateInternal()
		{
			AdvanceGestureHistory();
		}

		/// <summary>
		/// Runs once the managers are found: starts from empty finger slots.
		/// </summary>
		private void InitializeInput()
		{
			ClearFingers();
			previousTouchCount = 0;
		}

		/// <summary>
		/// Editor-only hook, run in Play mode inside the editor: it adds nothing, since the mouse
		/// there is read by TouchInputReader as in a build.
		/// </summary>
		private void UpdateEditorInput()
		{
		}
		#endregion

		#region Double tap by time
		/// <summary>
		/// Waits out the double-tap window, counted from the first touch of the slot, then raises
		/// SimpleTap for a single release or DoubleTap when more came in meanwhile.
		/// </summary>
		private IEnumerator SingleOrDouble(int fingerIndex)
		{
			DoubleTaps[fingerIndex].inWait = true;
			yield return new WaitForSeconds(doubleTapTime - DoubleTaps[fingerIndex].time);

			if (DoubleTaps[fingerIndex].count < 2)
			{
				RaiseEvent(fingerIndex, GestureType.SimpleTap, DoubleTaps[fingerIndex].finger, DetectionTarget.None, 0, Vector2.zero);
			}
			else
			{
				RaiseEvent(fingerIndex, GestureType.DoubleTap, DoubleTaps[fingerIndex].finger, DetectionTarget.None, 0, Vector2.zero);
			}
			DoubleTaps[fingerIndex].Reset();
		}
		#endregion

		#region Settings under the demos' names
		/// <summary>The 3D pick mask (RaycastLayers) that the demos' layer toggles change.</summary>
		public static int GetLayerPickableByUI()
		{
			return GetPickLayerMask();
		}

		public static void SetLayerPickableByUI(int mask)
		{
			SetPickLayerMask(mask);
		}

		/// <summary>Re-picking on every event (DetectDoubleTap, the flag SetGuiPicking sets).</summary>
		public static void SetRepickOnEachEvent(bool value)
		{
			SetGuiPicking(value);
		}

		public static bool IsRepickOnEachEvent()
		{
			return GetDetectDoubleTap();
		}
		#endregion

		/// <summary>
		/// Holds one gesture while it is dispatched; the history entry with the same type and
		/// finger is the same gesture.
		/// </summary>
		private class GestureContext
		{
			public TouchSnapshot gesture;

			public bool IsSameGesture(TouchSnapshot g)
			{
				return gesture.fingerIndex == g.fingerIndex && gesture.gestureType == g.gestureType;
			}
		}
	}
}
