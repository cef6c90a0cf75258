/*
 * Turns real touches, or the left mouse button plus pinch and translate keys, into up to two
 * simulated fingers. CountTouches reports the hardware count, or 1 for the mouse and 2 while a
 * gesture key is held or released with rotate enabled. GetPointerData fills a PointerData per
 * finger each frame: finger 0 follows the mouse, finger 1 comes from GetKeyDragVector. Fields
 * indexed by finger (0 or 1) keep positions, tap counts and times between frames, so deltas are
 * only right when each finger is read once per frame.
 */
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class TouchInputReader
{
		/// <summary>
		/// Set on the first frame both key groups are held, so fingerOffset is captured only once
		/// per combined gesture.
		/// </summary>
		private bool		combinedGestureStarted;
		/// <summary>
		/// Mouse minus second finger, subtracted from the mouse in GetOffsetPosition so the second
		/// finger keeps that distance.
		/// </summary>
		private Vector2		fingerOffset;
		private Vector2 	secondFingerPosition;
		/// <summary>
		/// Midpoint set by GetOffsetPosition; while zero, mirroring uses the screen center instead.
		/// </summary>
		private Vector2		gestureCenter; 
		/// <summary>
		/// These arrays hold two entries, so only finger indices 0 and 1 are valid.
		/// </summary>
		private Vector2[] 	lastPositions = new Vector2[2];	
		private int[]		tapCounts = new int[2];
		private float[]		startTimes = new float[2];
		private float[]		deltaTime = new float[2];
		/// <summary>
		/// Time of the first tap in a series; the tap count resets once 0.5 s have passed since it.
		/// </summary>
		private float[]		tapStartTimes = new float[2];


		#region Public function		

		/// <summary>
		/// Gets the touch count reported by the input system.
		/// </summary>
		/// <returns>Count</returns>
		public int GetTouchCount(){
			// Real touches are read while any are down; otherwise the mouse simulates them.
			return this.CountTouches(false);
		}

		/// <summary>
		/// Gets the touch count reported by the input system.
		/// </summary>
		/// <returns>The touch count.</returns>
		public int GetTouchCountAlways(){
			// Passing true returns Input.touchCount whatever isTouching says, so the mouse is
			// never counted.
			return this.CountTouches(true);
		}


		/// <summary>
		/// Return a Touch. Simulates a touch based on the mouse state and the gesture keys.
		/// For the second finger the position is derived from the gesture keys held down.
		/// Returns null when the mouse button is neither held nor released.
		/// </summary>
		/// <returns>PointerData</returns>
		public  PointerData GetPointerData(int fingerIndex, PointerData existing){
			
			PointerData	pointer;
			// A reused pointer keeps its fields, so each branch below overwrites what it reports.
			if (existing != null){
				pointer = existing;
			}
			else{
				pointer = new PointerData();
				pointer.phase = EasyTouch.FingerState.None;
			}
			
			// Releasing a gesture key ends finger 1 at its last stored position even while the
			// mouse is still held.
			if (fingerIndex == 1){
				if (Input.GetKeyUp (KeyCode.LeftAlt) || Input.GetKeyUp(EasyTouch.instance.pinchKey) ||  
				    Input.GetKeyUp(KeyCode.LeftControl) || Input.GetKeyUp(EasyTouch.instance.translateKey)
				    ){
					
					pointer.fingerIndex = fingerIndex;
					pointer.screenPosition = 	secondFingerPosition;
					// Always zero, since screenPosition was just set to secondFingerPosition.
					pointer.deltaPosition = pointer.screenPosition -  secondFingerPosition;
					pointer.tapCount = tapCounts[fingerIndex];
					pointer.deltaTime = Time.realtimeSinceStartup - deltaTime[fingerIndex];
					pointer.touchPhase = TouchPhase.Ended;
					
					return pointer;	
				}
			}
			
			
			if (Input.GetMouseButton(0)){
				pointer.fingerIndex = fingerIndex;
				pointer.screenPosition = GetFingerPosition(fingerIndex);
				
				// Example: taps at 10.0 s and 10.3 s give counts 1 and 2; a press at 10.7 s resets
				// to 0 (0.7 > 0.5), then counts 1 and restarts the series.
				if ( Time.realtimeSinceStartup - tapStartTimes[fingerIndex] > 0.5f){
					tapCounts[fingerIndex] = 0;
				}
				
				// Began when the mouse is pressed this frame, or for finger 1 when a gesture key
				// goes down while the mouse is held.
				if (Input.GetMouseButtonDown(0) || (fingerIndex == 1 && (Input.GetKeyDown (KeyCode.LeftAlt) || Input.GetKeyDown(EasyTouch.instance.pinchKey) ||  
				   	Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(EasyTouch.instance.translateKey)))
				   	){
					
					pointer.screenPosition = GetFingerPosition(fingerIndex);
					pointer.deltaPosition = Vector2.zero;
					tapCounts[fingerIndex]++;
					pointer.tapCount = tapCounts[fingerIndex];
					startTimes[fingerIndex] = Time.realtimeSinceStartup;
					// The deltaTime array stores the time of the last update, so later deltaTime
					// values measure time since then.
					deltaTime[fingerIndex] =  startTimes[fingerIndex];
					pointer.deltaTime = 0;
					pointer.touchPhase = TouchPhase.Began;
					
					if (fingerIndex == 1){
						secondFingerPosition = pointer.screenPosition;
						lastPositions[fingerIndex] = pointer.screenPosition;
					}
					else{
						lastPositions[fingerIndex] = pointer.screenPosition;
					}
					
					if ( tapCounts[fingerIndex] == 1){
						tapStartTimes[fingerIndex] = Time.realtimeSinceStartup;
					}
					return pointer;
				}
				else{
					pointer.deltaPosition = pointer.screenPosition - lastPositions[fingerIndex];
					pointer.tapCount = tapCounts[fingerIndex];
					pointer.deltaTime = Time.realtimeSinceStartup - deltaTime[fingerIndex];
					// Movement under one pixel squared is Stationary: (0.5, 0.5) gives 0.5 and
					// stays Stationary, (1, 0) gives 1 and is Moved.
					if (pointer.deltaPosition.sqrMagnitude < 1){
						pointer.touchPhase = TouchPhase.Stationary;
					}
					else{
						pointer.touchPhase = TouchPhase.Moved;
					}
					
					lastPositions[fingerIndex] =  pointer.screenPosition;
					deltaTime[fingerIndex] = Time.realtimeSinceStartup;
					return pointer;
				}
			}
			else{
				// The release frame still yields Ended with the final delta; with the button
				// neither held nor released the caller gets null.
				if (Input.GetMouseButtonUp(0)){
					pointer.fingerIndex = fingerIndex;
					pointer.screenPosition = GetFingerPosition(fingerIndex);
					pointer.deltaPosition = pointer.screenPosition - lastPositions[fingerIndex];
					pointer.tapCount = tapCounts[fingerIndex];
					pointer.deltaTime = Time.realtimeSinceStartup - deltaTime[fingerIndex];
					pointer.touchPhase = TouchPhase.Ended;
					
					lastPositions[fingerIndex] = pointer.screenPosition;
					
					return pointer;
				}
				
				else{
					return null;
				}
			}
		}
	
		/// <summary>
		/// Check mouse simulate gesture axis and return the position of the second finger;
		/// </summary>
		/// <returns>The second finger position.</returns>
		public Vector2 GetKeyDragVector(){	

				// Returned when no gesture key is held.
				Vector2 pos= new Vector2(-1,-1);

				// Both gesture keys pressed
				if (Input.GetKey (KeyCode.LeftAlt) || Input.GetKey(EasyTouch.instance.pinchKey)){

					if ( Input.GetKey(KeyCode.LeftControl) || Input.GetKey(EasyTouch.instance.translateKey)){

						// Example: mouse (300,200) and second finger (100,200) give offset
						// (200,0), so the second finger then stays 200 px left of the mouse.
						if (!combinedGestureStarted){
							combinedGestureStarted = true;
							fingerOffset = Input.mousePosition;
							fingerOffset-= secondFingerPosition;
						}

						pos = GetOffsetPosition();
						return pos;
					}
				}
				

				// Pinch key pressed
				if (Input.GetKey (KeyCode.LeftAlt) || Input.GetKey(EasyTouch.instance.pinchKey)){
					// Pinch alone mirrors the mouse and clears the flag, so the next combined
					// press captures a new offset.
					pos = GetMirroredPosition(false);
					combinedGestureStarted = false;
					
					return pos;
				}

				// Translate key pressed
				if ( Input.GetKey(KeyCode.LeftControl) || Input.GetKey(EasyTouch.instance.translateKey)){
					// Reuses fingerOffset as last set by the combined-key path (zero until then).
					pos = GetOffsetPosition();
					combinedGestureStarted = false;
				
					return pos;	
				}
			
				return pos;
		}
		
		
		
		#endregion

		#region Private Region	

		private int CountTouches(bool realTouch){
			int count = 0;
			// Real touches win when requested or while EasyTouch reports touching.
			if (realTouch || EasyTouch.instance.isTouching){
				count = Input.touchCount;
			}
			else if (Input.GetMouseButton(0) || Input.GetMouseButtonUp(0)){
				count = 1;
				if (EasyTouch.IsRotateEnabled()){
					if (Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(EasyTouch.instance.pinchKey) ||
					    Input.GetKey(KeyCode.LeftControl) || Input.GetKey(EasyTouch.instance.translateKey)){
						count = 2;
					}
					// The key-up frame still counts two fingers so finger 1 can emit its Ended
					// phase.
					if (Input.GetKeyUp(KeyCode.LeftAlt) || Input.GetKeyUp(EasyTouch.instance.pinchKey) ||
					    Input.GetKeyUp(KeyCode.LeftControl) || Input.GetKeyUp(EasyTouch.instance.translateKey)){
						count = 2;
					}
				}
			}
			return count;
		}
		
		private Vector2 GetFingerPosition(int fingerIndex){
			if (fingerIndex == 0){
				return Input.mousePosition;
			}
			else{
				return GetKeyDragVector();
			}
		}
		
		// Mirrors the mouse position around the gesture center
		private Vector2 GetMirroredPosition(bool centered = false){
			
			Vector2 position;
			
			// Example: on an 800x600 screen, mouse (500,400) mirrors to (300,200).
			if (gestureCenter == Vector2.zero){
				position.x = Screen.width / 2f  - (Input.mousePosition.x - Screen.width / 2f);
				position.y = Screen.height / 2f  - (Input.mousePosition.y - Screen.height / 2f);			
			}
			else{
				// Example: center (200,100) and mouse (250,150) give (150,50).
				position.x = gestureCenter.x - (Input.mousePosition.x -  gestureCenter.x);
				position.y = gestureCenter.y - (Input.mousePosition.y -  gestureCenter.y);			
			}
			
			// Stored so a gesture-key release ends finger 1 here.
			secondFingerPosition = position;
			
			return position;
		}
		
		private Vector2 GetOffsetPosition(){
			
			Vector2 position;
			position.x =  Input.mousePosition.x - fingerOffset.x ;
			position.y =  Input.mousePosition.y - fingerOffset.y ;
			
			// Example: mouse (300,200) and second finger (100,200) give center (200,200), which
			// later pinches mirror around.
			gestureCenter = new Vector2((Input.mousePosition.x + position.x)/2,(Input.mousePosition.y + position.y)/2);
			
			secondFingerPosition = position;
			
			return position;
		}
		
		#endregion
		
		
		
}
