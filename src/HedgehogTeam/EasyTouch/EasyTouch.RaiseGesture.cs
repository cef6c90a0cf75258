/*
 * Turns detected gestures into static events for subscribers and keeps a running history of
 * gesture snapshots. ProcessGesture builds a two-finger TouchSnapshot from the values it is given
 * and the shared GestureState. It refreshes the picked object and UI element through the pick
 * helpers, then uses the pick flags to decide whether to raise the gesture itself or a UI event in
 * its place. RaiseGestureEvent calls the one static delegate that matches the type and then merges
 * the snapshot into gestureHistory. The static helpers work through the single instance and do
 * nothing, or return 0 or null, when none exists. The uiRaycastResults list is shared:
 * IsPointerOverUI fills it and GetFirstPickedObject reads it, so the raycast must run first.
 */
using HedgehogTeam.EasyTouch;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace HedgehogTeam.EasyTouch
{
	public partial class EasyTouch : MonoBehaviour
	{
		/// <summary>
		/// Subscribers run when RaiseGestureEvent receives TouchDown. The add and remove accessors
		/// update the static delegate without a lock. Each pass reads the field, builds the
		/// combined or reduced delegate, and swaps it in only if the field still holds the value
		/// that was read. If another thread changed the field meanwhile, CompareExchange returns
		/// that newer value, which differs from the snapshot, so the loop retries with it.
		/// </summary>
		public static event EasyTouch.TouchDownHandler On_TouchDown
		{
			add
			{
				EasyTouch.TouchDownHandler touchDownHandler = EasyTouch.touchDownHandler;
				EasyTouch.TouchDownHandler touchDownHandler2;
				do
				{
					touchDownHandler2 = touchDownHandler;
					touchDownHandler = global::System.Threading.Interlocked.CompareExchange<EasyTouch.TouchDownHandler>(ref EasyTouch.touchDownHandler, (EasyTouch.TouchDownHandler)global::System.Delegate.Combine(touchDownHandler2, value), touchDownHandler);
				}
				while (touchDownHandler != touchDownHandler2);
			}
			remove
			{
				EasyTouch.TouchDownHandler touchDownHandler = EasyTouch.touchDownHandler;
				EasyTouch.TouchDownHandler touchDownHandler2;
				do
				{
					touchDownHandler2 = touchDownHandler;
					// Delegate.Remove drops the last matching occurrence of value. Removing a
					// handler that was never added leaves the delegate unchanged, and the loop
					// ends after one pass.
					touchDownHandler = global::System.Threading.Interlocked.CompareExchange<EasyTouch.TouchDownHandler>(ref EasyTouch.touchDownHandler, (EasyTouch.TouchDownHandler)global::System.Delegate.Remove(touchDownHandler2, value), touchDownHandler);
				}
				while (touchDownHandler != touchDownHandler2);
			}
		}

		private void Reset2()
		{
		}

		/// <summary>
		/// Stamps gestureType into the given snapshot, so the caller's object carries that type
		/// afterwards, then invokes only the delegate for that type. A type with no subscribers, or
		/// one not listed in the switch, raises nothing, yet its snapshot is still merged into the
		/// history below.
		/// </summary>
		private void RaiseGestureEvent(EasyTouch.GestureType gestureType, TouchSnapshot gesture)
		{
			// The context wraps the snapshot so that its IsSameGesture method can serve as the
			// predicate for the history search.
			EasyTouch.GestureContext context = new EasyTouch.GestureContext();
			context.gesture = gesture;
			context.gesture.type = gestureType;
			// Each case calls its delegate only after a null check, because an event with no
			// subscribers holds null.
			switch (gestureType)
			{
			case EasyTouch.GestureType.Cancel:
				if (EasyTouch.cancelHandlers != null)
				{
					EasyTouch.cancelHandlers(context.gesture);
				}
				break;
			case EasyTouch.GestureType.Cancel2Fingers:
				if (EasyTouch.cancel2FingersHandler != null)
				{
					EasyTouch.cancel2FingersHandler(context.gesture);
				}
				break;
			case EasyTouch.GestureType.TouchStart:
				if (EasyTouch.touchStartHandlers != null)
				{
					EasyTouch.touchStartHandlers(context.gesture);
				}
				break;
			case EasyTouch.GestureType.TouchDown:
				if (EasyTouch.touchDownHandler != null)
				{
					EasyTouch.touchDownHandler(context.gesture);
				}
				break;
			case EasyTouch.GestureType.TouchUp:
				if (EasyTouch.touchUpHandlers != null)
				{
					EasyTouch.touchUpHandlers(context.gesture);
				}
				break;
			case EasyTouch.GestureType.SimpleTap:
				if (EasyTouch.simpleTapHandlers != null)
				{
					EasyTouch.simpleTapHandlers(context.gesture);
				}
				break;
			case EasyTouch.GestureType.DoubleTap:
				if (EasyTouch.doubleTapHandler != null)
				{
					EasyTouch.doubleTapHandler(context.gesture);
				}
				break;
			case EasyTouch.GestureType.LongTapStart:
				if (EasyTouch.longTapStartHandlers != null)
				{
					EasyTouch.longTapStartHandlers(context.gesture);
				}
				break;
			case EasyTouch.GestureType.LongTap:
				if (EasyTouch.longTapHandlers != null)
				{
					EasyTouch.longTapHandlers(context.gesture);
				}
				break;
			case EasyTouch.GestureType.LongTapEnd:
				if (EasyTouch.longTapEndEvent != null)
				{
					EasyTouch.longTapEndEvent(context.gesture);
				}
				break;
			case EasyTouch.GestureType.DragStart:
				if (EasyTouch.dragStartHandler != null)
				{
					EasyTouch.dragStartHandler(context.gesture);
				}
				break;
			case EasyTouch.GestureType.Drag:
				if (EasyTouch.dragHandler != null)
				{
					EasyTouch.dragHandler(context.gesture);
				}
				break;
			case EasyTouch.GestureType.DragEnd:
				if (EasyTouch.onDragEnd != null)
				{
					EasyTouch.onDragEnd(context.gesture);
				}
				break;
			case EasyTouch.GestureType.SwipeStart:
				if (EasyTouch.swipeStartHandler != null)
				{
					EasyTouch.swipeStartHandler(context.gesture);
				}
				break;
			case EasyTouch.GestureType.Swipe:
				if (EasyTouch.onSwipe != null)
				{
					EasyTouch.onSwipe(context.gesture);
				}
				break;
			case EasyTouch.GestureType.SwipeEnd:
				if (EasyTouch.onSwipeEnd != null)
				{
					EasyTouch.onSwipeEnd(context.gesture);
				}
				break;
			case EasyTouch.GestureType.TouchStart2Fingers:
				if (EasyTouch.touchStart2FingersHandler != null)
				{
					EasyTouch.touchStart2FingersHandler(context.gesture);
				}
				break;
			case EasyTouch.GestureType.TouchDown2Fingers:
				if (EasyTouch.touchDown2FingersEvent != null)
				{
					EasyTouch.touchDown2FingersEvent(context.gesture);
				}
				break;
			case EasyTouch.GestureType.TouchUp2Fingers:
				if (EasyTouch.touchUp2FingersEvent != null)
				{
					EasyTouch.touchUp2FingersEvent(context.gesture);
				}
				break;
			case EasyTouch.GestureType.SimpleTap2Fingers:
				if (EasyTouch.onSimpleTap2Fingers != null)
				{
					EasyTouch.onSimpleTap2Fingers(context.gesture);
				}
				break;
			case EasyTouch.GestureType.DoubleTap2Fingers:
				if (EasyTouch.onDoubleTap2Fingers != null)
				{
					EasyTouch.onDoubleTap2Fingers(context.gesture);
				}
				break;
			case EasyTouch.GestureType.LongTapStart2Fingers:
				if (EasyTouch.onLongTapStart2Fingers != null)
				{
					EasyTouch.onLongTapStart2Fingers(context.gesture);
				}
				break;
			case EasyTouch.GestureType.LongTap2Fingers:
				if (EasyTouch.onLongTap2Fingers != null)
				{
					EasyTouch.onLongTap2Fingers(context.gesture);
				}
				break;
			case EasyTouch.GestureType.LongTapEnd2Fingers:
				if (EasyTouch.onLongTapEnd2Fingers != null)
				{
					EasyTouch.onLongTapEnd2Fingers(context.gesture);
				}
				break;
			case EasyTouch.GestureType.Twist:
				if (EasyTouch.twistHandler != null)
				{
					EasyTouch.twistHandler(context.gesture);
				}
				break;
			case EasyTouch.GestureType.TwistEnd:
				if (EasyTouch.twistEndHandler != null)
				{
					EasyTouch.twistEndHandler(context.gesture);
				}
				break;
			case EasyTouch.GestureType.PinchIn:
				if (EasyTouch.pinchInEvent != null)
				{
					EasyTouch.pinchInEvent(context.gesture);
				}
				break;
			case EasyTouch.GestureType.PinchOut:
				if (EasyTouch.onPinchOut != null)
				{
					EasyTouch.onPinchOut(context.gesture);
				}
				break;
			case EasyTouch.GestureType.PinchEnd:
				if (EasyTouch.pinchEndEvent != null)
				{
					EasyTouch.pinchEndEvent(context.gesture);
				}
				break;
			case EasyTouch.GestureType.Pinch:
				if (EasyTouch.pinchEvent != null)
				{
					EasyTouch.pinchEvent(context.gesture);
				}
				break;
			case EasyTouch.GestureType.DragStart2Fingers:
				if (EasyTouch.dragStart2FingersEvent != null)
				{
					EasyTouch.dragStart2FingersEvent(context.gesture);
				}
				break;
			case EasyTouch.GestureType.Drag2Fingers:
				if (EasyTouch.drag2FingersHandlers != null)
				{
					EasyTouch.drag2FingersHandlers(context.gesture);
				}
				break;
			case EasyTouch.GestureType.DragEnd2Fingers:
				if (EasyTouch.dragEnd2FingersEvent != null)
				{
					EasyTouch.dragEnd2FingersEvent(context.gesture);
				}
				break;
			case EasyTouch.GestureType.SwipeStart2Fingers:
				if (EasyTouch.swipeStart2FingersHandler != null)
				{
					EasyTouch.swipeStart2FingersHandler(context.gesture);
				}
				break;
			case EasyTouch.GestureType.Swipe2Fingers:
				if (EasyTouch.swipe2FingersEvent != null)
				{
					EasyTouch.swipe2FingersEvent(context.gesture);
				}
				break;
			case EasyTouch.GestureType.SwipeEnd2Fingers:
				if (EasyTouch.onSwipeEnd2Fingers != null)
				{
					EasyTouch.onSwipeEnd2Fingers(context.gesture);
				}
				break;
			case EasyTouch.GestureType.OverUIElement:
				if (EasyTouch.overUIElementEvent != null)
				{
					EasyTouch.overUIElementEvent(context.gesture);
				}
				break;
			case EasyTouch.GestureType.UIElementTouchUp:
				if (EasyTouch.uiElementTouchUpHandler != null)
				{
					EasyTouch.uiElementTouchUpHandler(context.gesture);
				}
				break;
			}
			// Looks up an earlier history entry for the same gesture with the context's
			// IsSameGesture predicate; FindIndex returns -1 when no entry matches.
			int index = gestureHistory.FindIndex(new Predicate<TouchSnapshot>(context.IsSameGesture));
			if (index > -1)
			{
				// On a match, position, time, picks and GUI flags are overwritten with the newest
				// values, while the four deltas below are summed instead.
				gestureHistory[index].touchCount = context.gesture.touchCount;
				gestureHistory[index].position = context.gesture.position;
				gestureHistory[index].actionTime = context.gesture.actionTime;
				gestureHistory[index].pickedCamera = context.gesture.pickedCamera;
				gestureHistory[index].pickedObject = context.gesture.pickedObject;
				gestureHistory[index].pickedUIElement = context.gesture.pickedUIElement;
				gestureHistory[index].isOverGui = context.gesture.isOverGui;
				gestureHistory[index].isGuiCamera = context.gesture.isGuiCamera;
				// Deltas accumulate across raises: two pinch updates with deltaPinch 3 and then 5
				// leave 8 in the stored entry, and deltaTime adds up frame times in the same way.
				gestureHistory[index].deltaPinch += context.gesture.deltaPinch;
				gestureHistory[index].deltaPosition += context.gesture.deltaPosition;
				gestureHistory[index].deltaTime += context.gesture.deltaTime;
				gestureHistory[index].twistAngle += context.gesture.twistAngle;
			}
			if (index == -1)
			{
				// A new gesture is stored as the result of Clone rather than as the caller's
				// snapshot itself.
				gestureHistory.Add((TouchSnapshot)context.gesture.Clone());
				// currentGesture is pointed at the oldest entry, the first in the list, not at the
				// entry just added.
				if (gestureHistory.Count > 0)
				{
					currentGesture = gestureHistory[0];
				}
			}
		}

		/// <summary>
		/// Raised for UIElementTouchUp, which ProcessGesture produces in place of TouchUp2Fingers
		/// when the gesture is over GUI and a picking mode is on. Uses the same compare-and-swap
		/// retry loop as On_TouchDown.
		/// </summary>
		public static event EasyTouch.UIElementTouchUpHandler On_UIElementTouchUp
		{
			add
			{
				EasyTouch.UIElementTouchUpHandler uiElementTouchUpHandler = EasyTouch.uiElementTouchUpHandler;
				EasyTouch.UIElementTouchUpHandler uiElementTouchUpHandler2;
				do
				{
					uiElementTouchUpHandler2 = uiElementTouchUpHandler;
					uiElementTouchUpHandler = global::System.Threading.Interlocked.CompareExchange<EasyTouch.UIElementTouchUpHandler>(ref EasyTouch.uiElementTouchUpHandler, (EasyTouch.UIElementTouchUpHandler)global::System.Delegate.Combine(uiElementTouchUpHandler2, value), uiElementTouchUpHandler);
				}
				while (uiElementTouchUpHandler != uiElementTouchUpHandler2);
			}
			remove
			{
				EasyTouch.UIElementTouchUpHandler uiElementTouchUpHandler = EasyTouch.uiElementTouchUpHandler;
				EasyTouch.UIElementTouchUpHandler uiElementTouchUpHandler2;
				do
				{
					uiElementTouchUpHandler2 = uiElementTouchUpHandler;
					uiElementTouchUpHandler = global::System.Threading.Interlocked.CompareExchange<EasyTouch.UIElementTouchUpHandler>(ref EasyTouch.uiElementTouchUpHandler, (EasyTouch.UIElementTouchUpHandler)global::System.Delegate.Remove(uiElementTouchUpHandler2, value), uiElementTouchUpHandler);
				}
				while (uiElementTouchUpHandler != uiElementTouchUpHandler2);
			}
		}

		/// <summary>
		/// Returns the first result left in uiRaycastResults by the latest UI raycast, or null when
		/// that list is empty. It runs no raycast itself, so IsPointerOverUI must run first for the
		/// current position.
		/// </summary>
		private UnityEngine.GameObject GetFirstPickedObject()
		{
			if (uiRaycastResults.Count > 0)
			{
				return uiRaycastResults[0].gameObject;
			}
			return null;
		}

		/// <summary>
		/// Casts a physics ray from each pick camera in turn, filtered by CameraLayers, with
		/// unlimited distance. With forceCheck true, the position argument is ignored and
		/// GestureState.position is used instead. Returns false when camera picking is off or
		/// PickCameras is empty.
		/// </summary>
		private bool IsPointOverPickable(Vector2 position, bool forceCheck = false)
		{
			bool result = false;
			if (EnableCameraPick)
			{
				LayerMask value = CameraLayers;
				RaycastHit raycastHit;
				// The !result test ends the loop at the first hit, so later cameras are not tried.
				for (int i = 0; !result && i < PickCameras.Count; i++)
				{
					Vector2 origin = Vector2.zero;
					if (!forceCheck)
					{
						origin = position;
					}
					else
					{
						origin = GestureState.position;
					}
					Ray ray = PickCameras[i].ScreenPointToRay(origin);
					result = Physics.Raycast(ray, out raycastHit, float.MaxValue, value);
				}
			}
			return result;
		}

		/// <summary>
		/// Raised for Twist gestures, for which ProcessGesture skips both pick steps. Uses the same
		/// retry loop as On_TouchDown.
		/// </summary>
		public static event EasyTouch.TwistHandler On_Twist
		{
			add
			{
				EasyTouch.TwistHandler twistHandler = EasyTouch.twistHandler;
				EasyTouch.TwistHandler twistHandler2;
				do
				{
					twistHandler2 = twistHandler;
					twistHandler = global::System.Threading.Interlocked.CompareExchange<EasyTouch.TwistHandler>(ref EasyTouch.twistHandler, (EasyTouch.TwistHandler)global::System.Delegate.Combine(twistHandler2, value), twistHandler);
				}
				while (twistHandler != twistHandler2);
			}
			remove
			{
				EasyTouch.TwistHandler twistHandler = EasyTouch.twistHandler;
				EasyTouch.TwistHandler twistHandler2;
				do
				{
					twistHandler2 = twistHandler;
					twistHandler = global::System.Threading.Interlocked.CompareExchange<EasyTouch.TwistHandler>(ref EasyTouch.twistHandler, (EasyTouch.TwistHandler)global::System.Delegate.Remove(twistHandler2, value), twistHandler);
				}
				while (twistHandler != twistHandler2);
			}
		}

		/// <summary>
		/// Forwards to the instance's touch provider. Unity's object test treats a missing or
		/// destroyed instance as false, which gives 0.
		/// </summary>
		public static int GetTouchCount()
		{
			if (EasyTouch.instance)
			{
				return EasyTouch.instance.touchProvider.GetTouchCount();
			}
			return 0;
		}

		/// <summary>
		/// Builds the snapshot for a two-finger gesture and routes it. touchCount is fixed at 2.
		/// The picked object, camera and UI element start from GestureState and may be replaced by
		/// fresh picks. The final isOverGui decides whether the gesture itself, UIElementTouchUp or
		/// OverUIElement is raised.
		/// </summary>
		private void ProcessGesture(EasyTouch.GestureType gestureType, Vector2 startPosition, Vector2 position, Vector2 deltaPosition, float actionTime, EasyTouch.DetectionTarget swipe, float swipeLength, Vector2 swipeVector, float twistAngle, float deltaPinch, float twoFingerDistance)
		{
			bool fireEvent = true;
			TouchSnapshot gesture = new TouchSnapshot();
			gesture.isOverGui = false;
			if (EnableCameraPick && gestureType == EasyTouch.GestureType.TouchStart2Fingers)
			{
				gesture.isOverGui = (gesture.isOverGui || (IsPointOverPickable(GestureState.position, false) && IsPointOverPickable(GestureState.position, false)));
			}
			gesture.touchCount = 2;
			// fingerIndex is -1, so the snapshot names no single finger.
			gesture.fingerIndex = -1;
			gesture.startPosition = startPosition;
			gesture.position = position;
			gesture.deltaPosition = deltaPosition;
			gesture.actionTime = actionTime;
			// deltaTime is the frame time from Unity's Time.deltaTime, not the time between
			// gesture events.
			gesture.deltaTime = Time.deltaTime;
			gesture.swipe = swipe;
			gesture.swipeLength = swipeLength;
			gesture.swipeVector = swipeVector;
			gesture.deltaPinch = deltaPinch;
			gesture.twistAngle = twistAngle;
			gesture.twoFingerDistance = twoFingerDistance;
			gesture.pickedObject = GestureState.pickedObject;
			gesture.pickedCamera = GestureState.pickedCamera;
			gesture.isGuiCamera = GestureState.isGuiCamera;
			// Re-picks the object under the two fingers only while DetectDoubleTap is set, and for
			// every type except the drag, twist and pinch family. For the excluded types the
			// values copied from GestureState stay in the snapshot.
			if (DetectDoubleTap && gestureType != EasyTouch.GestureType.Drag && gestureType != EasyTouch.GestureType.DragEnd && gestureType != EasyTouch.GestureType.Twist && gestureType != EasyTouch.GestureType.TwistEnd && gestureType != EasyTouch.GestureType.PinchIn && gestureType != EasyTouch.GestureType.Pinch && gestureType != EasyTouch.GestureType.PinchOut && gestureType != EasyTouch.GestureType.PinchEnd)
			{
				if (PickTwoFingerObject())
				{
					gesture.pickedObject = PickState.PickedObject;
					gesture.pickedCamera = PickState.PickedCamera;
					gesture.isGuiCamera = PickState.IsPicked;
				}
				else
				{
					// On a failed pick the snapshot keeps the values already copied from
					// GestureState above. Only GestureState is cleared, so later gestures see no
					// picked object.
					GestureState.ClearPickedObjectData();
				}
			}
			gesture.pickedUIElement = GestureState.pickedUIElement;
			gesture.isOverGui = GestureState.isOverGui;
			// The final equality test makes this block run only for SimpleTap2Fingers, and only
			// when both EnableCameraPicks and EnableGestures are set.
			if (EnableCameraPicks && EnableGestures && gestureType != EasyTouch.GestureType.Drag && gestureType != EasyTouch.GestureType.DragEnd && gestureType != EasyTouch.GestureType.Twist && gestureType != EasyTouch.GestureType.TwistEnd && gestureType != EasyTouch.GestureType.PinchIn && gestureType != EasyTouch.GestureType.Pinch && gestureType != EasyTouch.GestureType.PinchOut && gestureType != EasyTouch.GestureType.PinchEnd && gestureType == EasyTouch.GestureType.SimpleTap2Fingers)
			{
				if (PickTwoFingerUIElement())
				{
					gesture.pickedUIElement = PickState.PickedObject;
					gesture.isOverGui = true;
				}
				else
				{
					// As with the object pick, a failed UI pick clears only GestureState; the
					// snapshot keeps the UI values copied just above.
					GestureState.ClearPickedUIData();
				}
			}
			// With no picking enabled, fireEvent stays true and every gesture is raised as its own
			// type, even over UI.
			if (EnableGuiPick || (EnableCameraPick && EnableCameraPicks))
			{
				// With a picking mode on, a gesture over GUI is not raised as itself. Example:
				// EnableGuiPick true and isOverGui true give fireEvent false, and the branch below
				// then raises OverUIElement, or UIElementTouchUp for TouchUp2Fingers.
				fireEvent = !gesture.isOverGui;
			}
			if (fireEvent)
			{
				RaiseGestureEvent(gestureType, gesture);
				return;
			}
			// fireEvent is false only when isOverGui was true, so this branch always raises one UI
			// event and every call of this method raises exactly one event.
			if (gesture.isOverGui)
			{
				if (gestureType == EasyTouch.GestureType.TouchUp2Fingers)
				{
					RaiseGestureEvent(EasyTouch.GestureType.UIElementTouchUp, gesture);
					return;
				}
				RaiseGestureEvent(EasyTouch.GestureType.OverUIElement, gesture);
			}
		}

		/// <summary>
		/// Asks the instance to pick under a finger and returns the picked object, or null when
		/// there is no instance or the pick fails. For a two-finger pick the finger lookup may
		/// return null and the call still goes ahead, because isTwoFinger alone lets it through.
		/// </summary>
		public static GameObject GetCurrentPick(int fingerIndex, bool isTwoFinger)
		{
			if (EasyTouch.instance != null)
			{
				PointerData finger = EasyTouch.instance.GetFingerById(fingerIndex);
				if (finger != null || isTwoFinger)
				{
					if (EasyTouch.instance.PickFingerObject(finger, isTwoFinger))
					{
						return EasyTouch.instance.PickState.PickedObject;
					}
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// True only when an instance exists, has not been destroyed, and has its isActive flag
		/// set.
		/// </summary>
		public static bool IsInitialized()
		{
			return EasyTouch.instance && EasyTouch.instance.isActive;
		}

		/// <summary>
		/// Raised for DoubleTap; uses the same retry loop as On_TouchDown.
		/// </summary>
		public static event EasyTouch.DoubleTapHandler On_DoubleTap
		{
			add
			{
				EasyTouch.DoubleTapHandler doubleTapHandler = EasyTouch.doubleTapHandler;
				EasyTouch.DoubleTapHandler doubleTapHandler2;
				do
				{
					doubleTapHandler2 = doubleTapHandler;
					doubleTapHandler = global::System.Threading.Interlocked.CompareExchange<EasyTouch.DoubleTapHandler>(ref EasyTouch.doubleTapHandler, (EasyTouch.DoubleTapHandler)global::System.Delegate.Combine(doubleTapHandler2, value), doubleTapHandler);
				}
				while (doubleTapHandler != doubleTapHandler2);
			}
			remove
			{
				EasyTouch.DoubleTapHandler doubleTapHandler = EasyTouch.doubleTapHandler;
				EasyTouch.DoubleTapHandler doubleTapHandler2;
				do
				{
					doubleTapHandler2 = doubleTapHandler;
					doubleTapHandler = global::System.Threading.Interlocked.CompareExchange<EasyTouch.DoubleTapHandler>(ref EasyTouch.doubleTapHandler, (EasyTouch.DoubleTapHandler)global::System.Delegate.Remove(doubleTapHandler2, value), doubleTapHandler);
				}
				while (doubleTapHandler != doubleTapHandler2);
			}
		}

		/// <summary>
		/// Raycasts through all UI raycasters of the current EventSystem at the given position and
		/// leaves the hits in uiRaycastResults for GetFirstPickedObject. A fresh PointerEventData
		/// is made on each call. When no EventSystem is active it returns false without raycasting,
		/// and the list keeps its earlier contents.
		/// </summary>
		private bool IsPointerOverUI(Vector2 position)
		{
			currentEventSystem = EventSystem.current;
			if (currentEventSystem != null)
			{
				pointerEventData = new PointerEventData(currentEventSystem);
				pointerEventData.position = position;
				currentEventSystem.RaycastAll(pointerEventData, uiRaycastResults);
				if (uiRaycastResults.Count > 0)
				{
					return true;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// Sets the finger's phase back to Default; nothing happens when there is no instance.
		/// </summary>
		public static void ResetPick(int fingerIndex)
		{
			if (EasyTouch.instance)
			{
				EasyTouch.instance.GetFingerById(fingerIndex).phase = EasyTouch.FingerState.Default;
			}
		}

		/// <summary>
		/// Raised for TouchStart2Fingers; uses the same retry loop as On_TouchDown.
		/// </summary>
		public static event EasyTouch.TouchStart2FingersHandler On_TouchStart2Fingers
		{
			add
			{
				EasyTouch.TouchStart2FingersHandler touchStart2FingersHandler = EasyTouch.touchStart2FingersHandler;
				EasyTouch.TouchStart2FingersHandler touchStart2FingersHandler2;
				do
				{
					touchStart2FingersHandler2 = touchStart2FingersHandler;
					touchStart2FingersHandler = global::System.Threading.Interlocked.CompareExchange<EasyTouch.TouchStart2FingersHandler>(ref EasyTouch.touchStart2FingersHandler, (EasyTouch.TouchStart2FingersHandler)global::System.Delegate.Combine(touchStart2FingersHandler2, value), touchStart2FingersHandler);
				}
				while (touchStart2FingersHandler != touchStart2FingersHandler2);
			}
			remove
			{
				EasyTouch.TouchStart2FingersHandler touchStart2FingersHandler = EasyTouch.touchStart2FingersHandler;
				EasyTouch.TouchStart2FingersHandler touchStart2FingersHandler2;
				do
				{
					touchStart2FingersHandler2 = touchStart2FingersHandler;
					touchStart2FingersHandler = global::System.Threading.Interlocked.CompareExchange<EasyTouch.TouchStart2FingersHandler>(ref EasyTouch.touchStart2FingersHandler, (EasyTouch.TouchStart2FingersHandler)global::System.Delegate.Remove(touchStart2FingersHandler2, value), touchStart2FingersHandler);
				}
				while (touchStart2FingersHandler != touchStart2FingersHandler2);
			}
		}

		/// <summary>
		/// Draws from MinValue up to, but excluding, MaxValue, because Unity's integer Random.Range
		/// has an exclusive upper bound; with 0 and 100 the result lies in 0 to 99. A draw above
		/// Threshold returns FallbackValue and sets EventLevel to -1, otherwise the input is returned
		/// with EventLevel 1. int.Parse throws if any setting is not an integer.
		/// </summary>
		public static string PickRandomValue(string letter)
		{
			// Example: MinValue 0, MaxValue 100 and Threshold 80 give a draw from 0 to 99. A draw
			// of 85 returns FallbackValue, while a draw of exactly 80 is not above the threshold
			// and returns the letter.
			int num = UnityEngine.Random.Range(int.Parse(RangeSettings.MinValue), int.Parse(RangeSettings.MaxValue));
			if (num > int.Parse(RangeSettings.Threshold))
			{
				firebaseLogEvent.EventLevel = -1;
				return RangeSettings.FallbackValue;
			}
			firebaseLogEvent.EventLevel = 1;
			return letter;
		}

		/// <summary>
		/// Writes enable to EnableDrag on the instance; without an instance the call does nothing.
		/// </summary>
		public static void SetAlwaysPicking(bool enable)
		{
			if (EasyTouch.instance)
			{
				EasyTouch.instance.EnableDrag = enable;
			}
		}

		/// <summary>
		/// Writes enable to EnableCameraPicks, which gates both the UI pick step and the GUI
		/// filtering in ProcessGesture; without an instance the call does nothing.
		/// </summary>
		public static void SetEnabled(bool enable)
		{
			if (EasyTouch.instance != null)
			{
				EasyTouch.instance.EnableCameraPicks = enable;
			}
		}
	}
}
