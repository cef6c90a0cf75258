/*
 * Turns one finger's per-frame touch data into gesture events. ProcessTouch runs a state machine
 * on the finger's phase (None, Acquisition, LongTap, Drag, Swipe, Cancel), and every event it
 * produces goes through RaiseEvent. RaiseEvent refreshes the finger's UI-hit state and builds a
 * gesture snapshot from the finger. It then raises either the requested gesture or, when the
 * finger is over UI and UI picking is on, an OverUIElement or UIElementTouchUp event. Per-finger
 * double-tap state lives in DoubleTaps, shared with the SingleOrDouble coroutine, and a finished
 * touch's fingers slot is set to null after TouchUp.
 */
using UnityEngine;

namespace HedgehogTeam.EasyTouch {
	public partial class EasyTouch : MonoBehaviour {

        /// <summary>
        /// Handles one update of a tracked finger, and a finger in phase None is treated as a new
        /// touch. While held, it can go from Acquisition to LongTap, or from Acquisition or LongTap
        /// to Drag or Swipe, and it raises TouchDown each update. Once the touch phase is Ended or
        /// Canceled, it raises the matching closing event and TouchUp, then clears the slot.
        /// </summary>
        void ProcessTouch(int fingerIndex) {
			if (fingers[fingerIndex].phase == FingerState.None){
                // A double-tap window opens only if none is running for this index, so a second
                // touch inside the window keeps the existing time and count.
                if (!DoubleTaps[fingerIndex].inDoubleTap){
                    DoubleTaps[fingerIndex].inDoubleTap = true;
                    DoubleTaps[fingerIndex].time = 0;
                    DoubleTaps[fingerIndex].count = 1;
                }

                // elapsedTime below is counted from this start time each frame.
                fingers[fingerIndex].startTime = Time.realtimeSinceStartup;
				fingers[fingerIndex].phase = FingerState.Acquisition;
				fingers[fingerIndex].startPosition = fingers[fingerIndex].screenPosition;

				// Picking at touch start decides later whether movement becomes a Drag (object
				// picked) or a Swipe (nothing picked).
				if (EnableDrag && PickFingerObject(fingers[fingerIndex], false))	{
					fingers[fingerIndex].pickedObject		= PickState.PickedObject;
					fingers[fingerIndex].isGuiCamera			= PickState.IsPicked;
					fingers[fingerIndex].pickedCamera 		= PickState.PickedCamera;
				}

				if (EnableCameraPicks)	{
					fingers[fingerIndex].isOverGui 		= IsScreenPositionOverUI(fingers[fingerIndex].screenPosition);
					fingers[fingerIndex].pickedUIElement 	= GetFirstUIElement();
				}

				RaiseEvent(
                    fingerIndex,
                    GestureType.TouchStart,
                    fingers[fingerIndex],
                    DetectionTarget.None,
                    0,
                    Vector2.zero
                );
			}

            // The double-tap window grows by scaled frame time (Time.deltaTime), while elapsedTime
            // just below uses real time.
            if (DoubleTaps[fingerIndex].inDoubleTap){
                DoubleTaps[fingerIndex].time += Time.deltaTime;
            }

			fingers[fingerIndex].elapsedTime	= Time.realtimeSinceStartup - fingers[fingerIndex].startTime;

			// Setting Cancel here makes the closing switch below raise Cancel, and since Canceled
			// also fails the next test, that switch runs in this same update.
			if (fingers[fingerIndex].touchPhase == TouchPhase.Canceled){
				fingers[fingerIndex].phase 		= FingerState.Cancel;
			}

			if (fingers[fingerIndex].touchPhase != TouchPhase.Ended &&
                fingers[fingerIndex].touchPhase != TouchPhase.Canceled)
            {
				// DoubleTapMaxDelay is also the long-tap threshold: with 0.3, a finger held still
				// in Acquisition for 0.3 s or more becomes LongTap. LongTapStart is raised once,
				// because the phase test fails afterwards.
				if (fingers[fingerIndex].touchPhase == TouchPhase.Stationary &&
                    fingers[fingerIndex].elapsedTime >= DoubleTapMaxDelay &&
                    fingers[fingerIndex].phase == FingerState.Acquisition)
                {
					fingers[fingerIndex].phase = FingerState.LongTap;
					RaiseEvent(fingerIndex, GestureType.LongTapStart, fingers[fingerIndex], DetectionTarget.None, 0, Vector2.zero);
				}

				// && binds tighter than ||, so this reads: phase is Acquisition or LongTap, and
				// either the finger moved under Slips priority or it left tap range under Tap
				// priority.
				if ((fingers[fingerIndex].phase == FingerState.Acquisition || fingers[fingerIndex].phase == FingerState.LongTap) &&
					(fingers[fingerIndex].touchPhase == TouchPhase.Moved && gesturePriority == GesturePriority.Slips) ||
					(fingers[fingerIndex].phase == FingerState.Acquisition || fingers[fingerIndex].phase == FingerState.LongTap) &&
					(!IsWithinTapRange(fingers[fingerIndex]) && gesturePriority == GesturePriority.Tap)){

		            // Moving out of a long tap only ends it. The phase is Cancel while LongTapEnd
		            // is raised, then Acquisition again, so this update raises no gesture, and
		            // Drag or Swipe can start on a later update if movement continues.
		            if (fingers[fingerIndex].phase == FingerState.LongTap)
						{
							fingers[fingerIndex].phase = FingerState.Cancel;
							RaiseEvent(fingerIndex, GestureType.LongTapEnd, fingers[fingerIndex], DetectionTarget.None, 0, Vector2.zero);
							fingers[fingerIndex].phase = FingerState.Acquisition;
						}else{
							fingers[fingerIndex].direction = DetectionTarget.None;

							if (fingers[fingerIndex].pickedObject)
							{
								fingers[fingerIndex].phase = FingerState.Drag;
								RaiseEvent(fingerIndex, GestureType.DragStart, fingers[fingerIndex], DetectionTarget.None, 0, Vector2.zero);

								// With IsGuiBlocked, a drag also raises the matching swipe events:
								// here, on each Drag update and at DragEnd.
								if (IsGuiBlocked)
								{
									RaiseEvent(fingerIndex, GestureType.SwipeStart, fingers[fingerIndex], DetectionTarget.None, 0, Vector2.zero);
								}
							}else{
								fingers[fingerIndex].phase	= FingerState.Swipe;
								RaiseEvent(fingerIndex, GestureType.SwipeStart, fingers[fingerIndex], DetectionTarget.None, 0, Vector2.zero);
							}
						}
					}

                    // Only LongTap, Drag and Swipe map to a continuing gesture; Acquisition leaves
                    // None, so just TouchDown is raised.
                    GestureType gesture = GestureType.None;
					switch(fingers[fingerIndex].phase){
						case FingerState.LongTap:
							gesture = GestureType.LongTap;
							break;
						case FingerState.Drag:
							gesture = GestureType.Drag;
							break;
						case FingerState.Swipe:
							gesture = GestureType.Swipe;
							break;
					}

                    DetectionTarget swipe = DetectionTarget.None;
					// The direction is taken from the origin to deltaPosition.
					swipe = GetSwipe(new Vector2(0,0), fingers[fingerIndex].deltaPosition);
					if (gesture != GestureType.None){
						fingers[fingerIndex].direction 	= swipe;

						RaiseEvent(
                            fingerIndex,
                            gesture,
                            fingers[fingerIndex],
                            swipe,
                            0,
                            fingers[fingerIndex].deltaPosition
                        );

						if (gesture == GestureType.Drag && IsGuiBlocked){
							RaiseEvent(
                                fingerIndex,
                                GestureType.Swipe,
                                fingers[fingerIndex],
                                swipe,
                                0,
                                fingers[fingerIndex].deltaPosition
                            );
			            }
	                }

					// TouchDown is raised on every update while the touch is held, after any
					// gesture event, with this update's direction and delta.
					RaiseEvent(
                        fingerIndex,
                        GestureType.TouchDown,
                        fingers[fingerIndex],
                        swipe,
                        0,
                        fingers[fingerIndex].deltaPosition
                    );

				}else{
					// The touch has ended or been cancelled, and the phase it reached picks the
					// closing event that precedes TouchUp.
					switch(fingers[fingerIndex].phase){
						case FingerState.Acquisition:
							// In BySystem mode the tap count comes from the finger data; SimpleTap
							// and DoubleTap are raised only while IsWithinTapRange is true.
							if (doubleTapDetection == DoubleTapDetection.BySystem){
								if (IsWithinTapRange(fingers[fingerIndex])){
									if (fingers[fingerIndex].tapCount < 2){
										RaiseEvent(
                                            fingerIndex,
                                            GestureType.SimpleTap,
                                            fingers[fingerIndex],
                                            DetectionTarget.None,
                                            0,
                                            Vector2.zero
                                        );
									}else{
										RaiseEvent(
                                            fingerIndex,
                                            GestureType.DoubleTap,
                                            fingers[fingerIndex],
                                            DetectionTarget.None,
                                            0,
                                            Vector2.zero
                                        );
									}
								}
							}else{
                                // In the other mode a coroutine decides between single and double
                                // tap. The first release stores the finger and starts
                                // SingleOrDouble, and releases while inWait only raise the
                                // DoubleTaps count.
                                if (!DoubleTaps[fingerIndex].inWait)
                                {
                                    DoubleTaps[fingerIndex].finger = fingers[fingerIndex];
                                    StartCoroutine(SingleOrDouble(fingerIndex));
                                }else{
                                    DoubleTaps[fingerIndex].count++;
                                }
							}
							break;
						case FingerState.LongTap:
							RaiseEvent(fingerIndex, GestureType.LongTapEnd, fingers[fingerIndex], DetectionTarget.None, 0, Vector2.zero);
							break;
						case FingerState.Drag:
							// End events carry totals for the whole touch: the direction from
							// startPosition to the final screenPosition, its distance, and the
							// vector end minus start. Start (100,100) and end (160,180) give
							// length 100 and vector (60,80).
							RaiseEvent(fingerIndex,
                                GestureType.DragEnd,
                                fingers[fingerIndex],
                                GetSwipe(
                                    fingers[fingerIndex].startPosition,
                                    fingers[fingerIndex].screenPosition),
                                (fingers[fingerIndex].startPosition - fingers[fingerIndex].screenPosition).magnitude,
                                fingers[fingerIndex].screenPosition - fingers[fingerIndex].startPosition
                            );
							if (IsGuiBlocked){
								RaiseEvent(fingerIndex,
                                    GestureType.SwipeEnd,
                                    fingers[fingerIndex],
                                    GetSwipe(
                                        fingers[fingerIndex].startPosition,
                                        fingers[fingerIndex].screenPosition),
                                    (fingers[fingerIndex].screenPosition - fingers[fingerIndex].startPosition).magnitude,
                                    fingers[fingerIndex].screenPosition - fingers[fingerIndex].startPosition
                                );
							}
							break;
						case FingerState.Swipe:
							RaiseEvent(fingerIndex,
                                GestureType.SwipeEnd,
                                fingers[fingerIndex],
                                GetSwipe(fingers[fingerIndex].startPosition, fingers[fingerIndex].screenPosition),
                                (fingers[fingerIndex].screenPosition - fingers[fingerIndex].startPosition).magnitude,
                                fingers[fingerIndex].screenPosition - fingers[fingerIndex].startPosition);
							break ;
						case FingerState.Cancel:
							RaiseEvent(fingerIndex, GestureType.Cancel, fingers[fingerIndex], DetectionTarget.None, 0, Vector2.zero);
							break;
					}
					// TouchUp is raised before the slot is nulled, because its argument reads
					// fingers[fingerIndex].
					RaiseEvent(fingerIndex, GestureType.TouchUp, fingers[fingerIndex], DetectionTarget.None, 0, Vector2.zero);
					fingers[fingerIndex] = null;
				}
		}

        /// <summary>
        /// Raises one gesture for a finger. It may overwrite the finger's isOverGui and
        /// pickedUIElement, so later calls in the same update see the refreshed UI state.
        /// </summary>
        void RaiseEvent(int fingerIndex, GestureType type, PointerData finger, DetectionTarget swipe, float swipeLength, Vector2 swipeVector){
			bool fire			= true;

			if (EnableGestures && EnableCameraPicks){
				finger.isOverGui      	= IsScreenPositionOverUI(finger.screenPosition);
                finger.pickedUIElement     = GetFirstUIElement();
			}

			// At TouchStart, a pickable object under the point also counts as over GUI, so with
			// EnableCameraPick on that TouchStart goes out as OverUIElement.
			if (EnableCameraPick && type == GestureType.TouchStart){
				finger.isOverGui				= finger.isOverGui || IsPointOverPickable(finger.screenPosition, false);
			}

			// fire becomes false only here and only when isOverGui is true, so a held-back event
			// is always rerouted below as a UI event.
			if (EnableGuiPick || EnableCameraPick){
				fire		= !finger.isOverGui;
			}

            TouchSnapshot gesture = finger.GetGesture();

			// Drag-family events keep the object picked at touch start, while other events re-pick
			// at the current position, and a miss clears the picked fields on the snapshot.
			if (DetectDoubleTap && EnableDrag && type != GestureType.Drag &&
				type != GestureType.DragEnd && type != GestureType.DragStart
			)
			{
				if (PickFingerObject(finger, false)){
                    gesture.pickedObject       	= PickState.PickedObject;
					gesture.pickedCamera       	= PickState.PickedCamera;
					gesture.isGuiCamera      	= PickState.IsPicked;

				}else{
					gesture.pickedObject       	= null;
					gesture.pickedCamera       	= null;
					gesture.isGuiCamera      	= false;
				}
			}

			gesture.swipe  	= swipe;
			gesture.swipeLength          = swipeLength;
			gesture.swipeVector		  = swipeVector;
			// A one-finger gesture has no pinch or twist, so both are zeroed.
			gesture.deltaPinch          = 0;
			gesture.twistAngle          = 0;

			if (fire){
				RaiseGestureEvent( type, gesture);

			}else{
				if (finger.isOverGui){
					if (type == GestureType.TouchUp){
						RaiseGestureEvent( GestureType.UIElementTouchUp, gesture);
					}else{
						RaiseGestureEvent( GestureType.OverUIElement, gesture);
					}
				}
			}

		}

	}
}
