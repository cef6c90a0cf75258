/*
 * Two-finger gesture helpers and global settings accessors for the single shared EasyTouch
 * instance. RaiseGestureEvent2 turns the current GestureState.CurrentState into the matching end
 * event. DetectTwist can call it to close a hold before it switches the state to Twist.
 * TryPickObject runs RaycastUI and then reads the first entry of raycastHits through
 * GetCurrentPickedObject, filling PickState. The static Get/Set methods act on instance and do
 * nothing, or return a fixed fallback, when no live instance exists. The event accessors add and
 * remove handlers on static delegate fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
	public partial class EasyTouch : MonoBehaviour
	{
		/// <summary>
		/// Ends the current two-finger gesture. The state picks which end event fires, and raiseEnd
		/// adds the drag and swipe ends and then TouchUp2Fingers. For a tap in the default mode,
		/// IsDragging and IsSwiping are cleared first, so only TouchUp2Fingers follows.
		/// </summary>
		private void RaiseGestureEvent2(EasyTouch.FingerState state, Vector2 startPosition, Vector2 currentPosition, Vector2 deltaPosition, float actionTime, bool raiseEnd, float fingerDistance, float angle = 0f, float zoom = 0f)
		{
			switch (state)
			{
			case EasyTouch.FingerState.Down2:
			case EasyTouch.FingerState.Up2:
				// The default two-finger mode settles the tap at once: if either finger has a
				// tapCount of 2 or more, it is a DoubleTap2Fingers. Any other mode defers the
				// decision to a coroutine on DoubleTaps slot 99.
				if (twoFingerMode == default(EasyTouch.TwoFingerMode))
				{
					// Both counts must be below 2 for a simple tap. For example, tapCounts of 1
					// and 2 give DoubleTap2Fingers.
					if (this.fingers[this.GestureState.FingerIndex].tapCount < 2 && this.fingers[this.GestureState.SecondFingerIndex].tapCount < 2)
					{
						ProcessGesture(EasyTouch.GestureType.SimpleTap2Fingers, startPosition, currentPosition, deltaPosition, actionTime, EasyTouch.DetectionTarget.Default, 0f, Vector2.zero, 0f, 0f, fingerDistance);
					}
					else
					{
						ProcessGesture(EasyTouch.GestureType.DoubleTap2Fingers, startPosition, currentPosition, deltaPosition, actionTime, EasyTouch.DetectionTarget.Default, 0f, Vector2.zero, 0f, 0f, fingerDistance);
					}
					// Resetting the state here clears IsDragging and IsSwiping, so the raiseEnd
					// block below raises no DragEnd2Fingers or SwipeEnd2Fingers after a tap.
					this.GestureState.CurrentState = EasyTouch.FingerState.Default;
					this.GestureState.pickedObject = null;
					this.GestureState.IsSwiping = false;
					this.GestureState.IsDragging = false;
					// Clears slot 99 and stops its coroutine, so the tap already raised above is
					// not counted again later.
					this.DoubleTaps[99].Reset();
					base.StopCoroutine(CipherStrings.Decrypt("ftTRvaYjV8kEoJkJTIQgcqtjhKbSsXve991qMzRPt3WdJx4dJLnMIVeiEE+wwIt4Pq6DSk9+YH/QiYxPs1BrIOfrV/saOuDXJAEXOAuMD3P7rL1CCr4u+qAA8nXk8TPDswDmjpEzw3/ysLgMDkePtpyr+hxxeyQzab9aLbKkgEA=", true));
				}
				else if (!this.DoubleTaps[99].inWait)
				{
					base.StartCoroutine(CipherStrings.Decrypt("Iqj/J89YYKuHcrtVNbRq/q0XH8KPDkh5sLe+7NsP1as+twB9+r/0CMRot0DNZKtL2lJ2KVVorysJyZAiZL/gd5wgsixEjgG6EO0X/fByDp08uH6jWHQvi//yfSn69fC0wnp0fW4VhKMeci+NNl2llRN23sEmDref26AB963BJ14=", true));
				}
				else
				{
					this.DoubleTaps[99].count++;
				}
				break;
			case EasyTouch.FingerState.Hold:
				ProcessGesture(EasyTouch.GestureType.LongTapEnd2Fingers, startPosition, currentPosition, deltaPosition, actionTime, EasyTouch.DetectionTarget.Default, 0f, Vector2.zero, 0f, 0f, fingerDistance);
				break;
			case EasyTouch.FingerState.Move:
				// PinchEnd carries LastDeltaPinch as its delta, so the last pinch amount reaches
				// the end handler.
				ProcessGesture(EasyTouch.GestureType.PinchEnd, startPosition, currentPosition, deltaPosition, actionTime, EasyTouch.DetectionTarget.Default, 0f, Vector2.zero, 0f, this.GestureState.LastDeltaPinch, fingerDistance);
				break;
			case EasyTouch.FingerState.Twist:
				// TwistEnd carries LastTwistAngle, the most recent non-zero angle stored by
				// DetectTwist.
				ProcessGesture(EasyTouch.GestureType.TwistEnd, startPosition, currentPosition, deltaPosition, actionTime, EasyTouch.DetectionTarget.Default, 0f, Vector2.zero, this.GestureState.LastTwistAngle, 0f, fingerDistance);
				break;
			}
			if (raiseEnd)
			{
				if (this.GestureState.IsDragging)
				{
					// The swipe direction, length and vector all come from the gesture's start and
					// current screen positions. A zero-length move has no direction to give, so it
					// falls through GetSwipeDirection to Other whenever DirectionThreshold is
					// above 0.
					ProcessGesture(EasyTouch.GestureType.DragEnd2Fingers, startPosition, currentPosition, deltaPosition, actionTime, this.GetSwipeDirection(startPosition, currentPosition), (currentPosition - startPosition).magnitude, currentPosition - startPosition, 0f, 0f, fingerDistance);
				}
				if (this.GestureState.IsSwiping)
				{
					ProcessGesture(EasyTouch.GestureType.SwipeEnd2Fingers, startPosition, currentPosition, deltaPosition, actionTime, this.GetSwipeDirection(startPosition, currentPosition), (currentPosition - startPosition).magnitude, currentPosition - startPosition, 0f, 0f, fingerDistance);
				}
				ProcessGesture(EasyTouch.GestureType.TouchUp2Fingers, startPosition, currentPosition, deltaPosition, actionTime, EasyTouch.DetectionTarget.Default, 0f, Vector2.zero, 0f, 0f, fingerDistance);
			}
		}

		public static bool GetEnableGuiPick()
		{
			// Returns false when no instance exists. Comparing a UnityEngine.Object to null is
			// also true once the object has been destroyed.
			return !(instance == null) && instance.EnableGuiPick;
		}
		
		#region  GetCurrentPickObject

		/// <summary>
		/// Returns the first entry of raycastHits, or null when the list is empty.
		/// </summary>
		private GameObject GetCurrentPickedObject()
		{
			if (this.raycastHits.Count > 0)
			{
				return this.raycastHits[0].gameObject;
			}
			return null;
		}
		
		#endregion

		public static bool IsGuiPicking()
		{
			// The implicit bool of a UnityEngine.Object is false both for null and for a destroyed
			// instance, so this returns false in either case.
			return instance && instance.EnableCameraPick;
		}

		public static void SetGuiPicking2(bool enable)
		{
			if (instance)
			{
				instance.EnableCameraPick = enable;
			}
		}
		
		#region  On_TwistEnd

		public static event EasyTouch.TwistEndHandler On_TwistEnd
		{
			// Lock-free subscribe: the code reads the field, builds the combined delegate and
			// swaps it in only if the field still holds the value it read. If another thread
			// changed the field in between, it retries with the newer value.
			add
			{
				EasyTouch.TwistEndHandler current = EasyTouch.twistEndHandler;
				EasyTouch.TwistEndHandler previous;
				do
				{
					previous = current;
					current = global::System.Threading.Interlocked.CompareExchange<EasyTouch.TwistEndHandler>(ref EasyTouch.twistEndHandler, (EasyTouch.TwistEndHandler)global::System.Delegate.Combine(previous, value), current);
				}
				while ((current != previous));
			}
			// Unsubscribes with the same retry loop, using Delegate.Remove. Removing a handler
			// that was never added leaves the list unchanged.
			remove
			{
				EasyTouch.TwistEndHandler current = EasyTouch.twistEndHandler;
				EasyTouch.TwistEndHandler previous;
				do
				{
					previous = current;
					current = global::System.Threading.Interlocked.CompareExchange<EasyTouch.TwistEndHandler>(ref EasyTouch.twistEndHandler, (EasyTouch.TwistEndHandler)global::System.Delegate.Remove(previous, value), current);
				}
				while ((current != previous));
			}
		}
		
		#endregion

		/// <summary>
		/// Falls back to GestureKind.Up2 when there is no instance.
		/// </summary>
		public static EasyTouch.GestureKind GetGestureKind()
		{
			if (instance)
			{
				return instance.gestureKind;
			}
			return EasyTouch.GestureKind.Up2;
		}

		public static bool GetDetectDoubleTap()
		{
			return instance && instance.DetectDoubleTap;
		}

		/// <summary>
		/// Requires at least one entry in gestureHistory; with none, the index access throws. With
		/// two or more entries the oldest is dropped. With exactly one it is replaced by a fresh
		/// TouchSnapshot, so the list never shrinks below one.
		/// </summary>
		public void SwapGestureState()
		{
			if (this.gestureHistory.Count > 1)
			{
				this.gestureHistory.RemoveAt(0);
			}
			else
			{
				this.gestureHistory[0] = new TouchSnapshot();
			}
			// currentGesture always points at the new head of gestureHistory after the swap.
			this.currentGesture = this.gestureHistory[0];
		}

		/// <summary>
		/// Without an instance, returns a mask built from one named layer instead of RaycastLayers.
		/// </summary>
		public static LayerMask GetPickLayerMask()
		{
			if (instance)
			{
				return instance.RaycastLayers;
			}
			return LayerMask.GetMask(new string[]
			{
				CipherStrings.Decrypt("AjZFHNAFtQAJDjY00PpUisoceFvVdGLnwtnV8edOXfgaIpDalFUIt/0ch6iTdQSQek7WyuKjTIh6Q9x83n5ZD1POMKXg2ZTPXjtX8PKjAgb3xoBAqljamZXWQqTsKz1vVyYDUHcZ1zrDqEVUxyVuR/r7j9si0Q0miyT2korBaZs=", true)
			});
		}

		public static void AddCamera(UnityEngine.Camera camera, bool guiCamera = false)
		{
			if (instance)
			{
				// Cameras accumulate; adding the same camera twice gives two entries.
				instance.Cameras.Add(new ECamera(camera, guiCamera));
			}
		}
		
		#region  On_DragStart

		public static event EasyTouch.DragStartHandler On_DragStart
		{
			// Same compare-and-swap retry loop as On_TwistEnd, here over dragStartHandler.
			add
			{
				EasyTouch.DragStartHandler current = EasyTouch.dragStartHandler;
				EasyTouch.DragStartHandler previous;
				do
				{
					previous = current;
					current = global::System.Threading.Interlocked.CompareExchange<EasyTouch.DragStartHandler>(ref EasyTouch.dragStartHandler, (EasyTouch.DragStartHandler)global::System.Delegate.Combine(previous, value), current);
				}
				while ((current != previous));
			}
			remove
			{
				EasyTouch.DragStartHandler current = EasyTouch.dragStartHandler;
				EasyTouch.DragStartHandler previous;
				do
				{
					previous = current;
					current = global::System.Threading.Interlocked.CompareExchange<EasyTouch.DragStartHandler>(ref EasyTouch.dragStartHandler, (EasyTouch.DragStartHandler)global::System.Delegate.Remove(previous, value), current);
				}
				while ((current != previous));
			}
		}
		
		#endregion

		public static bool GetUse2DRaycast()
		{
			return instance && instance.Use2DRaycast;
		}

		/// <summary>
		/// Returns true only when it set PickState; on a miss PickState is left as it was.
		/// </summary>
		private bool TryPickObject()
		{
			bool picked = false;
			if (this.fingers[this.GestureState.FingerIndex] == null)
			{
				return false;
			}
			// With the default pick method, both fingers must hit. The two hits must be the same
			// object, or one must be a child of the other, and the first finger's object is the
			// one kept.
			if (twoFingerPickMethod == default(EasyTouch.PickMethod))
			{
				if (RaycastUI(this.fingers[this.GestureState.FingerIndex].screenPosition))
				{
					// Captured straight after the first finger's raycast, because
					// GetCurrentPickedObject only reads raycastHits[0].
					GameObject firstObject = this.GetCurrentPickedObject();
					if (RaycastUI(this.fingers[this.GestureState.SecondFingerIndex].screenPosition))
					{
						GameObject secondObject = this.GetCurrentPickedObject();
						if (secondObject == firstObject || secondObject.transform.IsChildOf(firstObject.transform) || firstObject.transform.IsChildOf(secondObject.transform))
						{
							this.PickState.PickedObject = firstObject;
							this.PickState.IsPicked = true;
							picked = true;
						}
					}
				}
			}
			else if (RaycastUI(this.GestureState.ScreenPosition))
			{
				this.PickState.PickedObject = GetCurrentPickedObject();
				this.PickState.IsPicked = true;
				picked = true;
			}
			return picked;
		}

		/// <summary>
		/// Returns PickLayers, or without an instance a mask built from one named layer.
		/// </summary>
		public static LayerMask GetPickLayers()
		{
			if (instance)
			{
				return instance.PickLayers;
			}
			return LayerMask.GetMask(new string[]
			{
				CipherStrings.Decrypt("HXXQhYv4fDmuru06fa1H+XduzZSxTToGCrxL9uJsoR88+79I8/JypHhw+yj0G/T30DxxYiAkqrYLF//4JsomMvMkTzWw1UVrtZodGzZhdImzTtfi82HKNYnqZkkWzM1ifkuc89XLGMDhPZ41OWcGUdtvrUUa41N9JQ4Yheg9xMY=", true)
			});
		}

		private void DetectTwist(Vector2 previousVector, Vector2 currentVector, float deltaTime)
		{
			if (this.enableTwist)
			{
				// Vector2.Angle is unsigned (0 to 180), so the sign is added later from the cross
				// product.
				float twistAngle = Vector2.Angle(previousVector, currentVector);
				if (previousVector == currentVector)
				{
					twistAngle = 0f;
				}
				// minTwistAngle only gates entering Twist. Once twisting, every call raises a
				// Twist event.
				if ((Mathf.Abs(twistAngle) >= this.minTwistAngle && this.GestureState.CurrentState != EasyTouch.FingerState.Twist) || this.GestureState.CurrentState == EasyTouch.FingerState.Twist)
				{
					// Coming out of a hold, the gesture for the current state is ended first.
					// raiseEnd is false, so the drag, swipe and touch-up ends are not raised.
					// StartTime then restarts so the twist is timed from here.
					if (this.GestureState.PreviousState == EasyTouch.FingerState.Hold)
					{
						RaiseGestureEvent2(this.GestureState.CurrentState, this.GestureState.StartPosition, this.GestureState.ScreenPosition, this.GestureState.DeltaPosition, this.GestureState.ElapsedTime, false, this.GestureState.FingerDistance, -1242f, 936f);
						this.GestureState.StartTime = Time.realtimeSinceStartup;
					}
					this.GestureState.CurrentState = EasyTouch.FingerState.Twist;
					if (twistAngle != 0f)
					{
						// The z of the cross product sets the sign. Previous (1,0) to current
						// (0,1) gives z = 1, so +90. Previous (1,0) to current (0,-1) gives z =
						// -1, so -90.
						twistAngle *= Mathf.Sign(Vector3.Cross(previousVector, currentVector).z);
					}
					ProcessGesture(EasyTouch.GestureType.Twist, this.GestureState.StartPosition, this.GestureState.ScreenPosition, this.GestureState.DeltaPosition, this.GestureState.ElapsedTime, EasyTouch.DetectionTarget.Default, -1449f, Vector2.zero, twistAngle, -767f, this.GestureState.FingerDistance);
				}
				float zoom;
				// LastTwistAngle keeps the latest non-zero angle, which RaiseGestureEvent2 passes on with
				// TwistEnd.
				if (twistAngle != 0f)
				{
					zoom = twistAngle;
				}
				else
				{
					zoom = this.GestureState.LastTwistAngle;
				}
				this.GestureState.LastTwistAngle = zoom;
			}
		}
		
		#region  GetSwipeAngleType

		/// <summary>
		/// The order of the checks matters. The four axis directions are tested before the
		/// diagonals, so a move that passes both tests is reported as an axis. With threshold 0.7,
		/// direction (0.6, 0.8) has a dot of 0.8 with up and returns Up, even though it is about
		/// 0.99 toward UpRight. A diagonal can only win when the move fails every axis test.
		/// </summary>
		private EasyTouch.DetectionTarget GetSwipeDirection(Vector2 start, Vector2 end)
		{
			Vector2 direction = (end - start).normalized;
			if (Vector2.Dot(direction, Vector2.up) >= this.DirectionThreshold)
			{
				return EasyTouch.DetectionTarget.Up;
			}
			if (Vector2.Dot(direction, -Vector2.up) >= this.DirectionThreshold)
			{
				return EasyTouch.DetectionTarget.Down;
			}
			if (Vector2.Dot(direction, Vector2.right) >= this.DirectionThreshold)
			{
				return EasyTouch.DetectionTarget.Right;
			}
			if (Vector2.Dot(direction, -Vector2.right) >= this.DirectionThreshold)
			{
				return EasyTouch.DetectionTarget.Left;
			}
			if (Vector2.Dot(direction, new Vector2(0.5f, 0.5f).normalized) >= this.DirectionThreshold)
			{
				return EasyTouch.DetectionTarget.UpRight;
			}
			if (Vector2.Dot(direction, new Vector2(0.5f, -0.5f).normalized) >= this.DirectionThreshold)
			{
				return EasyTouch.DetectionTarget.DownRight;
			}
			if (Vector2.Dot(direction, new Vector2(-0.5f, 0.5f).normalized) >= this.DirectionThreshold)
			{
				return EasyTouch.DetectionTarget.UpLeft;
			}
			if (Vector2.Dot(direction, new Vector2(-0.5f, -0.5f).normalized) >= this.DirectionThreshold)
			{
				return EasyTouch.DetectionTarget.DownLeft;
			}
			// Other is returned when no dot product reaches the threshold, for example a
			// zero-length move with a positive threshold.
			return EasyTouch.DetectionTarget.Other;
		}
		
		#endregion

		public static void SetTouchRadius(float radius)
		{
			if (instance)
			{
				instance.TouchRadius = radius;
			}
		}

		/// <summary>
		/// Returns -1 when there is no instance. The other float getters here do the same.
		/// </summary>
		public static float GetDoubleTapMaxDelay()
		{
			if (instance)
			{
				return instance.DoubleTapMaxDelay;
			}
			return -1f;
		}

		/// <summary>
		/// Setters like this one do nothing when there is no instance; the value is not kept for a
		/// later instance.
		/// </summary>
		public static void SetDoubleTapMaxDelay(float delay)
		{
			if (instance)
			{
				instance.DoubleTapMaxDelay = delay;
			}
		}

		public static float GetTouchRadius()
		{
			if (instance)
			{
				return instance.TouchRadius;
			}
			return -1f;
		}

		public static void SetLongTapTime(float time)
		{
			if (instance)
			{
				instance.LongTapTime = time;
			}
		}

		public static void SetEnableGuiPick(bool enable)
		{
			if (instance != null)
			{
				instance.EnableGuiPick = enable;
			}
		}

		public static void SetTwoFingerMode(EasyTouch.TwoFingerMode mode)
		{
			if (instance)
			{
				instance.twoFingerMode = mode;
			}
		}

		public static EasyTouch.TwoFingerMode GetTwoFingerMode()
		{
			if (instance)
			{
				return instance.twoFingerMode;
			}
			// Falls back to TwoFingerMode.Default, the mode in which RaiseGestureEvent2 settles
			// taps at once.
			return EasyTouch.TwoFingerMode.Default;
		}
		
		#region Drag

		public static event EasyTouch.DragHandler On_Drag
		{
			add
			{
				EasyTouch.DragHandler current = EasyTouch.dragHandler;
				EasyTouch.DragHandler previous;
				do
				{
					previous = current;
					current = global::System.Threading.Interlocked.CompareExchange<EasyTouch.DragHandler>(ref EasyTouch.dragHandler, (EasyTouch.DragHandler)global::System.Delegate.Combine(previous, value), current);
				}
				while ((current != previous));
			}
			remove
			{
				EasyTouch.DragHandler current = EasyTouch.dragHandler;
				EasyTouch.DragHandler previous;
				do
				{
					previous = current;
					current = global::System.Threading.Interlocked.CompareExchange<EasyTouch.DragHandler>(ref EasyTouch.dragHandler, (EasyTouch.DragHandler)global::System.Delegate.Remove(previous, value), current);
				}
				while ((current != previous));
			}
		}
		
		#endregion

		public static float GetDirectionThreshold()
		{
			if (instance)
			{
				return instance.DirectionThreshold;
			}
			return -1f;
		}

		/// <summary>
		/// Writes isMultiTouchEnabled on the instance.
		/// </summary>
		public static void SetEnableTwoFinger(bool enable)
		{
			if (instance)
			{
				instance.isMultiTouchEnabled = enable;
			}
		}

		#region EasyTouchIsReady

		public static event EasyTouch.EasyTouchIsReadyHandler On_EasyTouchIsReady
		{
			// Same lock-free combine loop, over easyTouchIsReadyHandler.
			add
			{
				EasyTouch.EasyTouchIsReadyHandler current = EasyTouch.easyTouchIsReadyHandler;
				EasyTouch.EasyTouchIsReadyHandler previous;
				do
				{
					previous = current;
					current = global::System.Threading.Interlocked.CompareExchange<EasyTouch.EasyTouchIsReadyHandler>(ref EasyTouch.easyTouchIsReadyHandler, (EasyTouch.EasyTouchIsReadyHandler)global::System.Delegate.Combine(previous, value), current);
				}
				while ((current != previous));
			}
			remove
			{
				EasyTouch.EasyTouchIsReadyHandler current = EasyTouch.easyTouchIsReadyHandler;
				EasyTouch.EasyTouchIsReadyHandler previous;
				do
				{
					previous = current;
					current = global::System.Threading.Interlocked.CompareExchange<EasyTouch.EasyTouchIsReadyHandler>(ref EasyTouch.easyTouchIsReadyHandler, (EasyTouch.EasyTouchIsReadyHandler)global::System.Delegate.Remove(previous, value), current);
				}
				while ((current != previous));
			}
		}
		
		#endregion

		public static void SetUse2DRaycast(bool enable)
		{
			if (instance)
			{
				instance.Use2DRaycast = enable;
			}
		}

		/// <summary>
		/// Reads twoFingerPickMethod and falls back to PickMethod.TwoFinger without an instance.
		/// </summary>
		public static EasyTouch.PickMethod GetPickMode()
		{
			if (instance)
			{
				return instance.twoFingerPickMethod;
			}
			return EasyTouch.PickMethod.TwoFinger;
		}
	}
}
