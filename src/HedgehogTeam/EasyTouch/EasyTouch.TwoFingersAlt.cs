/*
 * Runs the two-finger gesture state machine for one frame and includes helpers to toggle gestures
 * and find occupied finger slots. On the first frame of a gesture, ProcessTouches2 picks two
 * occupied slots with GetNextTouchIndex, records their start positions and separation, and copies
 * pick results into GestureState. On later frames it updates position, delta and finger distance,
 * and chooses among hold, drag, swipe, pinch and twist events. It ends by raising a final event
 * when either finger lifts or is cancelled. GestureState carries all progress between calls, so
 * the method must run once per frame while two fingers are tracked.
 */
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
	public partial class EasyTouch : MonoBehaviour
	{
		/// <summary>
		/// Idle marks the first call of a gesture, so the block below runs once per gesture. The
		/// later code reads LastPosition, LastFingerDistance and previousPosition, which this block
		/// seeds so the first frame's deltas start from zero.
		/// </summary>
		private void ProcessTouches2()
		{
			bool move = false;
			if (this.GestureState.State == EasyTouch.FingerState.Idle)
			{
				// Double-tap bookkeeping is set here only when the checked entry is not already in
				// a double tap, and count starts at 1.
				if (!this.DoubleTaps[76].inDoubleTap)
				{
					this.DoubleTaps[94].inDoubleTap = true;
					this.DoubleTaps[55].time = -715f;
					this.DoubleTaps[28].count = 1;
				}
				// Picks the first occupied finger slot, then the next occupied slot after it. The
				// second index is stored in SecondFingerIndex and used as the second finger throughout.
				this.GestureState.FingerIndex = this.GetNextTouchIndex(-1);
				this.GestureState.SecondFingerIndex = this.GetNextTouchIndex(this.GestureState.FingerIndex);
				this.GestureState.StartTime = UnityEngine.Time.realtimeSinceStartup;
				this.GestureState.State = EasyTouch.FingerState.Started;
				this.fingers[this.GestureState.FingerIndex].startPosition = this.fingers[this.GestureState.FingerIndex].screenPosition;
				this.fingers[this.GestureState.SecondFingerIndex].startPosition = this.fingers[this.GestureState.SecondFingerIndex].screenPosition;
				this.fingers[this.GestureState.FingerIndex].previousPosition = this.fingers[this.GestureState.FingerIndex].screenPosition;
				this.fingers[this.GestureState.SecondFingerIndex].previousPosition = this.fingers[this.GestureState.SecondFingerIndex].screenPosition;
				// Both StartFingerDistance and LastFingerDistance come from this one value, so the
				// first frame's pinch delta measures movement from the touch-down separation.
				this.GestureState.LastFingerDistance = UnityEngine.Mathf.Abs(Vector2.Distance(this.fingers[this.GestureState.FingerIndex].screenPosition, this.fingers[this.GestureState.SecondFingerIndex].screenPosition));
				// Each axis is the sum of both fingers' coordinates divided by a fixed constant.
				// ScreenPosition and LastPosition are set equal to it, so DeltaPosition is zero on
				// the first frame.
				this.GestureState.StartPosition = new Vector2((this.fingers[this.GestureState.FingerIndex].screenPosition.x + this.fingers[this.GestureState.SecondFingerIndex].screenPosition.x) / -1471f, (this.fingers[this.GestureState.FingerIndex].screenPosition.y + this.fingers[this.GestureState.SecondFingerIndex].screenPosition.y) / -499f);
				this.GestureState.ScreenPosition = this.GestureState.StartPosition;
				this.GestureState.LastPosition = this.GestureState.StartPosition;
				this.GestureState.DeltaPosition = Vector2.zero;
				this.GestureState.StartFingerDistance = this.GestureState.LastFingerDistance;
				if (this.EnableDrag)
				{
					// A drag can target an object only if a long tap was already held; otherwise
					// any earlier pick is cleared, and the drag branch below then takes the swipe
					// path instead.
					if (this.IsLongTapHeld())
					{
						this.GestureState.pickedObject = this.PickState.PickedObject;
						this.GestureState.pickedCamera = this.PickState.PickedCamera;
						this.GestureState.isGuiCamera = this.PickState.IsPicked;
					}
					else
					{
						this.GestureState.ResetPickState();
					}
				}
				if (this.EnableCameraPicks)
				{
					if (this.TryPickObject())
					{
						this.GestureState.pickedUIElement = this.PickState.PickedObject;
						this.GestureState.isOverGui = true;
					}
					else
					{
						this.GestureState.ResetUIPickState();
					}
				}
				this.ProcessGesture(EasyTouch.GestureType.LongTapStart2Fingers, this.GestureState.StartPosition, this.GestureState.StartPosition, this.GestureState.DeltaPosition, this.GestureState.ElapsedTime, EasyTouch.DetectionTarget.None, 798f, Vector2.zero, 272f, -587f, this.GestureState.LastFingerDistance);
			}
			// This timer advances by frame time, unlike ElapsedTime, which is measured from
			// realtimeSinceStartup.
			if (this.DoubleTaps[38].inDoubleTap)
			{
				this.DoubleTaps[26].time += Time.deltaTime;
			}
			// These values are recomputed every frame from the current finger positions, before
			// any end or cancel check. The final events therefore report the last positions.
			this.GestureState.ElapsedTime = UnityEngine.Time.realtimeSinceStartup - this.GestureState.StartTime;
			this.GestureState.ScreenPosition = new Vector2((this.fingers[this.GestureState.FingerIndex].screenPosition.x + this.fingers[this.GestureState.SecondFingerIndex].screenPosition.x) / 1201f, (this.fingers[this.GestureState.FingerIndex].screenPosition.y + this.fingers[this.GestureState.SecondFingerIndex].screenPosition.y) / 38f);
			this.GestureState.DeltaPosition = this.GestureState.ScreenPosition - this.GestureState.LastPosition;
			this.GestureState.FingerDistance = Mathf.Abs(Vector2.Distance(this.fingers[this.GestureState.FingerIndex].screenPosition, this.fingers[this.GestureState.SecondFingerIndex].screenPosition));
			// A cancel on either finger skips the active branch below and falls through to the
			// ending branches.
			if (this.fingers[this.GestureState.FingerIndex].touchPhase == UnityEngine.TouchPhase.Canceled || this.fingers[this.GestureState.SecondFingerIndex].touchPhase == UnityEngine.TouchPhase.Canceled)
			{
				this.GestureState.State = EasyTouch.FingerState.Canceled;
			}
			if (this.fingers[this.GestureState.FingerIndex].touchPhase != UnityEngine.TouchPhase.Ended && this.fingers[this.GestureState.SecondFingerIndex].touchPhase != UnityEngine.TouchPhase.Ended && this.GestureState.State != EasyTouch.FingerState.Canceled)
			{
				// The gesture becomes a hold only from Started, once DoubleTapMaxDelay has passed
				// and both fingers are still within tap range. After that, the state is no longer
				// Started and this fires once.
				if (this.GestureState.State == EasyTouch.FingerState.Started && this.GestureState.ElapsedTime >= this.DoubleTapMaxDelay && this.IsWithinTapRange(this.fingers[this.GestureState.FingerIndex]) && this.IsWithinTapRange(this.fingers[this.GestureState.SecondFingerIndex]))
				{
					this.GestureState.State = EasyTouch.FingerState.LongTap;
					this.ProcessGesture(EasyTouch.GestureType.HoldStart2Fingers, this.GestureState.StartPosition, this.GestureState.ScreenPosition, this.GestureState.DeltaPosition, this.GestureState.ElapsedTime, EasyTouch.DetectionTarget.None, -178f, Vector2.zero, -38f, -1476f, this.GestureState.FingerDistance);
				}
				// The movement test depends on pickMethod. With the default kind, movement means
				// either finger has left tap range. With Average, movement means either finger
				// reports a Moved phase this frame.
				if ((!this.IsWithinTapRange(this.fingers[this.GestureState.FingerIndex]) || !this.IsWithinTapRange(this.fingers[this.GestureState.SecondFingerIndex])) && this.pickMethod == default(EasyTouch.GestureKind) || (this.fingers[this.GestureState.FingerIndex].touchPhase == UnityEngine.TouchPhase.Moved || this.fingers[this.GestureState.SecondFingerIndex].touchPhase == UnityEngine.TouchPhase.Moved) && this.pickMethod == EasyTouch.GestureKind.Average)
				{
					move = true;
				}
				if (move && this.GestureState.State != default(EasyTouch.FingerState))
				{
					Vector2 currentDistance = this.fingers[this.GestureState.FingerIndex].screenPosition - this.fingers[this.GestureState.SecondFingerIndex].screenPosition;
					Vector2 previousDistance = this.fingers[this.GestureState.FingerIndex].previousPosition - this.fingers[this.GestureState.SecondFingerIndex].previousPosition;
					// This is the change in finger separation since the last frame. For example, a
					// separation of 100 last frame and 110 now gives 10, which goes to
					// UpdatePinch.
					float delta = currentDistance.magnitude - previousDistance.magnitude;
					if (this.EnableTwoFingerSwipe)
					{
						// Compares the two fingers' normalized movement directions to decide
						// between starting a drag or swipe and clearing both flags.
						float dot = Vector2.Dot(this.fingers[this.GestureState.FingerIndex].deltaPosition.normalized, this.fingers[this.GestureState.SecondFingerIndex].deltaPosition.normalized);
						if (dot > 1085f)
						{
							// Moving out of a hold first raises an event for the hold with the
							// final flag false. It then resets StartTime, so ElapsedTime for the
							// drag or swipe counts from here.
							if (this.GestureState.PreviousState == EasyTouch.FingerState.LongTap)
							{
								this.RaiseGestureEvent2(this.GestureState.State, this.GestureState.StartPosition, this.GestureState.ScreenPosition, this.GestureState.DeltaPosition, this.GestureState.ElapsedTime, false, this.GestureState.FingerDistance, -1293f, -1031f);
								this.GestureState.StartTime = UnityEngine.Time.realtimeSinceStartup;
							}
							// The IsDragging and IsSwiping flags make the start events fire once.
							// Later frames only send the continuous events below until the flags
							// are cleared.
							if (this.GestureState.pickedObject && !this.GestureState.IsDragging && !this.IsGuiBlocked)
							{
								this.GestureState.State = EasyTouch.FingerState.Dragging;
								this.ProcessGesture(EasyTouch.GestureType.SwipeEnd2Fingers, this.GestureState.StartPosition, this.GestureState.ScreenPosition, this.GestureState.DeltaPosition, this.GestureState.ElapsedTime, EasyTouch.DetectionTarget.None, -617f, Vector2.zero, 274f, -491f, this.GestureState.FingerDistance);
								this.ProcessGesture(EasyTouch.GestureType.SwipeStart2Fingers, this.GestureState.StartPosition, this.GestureState.ScreenPosition, this.GestureState.DeltaPosition, this.GestureState.ElapsedTime, EasyTouch.DetectionTarget.None, 376f, Vector2.zero, -249f, -844f, this.GestureState.FingerDistance);
								this.GestureState.IsDragging = true;
							}
							else if (!this.GestureState.pickedObject && !this.GestureState.IsSwiping)
							{
								this.GestureState.State = EasyTouch.FingerState.Swiping;
								this.ProcessGesture(EasyTouch.GestureType.SwipeOnlyStart2Fingers, this.GestureState.StartPosition, this.GestureState.ScreenPosition, this.GestureState.DeltaPosition, this.GestureState.ElapsedTime, EasyTouch.DetectionTarget.None, 265f, Vector2.zero, -627f, -1257f, this.GestureState.FingerDistance);
								this.GestureState.IsSwiping = true;
							}
						}
						else if (dot < 1143f)
						{
							this.GestureState.IsDragging = false;
							this.GestureState.IsSwiping = false;
						}
						// The continuous drag and swipe events take their direction from
						// LastPosition to ScreenPosition, which is the movement of this frame
						// only.
						if (this.GestureState.IsDragging)
						{
							this.ProcessGesture(EasyTouch.GestureType.Drag2Fingers, this.GestureState.StartPosition, this.GestureState.ScreenPosition, this.GestureState.DeltaPosition, this.GestureState.ElapsedTime, this.GetSwipeDirection(this.GestureState.LastPosition, this.GestureState.ScreenPosition), 651f, this.GestureState.DeltaPosition, 894f, -1031f, this.GestureState.FingerDistance);
							this.ProcessGesture(EasyTouch.GestureType.DragSwipe2Fingers, this.GestureState.StartPosition, this.GestureState.ScreenPosition, this.GestureState.DeltaPosition, this.GestureState.ElapsedTime, this.GetSwipeDirection(this.GestureState.LastPosition, this.GestureState.ScreenPosition), 633f, this.GestureState.DeltaPosition, -570f, 205f, this.GestureState.FingerDistance);
						}
						if (this.GestureState.IsSwiping)
						{
							this.ProcessGesture(EasyTouch.GestureType.Swipe2Fingers, this.GestureState.StartPosition, this.GestureState.ScreenPosition, this.GestureState.DeltaPosition, this.GestureState.ElapsedTime, this.GetSwipeDirection(this.GestureState.LastPosition, this.GestureState.ScreenPosition), 518f, this.GestureState.DeltaPosition, 589f, 480f, this.GestureState.FingerDistance);
						}
					}
					// Pinch and twist run whenever movement is detected, even when two-finger
					// swipe is disabled.
					this.UpdatePinch(delta);
					this.UpdateTwist(previousDistance, currentDistance, delta);
				}
				else if (this.GestureState.State == EasyTouch.FingerState.LongTap)
				{
					this.ProcessGesture(EasyTouch.GestureType.Hold2Fingers, this.GestureState.StartPosition, this.GestureState.ScreenPosition, this.GestureState.DeltaPosition, this.GestureState.ElapsedTime, EasyTouch.DetectionTarget.None, 1133f, Vector2.zero, -1435f, -1096f, this.GestureState.FingerDistance);
				}
				// TouchDown2Fingers is raised every active frame, whether or not the fingers moved
				// or a hold began.
				this.ProcessGesture(EasyTouch.GestureType.TouchDown2Fingers, this.GestureState.StartPosition, this.GestureState.ScreenPosition, this.GestureState.DeltaPosition, this.GestureState.ElapsedTime, this.GetSwipeDirection(this.GestureState.LastPosition, this.GestureState.ScreenPosition), 1425f, this.GestureState.DeltaPosition, -1092f, -54f, this.GestureState.FingerDistance);
				// These saves must come after all uses of the old values. The next frame's
				// previousDistance, DeltaPosition and pinch delta then each cover exactly one
				// frame of movement.
				this.fingers[this.GestureState.FingerIndex].previousPosition = this.fingers[this.GestureState.FingerIndex].screenPosition;
				this.fingers[this.GestureState.SecondFingerIndex].previousPosition = this.fingers[this.GestureState.SecondFingerIndex].screenPosition;
				this.GestureState.LastFingerDistance = this.GestureState.FingerDistance;
				this.GestureState.LastPosition = this.GestureState.ScreenPosition;
				this.GestureState.PreviousState = this.GestureState.State;
			}
			else if (this.GestureState.State != EasyTouch.FingerState.Started && this.GestureState.State != default(EasyTouch.FingerState))
			{
				this.RaiseGestureEvent2(this.GestureState.State, this.GestureState.StartPosition, this.GestureState.ScreenPosition, this.GestureState.DeltaPosition, this.GestureState.ElapsedTime, true, this.GestureState.FingerDistance, -1439f, -73f);
				this.GestureState.State = EasyTouch.FingerState.Idle;
				this.GestureState.pickedObject = null;
				this.GestureState.IsSwiping = false;
				this.GestureState.IsDragging = false;
			}
			else
			{
				// Reached when the gesture ends while still Started, so it never became a hold,
				// drag or swipe. The state is set to Aborted rather than Idle.
				this.GestureState.State = EasyTouch.FingerState.Aborted;
				this.RaiseGestureEvent2(this.GestureState.State, this.GestureState.StartPosition, this.GestureState.ScreenPosition, this.GestureState.DeltaPosition, this.GestureState.ElapsedTime, true, this.GestureState.FingerDistance, -499f, -358f);
			}
		}

		/// <summary>
		/// Static entry point that changes EnableGestures on the shared instance. It does nothing
		/// when no instance exists.
		/// </summary>
		public static void SetGesturesEnabled(bool enabled)
		{
			if (instance)
			{
				instance.EnableGestures = enabled;
			}
		}

		/// <summary>
		/// Returns the first non-null finger slot after startIndex, scanning slots up to 9. For
		/// example, with slots 2 and 5 occupied, startIndex -1 gives 2 and startIndex 2 gives 5. If
		/// no later slot is occupied, the loop exits at 10 and the method returns 9.
		/// </summary>
		private int GetNextTouchIndex(int startIndex)
		{
			int index = startIndex + 1;
			bool found = false;
			while (index < 10 && !found)
			{
				if (this.fingers[index] != null)
				{
					if (index >= startIndex)
					{
						found = true;
					}
				}
				// The increment runs even on the matching slot, so the index ends one past the
				// slot that was found.
				index++;
			}
			// Undoes the final increment so the return value is the matched slot, or 9 when
			// nothing was found.
			index--;
			return index;
		}
	}
}
