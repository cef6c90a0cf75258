/*
 * Routes recognized touch gestures to static event subscribers and keeps a running history of
 * them, alongside static helpers that reach a lazily found or created EasyTouch component. Every
 * static helper goes through the instance property, which locates the scene's component or builds
 * a host GameObject for one, so callers never hold a reference themselves. DispatchGesture stamps
 * a gesture with its type, raises the one backing delegate that matches it, then merges it into
 * gestureHistory so repeated reports of the same gesture accumulate their deltas. Public events
 * are thin wrappers whose add and remove forward to those backing delegates.
 */
using System;
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
	public partial class EasyTouch : MonoBehaviour
	{
		/// <summary>
		/// Returns the camera held by the entry at index in the instance's Cameras list, or null
		/// when the index is not below the list count (for example index 2 with two entries) or
		/// when instance tests false.
		/// </summary>
		public static Camera GetCamera(int index = 0)
		{
			if (instance)
			{
				if (index < instance.Cameras.Count)
				{
					return instance.Cameras[index].camera;
				}
				return null;
			}
			return null;
		}
		
		/// <summary>
		/// Static events like this one only forward subscriptions to the backing delegate field;
		/// DispatchGesture reads that field, so a handler added here fires when a gesture of the
		/// matching type is dispatched.
		/// </summary>
		public static event LongTapStart2FingersHandler On_LongTapStart2Fingers
		{
			add { onLongTapStart2Fingers += value; }
			remove { onLongTapStart2Fingers -= value; }
		}

		public static event PinchOutHandler On_PinchOut
		{
			add { onPinchOut += value; }
			remove { onPinchOut -= value; }
		}

		private void Reinitialize()
		{
			Initialize();
		}
		
		public static event SwipeHandler On_Swipe
		{
			add { onSwipe += value; }
			remove { onSwipe -= value; }
		}

		public static void SetGuiPicking(bool value)
		{
			if (instance)
			{
				instance.DetectDoubleTap = value;
			}
		}
		
		/// <summary>
		/// Sets the pick method used for two-finger gestures on the instance; nothing happens when
		/// instance tests false.
		/// </summary>
		public static void SetPickMethod(PickMethod method)
		{
			if (instance)
			{
				instance.twoFingerPickMethod = method;
			}
		}

		/// <summary>
		/// Unity's bool conversion treats a destroyed component as false, so the cache is looked up
		/// again after the component is destroyed. The lookup first searches loaded objects, and
		/// only when none exists is a new GameObject created with the component added, so merely
		/// reading this property can add an object to the scene.
		/// </summary>
		public static EasyTouch instance
		{
			get
			{
				if (!cachedInstance)
				{
					cachedInstance = FindObjectOfType(typeof(EasyTouch)) as EasyTouch;
					if (!cachedInstance)
					{
						GameObject host = new GameObject(CipherStrings.Decrypt("epf1Xdf/eMCtPKqmWg9O2M9V9fK+zWWrXzVu8iMh2a4CotqNdur2ZyblixSsSWxBLKI8ywm2+65Tv8Tfak1WOqsA20V5IL5F4sng+2oQpZgSN+e1sJp6Y3saaFJDbnoM8K3VMVJnbvrIgdW1Y2jW0rB2J7DXk1XsfffidDDYddU=", true));
						cachedInstance = host.AddComponent<EasyTouch>();
					}
				}
				return cachedInstance;
			}
		}

		/// <summary>
		/// With useCurrentPosition the passed position is ignored and GestureState.screenPosition
		/// is used instead. Cameras are scanned in list order, skipping null or disabled ones; the
		/// first usable camera decides the result, returning PickState.PickedObject when
		/// PickAtPoint reports a hit and null otherwise, so later cameras are not tried.
		/// </summary>
		public static GameObject PickObject(Vector2 position, bool useCurrentPosition = false)
		{
			if (instance != null)
			{
				if (useCurrentPosition)
				{
					position = instance.GestureState.screenPosition;
				}
				if (instance.Cameras.Count > 0)
				{
					for (int i = 0; i < instance.Cameras.Count; i++)
					{
						if (instance.Cameras[i].camera != null && instance.Cameras[i].camera.enabled)
						{
							if (instance.PickAtPoint(position, instance.Cameras[i].camera, instance.Cameras[i].guiCamera))
							{
								return instance.PickState.PickedObject;
							}
							return null;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The gesture object is a reference type, so setting gestureType here changes the caller's
		/// object and every handler receives that same instance.
		/// </summary>
		private void DispatchGesture(GestureType gestureType, TouchSnapshot gesture)
		{
			GestureContext context = new GestureContext();
			context.gesture = gesture;
			context.gesture.gestureType = gestureType;
			
			// One backing delegate at most is raised per call, chosen by gestureType; a type with
			// no case, or a case whose delegate has no subscribers, raises nothing but still
			// reaches the history update below.
			switch (gestureType)
			{
				case GestureType.Cancel:
					if (cancelHandlers != null) cancelHandlers(context.gesture);
					break;
				case GestureType.Cancel2Fingers:
					if (cancel2FingersHandler != null) cancel2FingersHandler(context.gesture);
					break;
				case GestureType.TouchStart:
					if (touchStartHandlers != null) touchStartHandlers(context.gesture);
					break;
				case GestureType.TouchDown:
					if (touchDownHandler != null) touchDownHandler(context.gesture);
					break;
				case GestureType.TouchUp:
					if (touchUpHandlers != null) touchUpHandlers(context.gesture);
					break;
				case GestureType.SimpleTap:
					if (simpleTapHandlers != null) simpleTapHandlers(context.gesture);
					break;
				case GestureType.DoubleTap:
					if (doubleTapHandler != null) doubleTapHandler(context.gesture);
					break;
				case GestureType.LongTapStart:
					if (longTapStartHandlers != null) longTapStartHandlers(context.gesture);
					break;
				case GestureType.LongTap:
					if (longTapHandlers != null) longTapHandlers(context.gesture);
					break;
				case GestureType.LongTapEnd:
					if (longTapEndEvent != null) longTapEndEvent(context.gesture);
					break;
				case GestureType.DragStart:
					if (dragStartHandler != null) dragStartHandler(context.gesture);
					break;
				case GestureType.Drag:
					if (dragHandler != null) dragHandler(context.gesture);
					break;
				case GestureType.DragEnd:
					if (onDragEnd != null) onDragEnd(context.gesture);
					break;
				case GestureType.SwipeStart:
					if (swipeStartHandler != null) swipeStartHandler(context.gesture);
					break;
				case GestureType.Swipe:
					if (onSwipe != null) onSwipe(context.gesture);
					break;
				case GestureType.SwipeEnd:
					if (onSwipeEnd != null) onSwipeEnd(context.gesture);
					break;
				case GestureType.TouchStart2Fingers:
					if (touchStart2FingersHandler != null) touchStart2FingersHandler(context.gesture);
					break;
				case GestureType.TouchDown2Fingers:
					if (touchDown2FingersEvent != null) touchDown2FingersEvent(context.gesture);
					break;
				case GestureType.TouchUp2Fingers:
					if (touchUp2FingersEvent != null) touchUp2FingersEvent(context.gesture);
					break;
				case GestureType.SimpleTap2Fingers:
					if (onSimpleTap2Fingers != null) onSimpleTap2Fingers(context.gesture);
					break;
				case GestureType.DoubleTap2Fingers:
					if (onDoubleTap2Fingers != null) onDoubleTap2Fingers(context.gesture);
					break;
				case GestureType.LongTapStart2Fingers:
					if (onLongTapStart2Fingers != null) onLongTapStart2Fingers(context.gesture);
					break;
				case GestureType.LongTap2Fingers:
					if (onLongTap2Fingers != null) onLongTap2Fingers(context.gesture);
					break;
				case GestureType.LongTapEnd2Fingers:
					if (onLongTapEnd2Fingers != null) onLongTapEnd2Fingers(context.gesture);
					break;
				case GestureType.Twist:
					if (twistHandler != null) twistHandler(context.gesture);
					break;
				case GestureType.TwistEnd:
					if (twistEndHandler != null) twistEndHandler(context.gesture);
					break;
				case GestureType.Pinch:
					if (pinchEvent != null) pinchEvent(context.gesture);
					break;
				case GestureType.PinchIn:
					if (pinchInEvent != null) pinchInEvent(context.gesture);
					break;
				case GestureType.PinchOut:
					if (onPinchOut != null) onPinchOut(context.gesture);
					break;
				case GestureType.PinchEnd:
					if (pinchEndEvent != null) pinchEndEvent(context.gesture);
					break;
				case GestureType.DragStart2Fingers:
					if (dragStart2FingersEvent != null) dragStart2FingersEvent(context.gesture);
					break;
				case GestureType.Drag2Fingers:
					if (drag2FingersHandlers != null) drag2FingersHandlers(context.gesture);
					break;
				case GestureType.DragEnd2Fingers:
					if (dragEnd2FingersEvent != null) dragEnd2FingersEvent(context.gesture);
					break;
				case GestureType.SwipeStart2Fingers:
					if (swipeStart2FingersHandler != null) swipeStart2FingersHandler(context.gesture);
					break;
				case GestureType.Swipe2Fingers:
					if (swipe2FingersEvent != null) swipe2FingersEvent(context.gesture);
					break;
				case GestureType.SwipeEnd2Fingers:
					if (onSwipeEnd2Fingers != null) onSwipeEnd2Fingers(context.gesture);
					break;
				case GestureType.OverUIElement:
					if (overUIElementEvent != null) overUIElementEvent(context.gesture);
					break;
				case GestureType.UIElementTouchUp:
					if (uiElementTouchUpHandler != null) uiElementTouchUpHandler(context.gesture);
					break;
			}

			// IsSameGesture decides which history entry this report belongs to; its result, -1 for
			// none, selects between merging into that entry and appending a new one.
			int index = gestureHistory.FindIndex(new Predicate<TouchSnapshot>(context.IsSameGesture));
			if (index > -1)
			{
				// Positional and picking fields are overwritten with the latest values, while the
				// delta fields and twistAngle are summed; for example pinch deltas of 2 then 3
				// leave deltaPinch at 5 on the stored entry.
				gestureHistory[index].touchCount = context.gesture.touchCount;
				gestureHistory[index].screenPosition = context.gesture.screenPosition;
				gestureHistory[index].elapsedTime = context.gesture.elapsedTime;
				gestureHistory[index].pickedCamera = context.gesture.pickedCamera;
				gestureHistory[index].pickedObject = context.gesture.pickedObject;
				gestureHistory[index].pickedUIElement = context.gesture.pickedUIElement;
				gestureHistory[index].isOverGui = context.gesture.isOverGui;
				gestureHistory[index].isGuiCamera = context.gesture.isGuiCamera;
				gestureHistory[index].deltaPinch += context.gesture.deltaPinch;
				gestureHistory[index].deltaPosition += context.gesture.deltaPosition;
				gestureHistory[index].deltaTime += context.gesture.deltaTime;
				gestureHistory[index].twistAngle += context.gesture.twistAngle;
			}
		
			if (index == -1)
			{
				// A clone is stored so later changes to the dispatched object do not alter the
				// history entry. currentGesture is set to the first entry, not the new one: after
				// adding a second gesture it still points at the oldest.
				gestureHistory.Add(context.gesture.Clone() as TouchSnapshot);
				if (gestureHistory.Count > 0)
				{
					currentGesture = gestureHistory[0];
				}
			}
		}
		
		public static void SetSwipeConfig(PickMethod method)
		{
			if (instance)
			{
				instance.swipeConfig = method;
			}
		}

		public static event SwipeEndHandler On_SwipeEnd
		{
			add { onSwipeEnd += value; }
			remove { onSwipeEnd -= value; }
		}

		public static void RemoveCamera(Camera camera)
		{
			if (instance)
			{
				// Cameras are matched by reference to the given camera; only the first matching
				// entry is removed, and an unknown camera leaves the list unchanged.
				int index = instance.Cameras.FindIndex(delegate(ECamera c) { return c.camera == camera;});
				if (index > -1)
				{
					instance.Cameras[index] = null;
					instance.Cameras.RemoveAt(index);
				}
			}
		}
		
		public static event LongTap2FingersHandler On_LongTap2Fingers
		{
			add { onLongTap2Fingers += value; }
			remove { onLongTap2Fingers -= value; }
		}

		public static event SwipeEnd2FingersHandler On_SwipeEnd2Fingers
		{
			add { onSwipeEnd2Fingers += value; }
			remove { onSwipeEnd2Fingers -= value; }
		}

		/// <summary>
		/// Unlike the other setters this one does not test instance, relying on the getter to
		/// create it. Enabling also calls ClearFingers before detection resumes; disabling leaves
		/// finger state as it is.
		/// </summary>
		public static void SetPickingEnabled(bool enabled)
		{
			instance.isActive = enabled;
			if (enabled)
			{
				instance.ClearFingers();
			}
		}
		
		/// <summary>
		/// Classifies a move by comparing the unit vector from start to end against reference
		/// directions with a dot product, returning the first whose value reaches
		/// DirectionThreshold. Order matters: the four axis tests run before the diagonal ones, so
		/// when the threshold lets both pass, the axis result wins. A zero-length move normalizes
		/// to the zero vector, whose dot product is 0 with every reference, so it falls through to
		/// Other unless DirectionThreshold is 0 or below.
		/// </summary>
		private DetectionTarget GetDirection(Vector2 start, Vector2 end)
		{
			Vector2 direction = (end - start).normalized;
			if (Vector2.Dot(direction, Vector2.up) >= DirectionThreshold)
			{
				return DetectionTarget.Up;
			}
			if (Vector2.Dot(direction, -Vector2.up) >= DirectionThreshold)
			{
				return DetectionTarget.Down;
			}
			if (Vector2.Dot(direction, Vector2.right) >= DirectionThreshold)
			{
				return DetectionTarget.Right;
			}
			if (Vector2.Dot(direction, -Vector2.right) >= DirectionThreshold)
			{
				return DetectionTarget.Left;
			}
			if (Vector2.Dot(direction, new Vector2(-1494, 774).normalized) >= DirectionThreshold)
			{
				return DetectionTarget.UpLeft;
			}
			if (Vector2.Dot(direction, new Vector2(-7, 1403).normalized) >= DirectionThreshold)
			{
				return DetectionTarget.UpRight;
			}
			if (Vector2.Dot(direction, new Vector2(1059, 118).normalized) >= DirectionThreshold)
			{
				return DetectionTarget.DownLeft;
			}
			if (Vector2.Dot(direction, new Vector2(1170, -885).normalized) >= DirectionThreshold)
			{
				return DetectionTarget.DownRight;
			}
			return DetectionTarget.Other;
		}
		
		public static event SimpleTap2FingersHandler On_SimpleTap2Fingers
		{
			add { onSimpleTap2Fingers += value; }
			remove { onSimpleTap2Fingers -= value; }
		}
		
		public static event DoubleTap2FingersHandler On_DoubleTap2Fingers
		{
			add { onDoubleTap2Fingers += value; }
			remove { onDoubleTap2Fingers -= value; }
		}

		public static event LongTapEnd2FingersHandler On_LongTapEnd2Fingers
		{
			add { onLongTapEnd2Fingers += value; }
			remove { onLongTapEnd2Fingers -= value; }
		}

		/// <summary>
		/// Returns the instance's minTwistAngle, with -1 as the fallback when instance tests false.
		/// </summary>
		public static float GetMinTwistAngle()
		{
			if (instance)
			{
				return instance.minTwistAngle;
			}
			return -1;
		}
		
		public static event DragEndHandler On_DragEnd
		{
			add { onDragEnd += value; }
			remove { onDragEnd -= value; }
		}
	}
}
