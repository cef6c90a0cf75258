using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
	public partial class EasyTouch : MonoBehaviour
	{
		private void ProcessTouches(){

			bool move = false;
			
			// A two fingers touch starts
			if(GestureState.CurrentGesture == FingerState.Default){
				// init the double tap for the first touch
				if (!DoubleTaps[99].inDoubleTap) {
					// Slot 99 of DoubleTaps is the two-finger double-tap slot. It is only
					// initialised when it is not already counting, so a second touch inside the
					// window keeps the running time.
					DoubleTaps[99].inDoubleTap = true;
					DoubleTaps[99].time = 0f;
					DoubleTaps[99].count = 1;
				}
				
				GestureState.FingerIndex = GetTwoFinger(-1);
				// SecondFingerIndex is the index of the second finger from here on. GetTwoFinger
				// receives the first index so that it can return a different finger.
				GestureState.SecondFingerIndex = GetTwoFinger(GestureState.FingerIndex);
				GestureState.StartTime = Time.realtimeSinceStartup;
				GestureState.CurrentGesture = FingerState.Down2;
				
				fingers[GestureState.FingerIndex].startPosition = fingers[GestureState.FingerIndex].screenPosition;
				fingers[GestureState.SecondFingerIndex].startPosition = fingers[GestureState.SecondFingerIndex].screenPosition;
				
				fingers[GestureState.FingerIndex].previousPosition = fingers[GestureState.FingerIndex].screenPosition;
				fingers[GestureState.SecondFingerIndex].previousPosition = fingers[GestureState.SecondFingerIndex].screenPosition;
				// LastFingerDistance and StartFingerDistance start as the finger spacing in pixels. For example,
				// fingers at (100,200) and (300,200) give 200, and their midpoint is (200,200).
				GestureState.LastFingerDistance = Mathf.Abs(Vector2.Distance(fingers[GestureState.FingerIndex].screenPosition, fingers[GestureState.SecondFingerIndex].screenPosition));
				GestureState.StartPosition = new Vector2((fingers[GestureState.FingerIndex].screenPosition.x + fingers[GestureState.SecondFingerIndex].screenPosition.x)/2f,
				                                         (fingers[GestureState.FingerIndex].screenPosition.y + fingers[GestureState.SecondFingerIndex].screenPosition.y)/2f);
				GestureState.ScreenPosition = GestureState.StartPosition;
				GestureState.LastPosition = GestureState.StartPosition;
				GestureState.DeltaPosition = Vector2.zero;
				GestureState.StartFingerDistance = GestureState.LastFingerDistance;
				
				// Picking happens once per touch, at the start. pickedObject stays fixed until
				// the gesture ends.
				if (EnableDrag){
					// Pick the touched object
					if(PickTwoFingerObject()){
						GestureState.pickedObject = PickState.PickedObject;
						GestureState.pickedCamera = PickState.PickedCamera;
						GestureState.isGuiCamera = PickState.IsPicked;
					}else{
						GestureState.ResetPickState();
					}
				}
				
				if (EnableCameraPicks){
					// Pick the dragged object
					if(PickTwoFingerUIElement()){
						GestureState.pickedUIElement = PickState.PickedObject;
						GestureState.isOverGui = true;
					}
					else{
						GestureState.ResetUIPickState();
					}
				}
				
				// inform touch event 
				ProcessGesture(GestureType.TouchStart2Fingers, GestureState.StartPosition, GestureState.StartPosition, GestureState.DeltaPosition, GestureState.ElapsedTime, DetectionTarget.Default, 0f, Vector2.zero, 0f, 0f, GestureState.LastFingerDistance);
			}
			
			// Double tap timer
			if (DoubleTaps[99].inDoubleTap) {
				// Uses scaled game time, while StartTime uses real time. A changed time scale
				// therefore affects only this timer.
				DoubleTaps[99].time += Time.deltaTime;
			}
			
			// ElapsedTime holds the seconds elapsed since StartTime. The long-tap test below
			// compares it with DoubleTapMaxDelay, so a pair held at least that long becomes Hold.
			GestureState.ElapsedTime = Time.realtimeSinceStartup - GestureState.StartTime;
			
			GestureState.ScreenPosition = new Vector2((fingers[GestureState.FingerIndex].screenPosition.x + fingers[GestureState.SecondFingerIndex].screenPosition.x)/2f,
			                                          (fingers[GestureState.FingerIndex].screenPosition.y + fingers[GestureState.SecondFingerIndex].screenPosition.y)/2f);
			GestureState.DeltaPosition = GestureState.ScreenPosition - GestureState.LastPosition;
			// FingerDistance is the current finger spacing in pixels. It is passed as the last gesture
			// argument and copied into LastFingerDistance at the end of the frame.
			GestureState.FingerDistance = Mathf.Abs(Vector2.Distance(fingers[GestureState.FingerIndex].screenPosition, fingers[GestureState.SecondFingerIndex].screenPosition));
			
			// Cancel ?
			if(fingers[GestureState.FingerIndex].touchPhase == TouchPhase.Canceled || fingers[GestureState.SecondFingerIndex].touchPhase == TouchPhase.Canceled){
				GestureState.CurrentGesture = FingerState.Cancel2;
			}
			
			// No end and no cancel
			if(fingers[GestureState.FingerIndex].touchPhase != TouchPhase.Ended && fingers[GestureState.SecondFingerIndex].touchPhase != TouchPhase.Ended && GestureState.CurrentGesture != FingerState.Cancel2){
				
				// long tap ?
				if(GestureState.CurrentGesture == FingerState.Down2 && GestureState.ElapsedTime >= DoubleTapMaxDelay && IsWithinTapRange(fingers[GestureState.FingerIndex]) && IsWithinTapRange(fingers[GestureState.SecondFingerIndex])){
					GestureState.CurrentGesture = FingerState.Hold;
					ProcessGesture(GestureType.LongTapStart2Fingers, GestureState.StartPosition, GestureState.ScreenPosition, GestureState.DeltaPosition, GestureState.ElapsedTime, DetectionTarget.Default, 0f, Vector2.zero, 0f, 0f, GestureState.FingerDistance);
				}
				
				// moving ?
				if(((!IsWithinTapRange(fingers[GestureState.FingerIndex]) || !IsWithinTapRange(fingers[GestureState.SecondFingerIndex])) && twoFingerPickMode == TwoFingerPickMode.Finger)
				   || ((fingers[GestureState.FingerIndex].touchPhase == TouchPhase.Moved || fingers[GestureState.SecondFingerIndex].touchPhase == TouchPhase.Moved) && twoFingerPickMode == TwoFingerPickMode.Average)){
					move = true;
				}
				
				// The spacing delta is computed only when the fingers move, so a pinch is never
				// processed while both fingers stand still.
				if(move && GestureState.CurrentGesture != FingerState.None){
					
					Vector2 currentDistance = fingers[GestureState.FingerIndex].screenPosition - fingers[GestureState.SecondFingerIndex].screenPosition;
					// previousPosition still holds last frame's coordinates here. It is overwritten only
					// after the gesture events further down, so moving that update earlier would
					// make delta always 0.
					Vector2 previousDistance = fingers[GestureState.FingerIndex].previousPosition - fingers[GestureState.SecondFingerIndex].previousPosition;
					// The change in finger spacing since the last frame. Positive means the
					// fingers spread apart: 200 last frame and 230 now give +30.
					float delta = currentDistance.magnitude - previousDistance.magnitude;
					
					if (EnableTwoFingerSwipe){
						
						// Do both fingers move in the same direction
						float dot = Vector2.Dot(fingers[GestureState.FingerIndex].deltaPosition.normalized, fingers[GestureState.SecondFingerIndex].deltaPosition.normalized);
						// A positive dot product means both finger deltas point the same way. A
						// negative one clears both flags. Exactly 0, which includes a finger with
						// zero delta, leaves them unchanged.
						if (dot>0f){
							// End of the long tap
							if (GestureState.PreviousGesture == FingerState.Hold){
								RaiseTwoFingerEvent(GestureState.CurrentGesture, GestureState.StartPosition, GestureState.ScreenPosition, GestureState.DeltaPosition, GestureState.ElapsedTime, false, GestureState.FingerDistance, 0f, 0f);
								GestureState.StartTime = Time.realtimeSinceStartup;
							}
							
							// IsDragging is the "drag already started" flag. It stops
							// DragStart2Fingers from firing again on later frames.
							if(GestureState.pickedObject != null && !GestureState.IsDragging && !IsGuiBlocked){
								GestureState.CurrentGesture = FingerState.Drag2;
								ProcessGesture(GestureType.DragStart2Fingers, GestureState.StartPosition, GestureState.ScreenPosition, GestureState.DeltaPosition, GestureState.ElapsedTime, DetectionTarget.Default, 0f, Vector2.zero, 0f, 0f, GestureState.FingerDistance);
								ProcessGesture(GestureType.SwipeStart2Fingers, GestureState.StartPosition, GestureState.ScreenPosition, GestureState.DeltaPosition, GestureState.ElapsedTime, DetectionTarget.Default, 0f, Vector2.zero, 0f, 0f, GestureState.FingerDistance);
								GestureState.IsDragging = true;
							}
							else if(GestureState.pickedObject == null && !GestureState.IsSwiping){
								GestureState.CurrentGesture = FingerState.Swipe2;
								ProcessGesture(GestureType.SwipeStart2Fingers, GestureState.StartPosition, GestureState.ScreenPosition, GestureState.DeltaPosition, GestureState.ElapsedTime, DetectionTarget.Default, 0f, Vector2.zero, 0f, 0f, GestureState.FingerDistance);
								GestureState.IsSwiping = true;
							}
						}
						else if (dot < 0f){
							GestureState.IsDragging = false;
							GestureState.IsSwiping = false;
						}
						
						if(GestureState.IsDragging){
							ProcessGesture(GestureType.Drag2Fingers, GestureState.StartPosition, GestureState.ScreenPosition, GestureState.DeltaPosition, GestureState.ElapsedTime, GetSwipeDirection(GestureState.LastPosition, GestureState.ScreenPosition), 0f, GestureState.DeltaPosition, 0f, 0f, GestureState.FingerDistance);
							ProcessGesture(GestureType.Swipe2Fingers, GestureState.StartPosition, GestureState.ScreenPosition, GestureState.DeltaPosition, GestureState.ElapsedTime, GetSwipeDirection(GestureState.LastPosition, GestureState.ScreenPosition), 0f, GestureState.DeltaPosition, 0f, 0f, GestureState.FingerDistance);
						}
						if(GestureState.IsSwiping){
							ProcessGesture(GestureType.Swipe2Fingers, GestureState.StartPosition, GestureState.ScreenPosition, GestureState.DeltaPosition, GestureState.ElapsedTime, GetSwipeDirection(GestureState.LastPosition, GestureState.ScreenPosition), 0f, GestureState.DeltaPosition, 0f, 0f, GestureState.FingerDistance);
						}
					}
					
					UpdatePinch(delta);
					UpdateTwist(previousDistance, currentDistance, delta);
				}
				else if (GestureState.CurrentGesture == FingerState.Hold){
					ProcessGesture(GestureType.LongTap2Fingers, GestureState.StartPosition, GestureState.ScreenPosition, GestureState.DeltaPosition, GestureState.ElapsedTime, DetectionTarget.Default, 0f, Vector2.zero, 0f, 0f, GestureState.FingerDistance);
				}
				
				// Fingers are still down
				ProcessGesture(GestureType.TouchDown2Fingers, GestureState.StartPosition, GestureState.ScreenPosition, GestureState.DeltaPosition, GestureState.ElapsedTime, GetSwipeDirection(GestureState.LastPosition, GestureState.ScreenPosition), 0f, GestureState.DeltaPosition, 0f, 0f, GestureState.FingerDistance);
				
				fingers[GestureState.FingerIndex].previousPosition = fingers[GestureState.FingerIndex].screenPosition;
				fingers[GestureState.SecondFingerIndex].previousPosition = fingers[GestureState.SecondFingerIndex].screenPosition;
				GestureState.LastFingerDistance = GestureState.FingerDistance;
				GestureState.LastPosition = GestureState.ScreenPosition;
				GestureState.PreviousGesture = GestureState.CurrentGesture;
			}
			else if (GestureState.CurrentGesture != FingerState.Down2 && GestureState.CurrentGesture != FingerState.None){
				// End of the current gesture
				RaiseTwoFingerEvent(GestureState.CurrentGesture, GestureState.StartPosition, GestureState.ScreenPosition, GestureState.DeltaPosition, GestureState.ElapsedTime, true, GestureState.FingerDistance, 0f, 0f);
				GestureState.CurrentGesture = FingerState.Default;
				GestureState.pickedObject = null;
				GestureState.IsSwiping = false;
				GestureState.IsDragging = false;
			}
			else{
				GestureState.CurrentGesture = FingerState.Up2;
				RaiseTwoFingerEvent(GestureState.CurrentGesture, GestureState.StartPosition, GestureState.ScreenPosition, GestureState.DeltaPosition, GestureState.ElapsedTime, true, GestureState.FingerDistance, 0f, 0f);
			}
		}
    }
}
