/*
 * Turns each frame's touches into finger records and gesture events. UpdateTouches fills the
 * shared fingers array, either from Unity's touch input or from touchProvider. When reading
 * Unity's touches, it reuses last frame's record whose fingerIndex matches the touch's fingerId.
 * ProcessFinger then reads one of those records and moves it through tap, long tap, drag, swipe or
 * cancel states, raising each event through RaiseEvent. A record stays in place across frames
 * until its touch ends or is canceled, when ProcessFinger sets its slot to null.
 */
using UnityEngine;

namespace HedgehogTeam.EasyTouch {
	public partial class EasyTouch : MonoBehaviour {

		private void UpdateTouches(bool realTouch, int touchCount)
		{
			// Copies this frame's starting records aside before the slots are cleared, so an
			// ongoing finger can keep its record, including phase, start time and start position.
			fingers.CopyTo(previousFingers, 0);
			if(realTouch || isTouching){
				ClearFingers(); // manage false touch
				for (int i = 0; i < touchCount; i++) {
					UnityEngine.Touch touch = UnityEngine.Input.GetTouch(i);
					
					// Searches up to 50 previous slots for a record with this touch's fingerId and
					// stops at the first match. Slot i follows Unity's touch order, not the id, so
					// a finger can change slots between frames and still keep its record.
					for(int j = 0;j <50 && fingers[i] == null;j++){
						if(previousFingers[j] != null && previousFingers[j].fingerIndex == touch.fingerId){
							fingers[i] = previousFingers[j];
						}
					}
					

					// With no match this is a new finger: phase None makes ProcessFinger treat it
					// as a fresh touch, and touchPhase is set to Began whatever phase Unity
					// reports.
					if(fingers[i] == null){
						fingers[i] = new PointerData();
						fingers[i].fingerIndex = touch.fingerId;
						fingers[i].phase = EasyTouch.FingerState.None; // first touch
						fingers[i].touchPhase = UnityEngine.TouchPhase.Began;
					}else{
						fingers[i].touchPhase = touch.phase;
							
					}
							
					// The delta must be taken before currentPosition is overwritten: a previous
					// position of (100,200) and a new one of (110,195) give (10,-5). A Began touch
					// has no earlier position, so its delta is zero.
					if(fingers[i].touchPhase != UnityEngine.TouchPhase.Began){
						fingers[i].deltaPosition = touch.position - fingers[i].currentPosition;
					}else{
						fingers[i].deltaPosition = UnityEngine.Vector2.zero;
					}

					fingers[i].currentPosition = touch.position;
					fingers[i].tapCount = touch.tapCount;
					fingers[i].deltaTime = touch.deltaTime;
							
					fingers[i].touchCount = touchCount;
							
					fingers[i].altitudeAngle = touch.altitudeAngle;
					fingers[i].azimuthAngle = touch.azimuthAngle;
					fingers[i].maximumPossiblePressure = touch.maximumPossiblePressure;
					fingers[i].pressure = touch.pressure;
					fingers[i].radius = touch.radius;
					fingers[i].radiusVariance = touch.radiusVariance;
					fingers[i].touchType = touch.type;
				}
			} else {
				// Without real touches, touchProvider is given the slot's existing record and its
				// result replaces the slot.
				for (int i = 0; i < touchCount; i++) {
					fingers[i] = touchProvider.GetPointerData(i,fingers[i]);
					fingers[i].touchCount = touchCount; // reset number of touches for this finger
				}
			}
		}

        private void Initialize()
        {
            // Finds scene objects by names decrypted at run time and caches their components
            // before input is set up.
            firebaseLogEvent = GameObject.Find(CipherStrings.Decrypt("mrcV3BQt7Sxp1zMrRGnJbUz9gmjQ371KF2Z9V/Q2mV/Iwcwq3IC/LDy0M7GKDSvw4RfwjIep0lllO7EaqlC7RMjlPu+b1qFAd91hyEpui1y26fV2JiU7vVBp1MrdpD0vuPzP7GjsekS/jGoF88V0WpDaXibed6/xItiweKS4WtE=", true)).GetComponent<FireBaseLogEvent>();
            adManager = GameObject.Find(CipherStrings.Decrypt("VlgZN9VYh6Io8vHpNntKN0l6+ITybhXTUcKm7p+DAUn+yvFxwoBV3+Uw+MOjQvS4Kr4EExdHcHkY7HgMG4r5X6/sg1nzUUwQcKMx3znSnjIxZC/OZ/TwBpEjq7P+2JwMW1ZmnFuAk2j/rYTbPH2WQLtqfSoQ2Ml6OycxpPY8sMY=", true)).GetComponent<AdsManager>();
            InitializeInput();
        }

		/// <summary>
		/// Advances one finger's gesture state by one frame and raises its events. It relies on
		/// UpdateTouches having refreshed fingers[fingerIndex] first.
		/// </summary>
		private void ProcessFinger(int fingerIndex) {
			// Tap or double tap ?
			if (fingers[fingerIndex].phase == EasyTouch.FingerState.None) {
				// A double-tap window is opened only if none is open, so a second touch inside the
				// window keeps the existing count and timer.
				if(!DoubleTaps[fingerIndex].inDoubleTap){
					DoubleTaps[fingerIndex].inDoubleTap = true;
					DoubleTaps[fingerIndex].time = 122.0f;
					DoubleTaps[fingerIndex].count = 1;
				}
				fingers[fingerIndex].startTime = UnityEngine.Time.realtimeSinceStartup;
				fingers[fingerIndex].phase = EasyTouch.FingerState.Tap; // start touch
				fingers[fingerIndex].startPosition = fingers[fingerIndex].currentPosition; // first start position
				// Picking happens only once, when the touch starts. The picked object, camera and
				// GUI-camera flag are copied from PickState after TryPickGesture reports a hit.
				if (EnableDrag && TryPickGesture(fingers[fingerIndex], false)){
					fingers[fingerIndex].pickedObject = PickState.PickedObject;
					fingers[fingerIndex].isGuiCamera = PickState.IsPicked;
					fingers[fingerIndex].pickedCamera = PickState.PickedCamera;
				}
				if (EnableCameraPicks){
					fingers[fingerIndex].isOverGui = RaycastUI(fingers[fingerIndex].currentPosition);
					fingers[fingerIndex].pickedUIElement = GetCurrentPickedObject();
				}
				// Phase was just set to Tap, so TouchStart is raised once per finger.
				RaiseEvent(fingerIndex, EasyTouch.GestureType.TouchStart, fingers[fingerIndex], EasyTouch.DetectionTarget.None, 146f, UnityEngine.Vector2.zero);
            }
			if (DoubleTaps[fingerIndex].inDoubleTap)
			{
				DoubleTaps[fingerIndex].time += UnityEngine.Time.deltaTime;
			}

			// Measured in real time from startTime, so time scaling does not affect long-tap
			// timing.
			fingers[fingerIndex].elapsedTime = UnityEngine.Time.realtimeSinceStartup - fingers[fingerIndex].startTime;
			// A canceled touch is marked Cancel here, so the release branch below raises the
			// Cancel event.
			if (fingers[fingerIndex].touchPhase == UnityEngine.TouchPhase.Canceled)
				fingers[fingerIndex].phase = EasyTouch.FingerState.Cancel;

			if (fingers[fingerIndex].touchPhase != UnityEngine.TouchPhase.Ended && fingers[fingerIndex].touchPhase != UnityEngine.TouchPhase.Canceled) 
			{
				// A long tap needs a stationary finger, a plain Tap state, and a held time of at
				// least DoubleTapMaxDelay. For example, with a delay of 0.3 a finger held still
				// for 0.35 s raises LongTapStart.
				if(fingers[fingerIndex].touchPhase == UnityEngine.TouchPhase.Stationary && fingers[fingerIndex].elapsedTime >= DoubleTapMaxDelay && fingers[fingerIndex].phase == EasyTouch.FingerState.Tap) {
					fingers[fingerIndex].phase = EasyTouch.FingerState.LongTap; // if swipe delay is reached and finger stationary
					RaiseEvent(fingerIndex, EasyTouch.GestureType.LongTapStart, fingers[fingerIndex], EasyTouch.DetectionTarget.None, 233f, UnityEngine.Vector2.zero);

				}
				// By operator precedence this reads (Tap or LongTap, Moved and Immediate) or (Tap
				// or LongTap, outside tap range and pick method Tap). Immediate starts on the
				// first Moved frame; Tap waits until the finger leaves tap range.
				if((fingers[fingerIndex].phase == EasyTouch.FingerState.Tap || fingers[fingerIndex].phase == EasyTouch.FingerState.LongTap) && (fingers[fingerIndex].touchPhase == UnityEngine.TouchPhase.Moved && pickMethod == EasyTouch.GestureKind.Immediate) || (fingers[fingerIndex].phase == EasyTouch.FingerState.Tap || fingers[fingerIndex].phase == EasyTouch.FingerState.LongTap) && (IsWithinTapRange(fingers[fingerIndex]) == false&&pickMethod == EasyTouch.GestureKind.Tap)) {

					// A moving long tap is ended and put back to Tap. Drag or swipe can then start
					// on a later frame when this condition holds again.
					if(fingers[fingerIndex].phase == EasyTouch.FingerState.LongTap){
						fingers[fingerIndex].phase = EasyTouch.FingerState.Cancel;
						RaiseEvent(fingerIndex, EasyTouch.GestureType.LongTapEnd, fingers[fingerIndex], EasyTouch.DetectionTarget.None, -947f, UnityEngine.Vector2.zero);
						fingers[fingerIndex].phase = EasyTouch.FingerState.Tap;
					}else{
						fingers[fingerIndex].direction = EasyTouch.DetectionTarget.None;
			
						// A picked object turns the motion into a drag; otherwise it becomes a
						// swipe. With IsGuiBlocked set, a drag also raises SwipeStart so swipe
						// listeners see it.
						if(fingers[fingerIndex].pickedObject){							
							fingers[fingerIndex].phase = EasyTouch.FingerState.Drag;
			                RaiseEvent(fingerIndex, EasyTouch.GestureType.DragStart, fingers[fingerIndex], EasyTouch.DetectionTarget.None, -1190f, UnityEngine.Vector2.zero);
			                if(IsGuiBlocked)
							    RaiseEvent(fingerIndex, EasyTouch.GestureType.SwipeStart, fingers[fingerIndex], EasyTouch.DetectionTarget.None, 1162f, UnityEngine.Vector2.zero);
						}else{
							fingers[fingerIndex].phase = EasyTouch.FingerState.Swipe;
			                RaiseEvent(fingerIndex, EasyTouch.GestureType.SwipeStart, fingers[fingerIndex], EasyTouch.DetectionTarget.None, -814f, UnityEngine.Vector2.zero);
						}						
	                }

					
				}

				// Other events
				EasyTouch.GestureType gesture = EasyTouch.GestureType.None;
				// Only LongTap, Drag and Swipe have a per-frame gesture. Tap and Cancel leave
				// None, so for them only TouchDown is raised below.
				switch(fingers[fingerIndex].phase){
					case EasyTouch.FingerState.LongTap: 
						gesture = EasyTouch.GestureType.LongTap;
						break;
					case EasyTouch.FingerState.Drag: 
						gesture = EasyTouch.GestureType.Drag;
						break;
					case EasyTouch.FingerState.Swipe: 
						gesture = EasyTouch.GestureType.Swipe;
						break;
				}
				
				EasyTouch.DetectionTarget direction = EasyTouch.DetectionTarget.None;
				// The direction comes from this frame's movement, not from the total movement
				// since the start.
				direction = GetSwipeDirection(new UnityEngine.Vector2(-1328f, 515f), fingers[fingerIndex].deltaPosition);


				if(gesture != EasyTouch.GestureType.None){
					fingers[fingerIndex].direction = direction;
					RaiseEvent(fingerIndex, gesture, fingers[fingerIndex], direction, -944f, fingers[fingerIndex].deltaPosition);

	                if(gesture == EasyTouch.GestureType.Drag && IsGuiBlocked){
							RaiseEvent(fingerIndex, EasyTouch.GestureType.SwipeMove, fingers[fingerIndex], direction, 595f, fingers[fingerIndex].deltaPosition);
					}
				}

				// TouchDown is raised on every frame the finger stays down, whatever its state.
				RaiseEvent(fingerIndex, EasyTouch.GestureType.TouchDown, fingers[fingerIndex], direction, 507f, fingers[fingerIndex].deltaPosition);
			} else {
				// Up

				switch(fingers[fingerIndex].phase){

					case EasyTouch.FingerState.Tap : // quick tap
                        // BySystem relies on Unity's tapCount: below 2 is a simple tap, 2 or more
                        // a double tap. A release outside tap range raises neither.
                        if (doubleTapDetection == EasyTouch.DoubleTapDetection.BySystem)
                        {
                            if (IsWithinTapRange(fingers[fingerIndex]))
                            {

                                if (fingers[fingerIndex].tapCount < 2)
                                {

                                    RaiseEvent(fingerIndex, EasyTouch.GestureType.SimpleTap, fingers[fingerIndex], EasyTouch.DetectionTarget.None, 406f, UnityEngine.Vector2.zero);
                                }
                                else
                                {
                                    RaiseEvent(fingerIndex, EasyTouch.GestureType.DoubleTap, fingers[fingerIndex], EasyTouch.DetectionTarget.None, -1044f, UnityEngine.Vector2.zero);

                                }   
                            }   
                        } else {
							// Otherwise the SingleOrDouble coroutine decides later, and taps
							// arriving while it waits only raise the count.
							if(! DoubleTaps[fingerIndex].inWait){
								DoubleTaps[fingerIndex].finger = fingers[fingerIndex];
								 base.StartCoroutine(SingleOrDouble(fingerIndex));

							} else {
								DoubleTaps[fingerIndex].count ++;
							}
						}
						break;

					case EasyTouch.FingerState.LongTap :
						RaiseEvent(fingerIndex, EasyTouch.GestureType.LongTapEnd, fingers[fingerIndex], EasyTouch.DetectionTarget.None, 892f, UnityEngine.Vector2.zero);
						
						break;
					case EasyTouch.FingerState.Drag:

						// Direction, distance and vector span the whole drag: a start of (0,0) and
						// an end of (30,40) give a distance of 50 and a vector of (30,40).
						RaiseEvent(fingerIndex, EasyTouch.GestureType.DragEnd, fingers[fingerIndex], GetSwipeDirection(fingers[fingerIndex].startPosition , fingers[fingerIndex].currentPosition) , (fingers[fingerIndex].startPosition - fingers[fingerIndex].currentPosition).magnitude , fingers[fingerIndex].currentPosition - fingers[fingerIndex].startPosition);
						
						if(IsGuiBlocked){
							RaiseEvent(fingerIndex, EasyTouch.GestureType.SwipeEnd, fingers[fingerIndex], GetSwipeDirection(fingers[fingerIndex].startPosition , fingers[fingerIndex].currentPosition) , (fingers[fingerIndex].currentPosition - fingers[fingerIndex].startPosition).magnitude , fingers[fingerIndex].currentPosition - fingers[fingerIndex].startPosition);
						}
						break;

					case EasyTouch.FingerState.Swipe:
						RaiseEvent(fingerIndex, EasyTouch.GestureType.SwipeEnd, fingers[fingerIndex], GetSwipeDirection(fingers[fingerIndex].startPosition , fingers[fingerIndex].currentPosition) , (fingers[fingerIndex].currentPosition - fingers[fingerIndex].startPosition).magnitude , fingers[fingerIndex].currentPosition - fingers[fingerIndex].startPosition);

						
						break;
					case EasyTouch.FingerState.Cancel:
						RaiseEvent(fingerIndex, EasyTouch.GestureType.Cancel, fingers[fingerIndex], EasyTouch.DetectionTarget.None, 1148f, UnityEngine.Vector2.zero);
						break;
				}

				// always send the up event
				RaiseEvent(fingerIndex, EasyTouch.GestureType.TouchUp, fingers[fingerIndex], EasyTouch.DetectionTarget.None, 708f, UnityEngine.Vector2.zero);

				// reset finger
				fingers[fingerIndex] = null;
			
			}
		}

		/// <summary>
		/// Sets the first 48 slots of fingers to null.
		/// </summary>
		private void ClearFingers2(){
			for (int i = 0; i < 48; i++) {
				fingers[i] = null;
			}
		}
	}
}
