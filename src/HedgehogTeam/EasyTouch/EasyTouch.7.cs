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
		public static event EasyTouch.TouchDownHandler On_TouchDown
		{
			// Lock-free subscribe: the combined delegate is written only if the field still holds
			// the value read, and the loop retries when another thread changed it in between.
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
			// Same compare-and-swap loop as add, using Delegate.Remove; removing a handler that
			// was never added leaves the list unchanged.
			remove
			{
				EasyTouch.TouchDownHandler touchDownHandler = EasyTouch.touchDownHandler;
				EasyTouch.TouchDownHandler touchDownHandler2;
				do
				{
					touchDownHandler2 = touchDownHandler;
					touchDownHandler = global::System.Threading.Interlocked.CompareExchange<EasyTouch.TouchDownHandler>(ref EasyTouch.touchDownHandler, (EasyTouch.TouchDownHandler)global::System.Delegate.Remove(touchDownHandler2, value), touchDownHandler);
				}
				while (touchDownHandler != touchDownHandler2);
			}
		}

		private void Reset2()
		{
		}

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
		/// Uses the results of the most recent UI raycast, so it is only meaningful after
		/// IsPointerOverUI has run; index 0 is the first hit in the order the event system
		/// returned.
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
		/// Casts a ray from each pick camera in turn and stops at the first hit; returns false when
		/// camera picking is off or the list is empty.
		/// </summary>
		private bool IsPointOverPickable(Vector2 position, bool forceCheck = false)
		{
			bool result = false;
			if (EnableCameraPick)
			{
				LayerMask value = CameraLayers;
				RaycastHit raycastHit;
				for (int i = 0; !result && i < PickCameras.Count; i++)
				{
					Vector2 origin = Vector2.zero;
					// forceCheck makes the ray start from the stored gesture position instead of
					// the argument.
					if (!forceCheck)
					{
						origin = position;
					}
					else
					{
						origin = GestureState.position;
					}
					Ray ray = PickCameras[i].ScreenPointToRay(origin);
					// float.MaxValue gives an unlimited ray length; only layers in CameraLayers
					// can be hit.
					result = Physics.Raycast(ray, out raycastHit, float.MaxValue, (int)value);
				}
			}
			return result;
		}

		public static event EasyTouch.TwistHandler On_Twist
		{
			add
			{
				EasyTouch.TwistHandler updateTwist = EasyTouch.twistHandler;
				EasyTouch.TwistHandler updateTwist2;
				do
				{
					updateTwist2 = updateTwist;
					updateTwist = global::System.Threading.Interlocked.CompareExchange<EasyTouch.TwistHandler>(ref EasyTouch.twistHandler, (EasyTouch.TwistHandler)global::System.Delegate.Combine(updateTwist2, value), updateTwist);
				}
				while (updateTwist != updateTwist2);
			}
			remove
			{
				EasyTouch.TwistHandler updateTwist = EasyTouch.twistHandler;
				EasyTouch.TwistHandler updateTwist2;
				do
				{
					updateTwist2 = updateTwist;
					updateTwist = global::System.Threading.Interlocked.CompareExchange<EasyTouch.TwistHandler>(ref EasyTouch.twistHandler, (EasyTouch.TwistHandler)global::System.Delegate.Remove(updateTwist2, value), updateTwist);
				}
				while (updateTwist != updateTwist2);
			}
		}

		/// <summary>
		/// Returns 0 when no EasyTouch instance exists instead of throwing.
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
		/// Builds a two-finger gesture and decides whether it goes out as itself or as a UI event;
		/// touchCount is fixed at 2 and fingerIndex at -1 because no single finger owns it.
		/// </summary>
		private void ProcessGesture(EasyTouch.GestureType gestureType, Vector2 startPosition, Vector2 position, Vector2 deltaPosition, float actionTime, EasyTouch.DetectionTarget swipe, float swipeLength, Vector2 swipeVector, float twistAngle, float deltaPinch, float twoFingerDistance)
		{
			bool flag = true;
			TouchSnapshot updateGesture = new TouchSnapshot();
			updateGesture.isOverGui = false;
			if (EnableCameraPick && gestureType == EasyTouch.GestureType.TouchStart2Fingers)
			{
				updateGesture.isOverGui = (updateGesture.isOverGui || (IsPointOverPickable(GestureState.position, false) && IsPointOverPickable(GestureState.position, false)));
			}
			updateGesture.touchCount = 2;
			updateGesture.fingerIndex = -1;
			updateGesture.startPosition = startPosition;
			updateGesture.position = position;
			updateGesture.deltaPosition = deltaPosition;
			updateGesture.actionTime = actionTime;
			updateGesture.deltaTime = Time.deltaTime;
			updateGesture.swipe = swipe;
			updateGesture.swipeLength = swipeLength;
			updateGesture.swipeVector = swipeVector;
			updateGesture.deltaPinch = deltaPinch;
			updateGesture.twistAngle = twistAngle;
			updateGesture.twoFingerDistance = twoFingerDistance;
			updateGesture.pickedObject = GestureState.pickedObject;
			updateGesture.pickedCamera = GestureState.pickedCamera;
			updateGesture.isGuiCamera = GestureState.isGuiCamera;
			// Picking is redone only for gestures outside the drag, twist and pinch families, so
			// those keep the object picked when the gesture began.
			if (DetectDoubleTap && gestureType != EasyTouch.GestureType.Drag && gestureType != EasyTouch.GestureType.DragEnd && gestureType != EasyTouch.GestureType.Twist && gestureType != EasyTouch.GestureType.TwistEnd && gestureType != EasyTouch.GestureType.PinchIn && gestureType != EasyTouch.GestureType.Pinch && gestureType != EasyTouch.GestureType.PinchOut && gestureType != EasyTouch.GestureType.PinchEnd)
			{
				if (GetTwoFingerPickedObject())
				{
					updateGesture.pickedObject = PickState.PickedObject;
					updateGesture.pickedCamera = PickState.PickedCamera;
					updateGesture.isGuiCamera = PickState.IsPicked;
				}
				else
				{
					// When no object is under the two fingers, the stored pick is cleared so a
					// later gesture does not reuse a stale object.
					GestureState.ClearPickedObjectData();
				}
			}
			updateGesture.pickedUIElement = GestureState.pickedUIElement;
			// This overwrites any isOverGui value set above, so the result always comes from
			// GestureState at this point.
			updateGesture.isOverGui = GestureState.isOverGui;
			if (EnableCameraPicks && EnableGestures && gestureType != EasyTouch.GestureType.Drag && gestureType != EasyTouch.GestureType.DragEnd && gestureType != EasyTouch.GestureType.Twist && gestureType != EasyTouch.GestureType.TwistEnd && gestureType != EasyTouch.GestureType.PinchIn && gestureType != EasyTouch.GestureType.Pinch && gestureType != EasyTouch.GestureType.PinchOut && gestureType != EasyTouch.GestureType.PinchEnd && gestureType == EasyTouch.GestureType.SimpleTap2Fingers)
			{
				if (GetTwoFingerPickedUIElement())
				{
					updateGesture.pickedUIElement = PickState.PickedObject;
					updateGesture.isOverGui = true;
				}
				else
				{
					GestureState.ClearPickedUIData();
				}
			}
			// With no picking enabled, flag stays true and every gesture is raised as its own
			// type, even over UI.
			if (EnableGuiPick || (EnableCameraPick && EnableCameraPicks))
			{
				flag = !updateGesture.isOverGui;
			}
			if (flag)
			{
				RaiseGestureEvent(gestureType, updateGesture);
				return;
			}
			// Gestures over UI are rerouted: a two-finger touch-up becomes UIElementTouchUp,
			// anything else becomes OverUIElement.
			if (updateGesture.isOverGui)
			{
				if (gestureType == EasyTouch.GestureType.TouchUp2Fingers)
				{
					RaiseGestureEvent(EasyTouch.GestureType.UIElementTouchUp, updateGesture);
					return;
				}
				RaiseGestureEvent(EasyTouch.GestureType.OverUIElement, updateGesture);
			}
		}

		/// <summary>
		/// A null finger is still allowed for two-finger picks, which do not depend on a single
		/// finger; returns null with no instance or no hit.
		/// </summary>
		public static GameObject GetCurrentPick(int fingerIndex, bool isTwoFinger)
		{
			if (EasyTouch.instance != null)
			{
				PointerData finger = EasyTouch.instance.GetFingerById(fingerIndex);
				if (finger != null || isTwoFinger)
				{
					if (EasyTouch.instance.GetPickedObject(finger, isTwoFinger))
					{
						return EasyTouch.instance.PickState.PickedObject;
					}
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// True only when an instance exists and is active; the Unity bool conversion also treats a
		/// destroyed instance as absent.
		/// </summary>
		public static bool IsInitialized()
		{
			return EasyTouch.instance && EasyTouch.instance.isActive;
		}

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
		/// Fills uiRaycastResults as a side effect, which GetFirstPickedObject reads later; with no
		/// active EventSystem the list is left as it was and false is returned.
		/// </summary>
		private bool IsPointerOverUI(Vector2 position)
		{
			currentEventSystem = EventSystem.current;
			if (currentEventSystem != null)
			{
				// A fresh PointerEventData is made on each call so the event system cannot reuse
				// state from an earlier pointer.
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
		/// Assumes the finger id exists; GetFingerById returning null here would throw.
		/// </summary>
		public static void ResetPick(int fingerIndex)
		{
			if (EasyTouch.instance)
			{
				EasyTouch.instance.GetFingerById(fingerIndex).phase = EasyTouch.FingerState.Default;
			}
		}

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
		/// Does nothing when no instance exists; the flag it sets is EnableDrag.
		/// </summary>
		public static void SetAlwaysPicking(bool enable)
		{
			if (EasyTouch.instance)
			{
				EasyTouch.instance.EnableDrag = enable;
			}
		}

		/// <summary>
		/// Only switches EnableCameraPicks; the other pick flags are left as they are.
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
