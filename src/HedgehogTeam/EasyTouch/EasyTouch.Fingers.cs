/*
 * Runs per-frame touch and gesture handling for the active EasyTouch component, and exposes static
 * events and settings helpers. Initialize2 prepares the double-tap slots, makes sure a main camera
 * entry exists and fires the ready handler. Each frame, UpdateGestures2 reads the touch count and
 * cancels a two-finger gesture when the count leaves two. It then rebuilds the fingers array
 * through UpdateFingers and passes two-finger and per-finger work to ProcessTouches and
 * ProcessTouch. Picking goes through TryPickGesture, which clears the shared PickState and tries
 * each enabled camera in list order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
	public partial class EasyTouch : MonoBehaviour
	{
		// Use this for initialization
		void Initialize2()
		{
			// Fills 101 DoubleTap slots, so DoubleTaps must already be allocated with at least
			// that length.
			for (int i = 0; i < 101; i++)
			{
				DoubleTaps[i] = new DoubleTap();
			}
			
			// Camera.main is added only when no existing entry matches IsMainCamera, so running
			// this again adds no duplicate; a null Camera.main is later skipped by TryPickGesture.
			int indexCamera = Cameras.FindIndex(IsMainCamera);

			if (indexCamera < 0)
			{
				Cameras.Add(new ECamera(Camera.main,false));
			}

			if (easyTouchIsReadyHandler != null)
			{
				easyTouchIsReadyHandler();
			}
			
			// Seeds gestureHistory with one empty snapshot.
			gestureHistory.Add(new TouchSnapshot());
			
		}

		/// <summary>
		/// Occurs when on pinch.
		/// </summary>
		public static event PinchHandler On_Pinch
		{
			add { pinchEvent += value; }
			remove { pinchEvent -= value; }
		}

		public void UpdateGestures2()
		{
			// Only the active component that is also the singleton instance processes input.
			if (isActive && EasyTouch.instance == this)
			{

				// isTouching reads Unity's Input directly, while count below comes from
				// touchProvider, so the two can disagree.
				if (Application.isPlaying && Input.touchCount > 0)
				{
					isTouching = true;
				}
				
				if (Application.isPlaying && Input.touchCount == 0)
				{
					isTouching = false;
				}
				
				int fingerIndex;
				int count;
				
					count = touchProvider.GetTouchCount();
				

				// Examples: last frame 2, now 1 gives Cancel2Fingers; 2 to 0 or 2 to 3 differ in
				// that 0 is excluded and 3 is included.
				if ( previousTouchCount == 2 && count != 2 && count > 0)
				{
					ProcessGesture(EasyTouch.GestureType.Cancel2Fingers,Vector2.zero,Vector2.zero,Vector2.zero,0,EasyTouch.DetectionTarget.Default,0,Vector2.zero,0,0,0);
				}
				
				// realTouch is always true here, so UpdateFingers takes its Input.GetTouch branch.
				UpdateFingers(true,count);

				// Keep last frame's object before this frame's touches replace pickedObject.
				GestureState.PreviousObject = GestureState.pickedObject;

				// Two-finger gestures are processed only when exactly two touches are present.
				if (isMultiTouchEnabled && count == 2)
				{
					ProcessTouches();
				}

				// Visits every non-null slot among the first 100.
				for (fingerIndex = 0; fingerIndex < 100; fingerIndex++)
				{
					if (fingers[fingerIndex] != null)
					{
						ProcessTouch(fingerIndex);
					}
				}
				// Store the previousTouchCount
				previousTouchCount = count;
			}
		}
		
		/// <summary>
		/// Occurs when on pinch in.
		/// </summary>
		public static event PinchInHandler On_PinchIn
		{
			add { pinchInEvent += value; }
			remove { pinchInEvent -= value; }
		}

		/// <summary>
		/// Occurs when on touch up2 fingers.
		/// </summary>
		public static event TouchUp2FingersHandler On_TouchUp2Fingers
		{
			add { touchUp2FingersEvent += value; }
			remove { touchUp2FingersEvent -= value; }
		}


		/// <summary>
		/// Occurs when on pinch end.
		/// </summary>
		public static event PinchEndHandler On_PinchEnd
		{
			add { pinchEndEvent += value; }
			remove { pinchEndEvent -= value; }
		}

		/// <summary>
		/// Returns DirectionThreshold, or -1 when there is no instance.
		/// </summary>
		public static float GetPinchSensitivity()
		{
			if (instance)
			{
				return instance.DirectionThreshold;
			}
			return -1;
		}

		/// <summary>
		/// Occurs when on drag start2 fingers.
		/// </summary>
		public static event DragStart2FingersHandler On_DragStart2Fingers
		{
			add { dragStart2FingersEvent += value; }
			remove { dragStart2FingersEvent -= value; }
		}


		/// <summary>
		/// Occurs when on touch down2 fingers.
		/// </summary>
		public static event TouchDown2FingersHandler On_TouchDown2Fingers
		{
			add { touchDown2FingersEvent += value; }
			remove { touchDown2FingersEvent -= value; }
		}

		/// <summary>
		/// Occurs when on drag end2 fingers.
		/// </summary>
		public static event DragEnd2FingersHandler On_DragEnd2Fingers
		{
			add { dragEnd2FingersEvent += value; }
			remove { dragEnd2FingersEvent -= value; }
		}


		public static bool IsTwoFingerEnabled()
		{
			if (instance)
			{
				return instance.isMultiTouchEnabled;
			}
			return false;
		}

		/// <summary>
		/// Occurs when on swipe2 fingers.
		/// </summary>
		public static event Swipe2FingersHandler On_Swipe2Fingers
		{
			add { swipe2FingersEvent += value; }
			remove { swipe2FingersEvent -= value; }
		}



		public static void SetDoubleTapTime(float time)
		{
			if (instance)
			{
				instance.doubleTapTime = time;
			}
		}

		public static void SetPickLayerMask(LayerMask mask)
		{
			if (instance)
			{
				instance.RaycastLayers = mask;
			}
		}

		public static bool IsPickingEnabled()
		{
			if (instance)
			{
				return instance.EnableCameraPicks;
			}
			return false;
		}

		/// <summary>
		/// Unlike the helpers around it, this does not check instance, so an instance must exist
		/// before reading it.
		/// </summary>
		public static TouchSnapshot current
		{
			get
			{
				return instance.currentGesture;
			}
		}

		public static event LongTapEndHandler On_LongTapEnd
		{
			add { longTapEndEvent += value; }
			remove { longTapEndEvent -= value; }
		}

		public static float GetDoubleTapTime()
		{
			if (instance)
			{
				return instance.doubleTapTime;
			}
			return -1;
		}

		/// <summary>
		/// In TwoFinger mode, each finger is picked at its own position and both must hit the same
		/// object. Otherwise, one pick at the gesture position is enough.
		/// </summary>
		private bool CheckSelectedObject()
		{
			bool returnValue = false;
			if (twoFingerPickMethod == PickMethod.TwoFinger)
			{
				// The second pick resets PickState, so the first result is held in firstPick. Both
				// fingers must hit the same object.
				if (TryPickGesture(fingers[GestureState.FingerIndex], false))
				{
					GameObject firstPick = PickState.PickedObject;
					if (TryPickGesture(fingers[GestureState.SecondFingerIndex], false) && firstPick == PickState.PickedObject)
					{
						returnValue = true;
					}
				}
			}
			else if (TryPickGesture(fingers[GestureState.FingerIndex], true))
			{
				returnValue = true;
			}
			return returnValue;
		}

		void OnDrawGizmos()
		{
		}

		/// <summary>
		/// A null finger is allowed in two-finger mode because the position then comes from
		/// GestureState.ScreenPosition instead. PickState is cleared first, so a miss leaves it
		/// empty. The first camera in list order whose PickAtPoint succeeds wins.
		/// </summary>
		private bool TryPickGesture(PointerData finger, bool isTwoFinger = false)
		{
			if (finger == null && !isTwoFinger)
			{
				return false;
			}

			PickState.IsPicked = false;
			PickState.PickedObject = null;
			PickState.PickedCamera = null;

			if (Cameras.Count > 0)
			{
				for (int i = 0; i < Cameras.Count; i++)
				{
					if (Cameras[i].camera != null && Cameras[i].camera.enabled)
					{
						Vector2 position = Vector2.zero;
						if (!isTwoFinger)
						{
							position = finger.screenPosition;
						}
						else
						{
							position = GestureState.ScreenPosition;
						}

						if (PickAtPoint(position, Cameras[i].camera, Cameras[i].guiCamera))
						{
							return true;
						}
					}
				}
			}
			else
			{
				// Logs a warning when the camera list is empty, and the pick then fails.
				Debug.LogWarning(CipherStrings.Decrypt("aGiy0wgjTI0n2m7Y1eUjvlOSfeVEpQMIctGrArPNMWTLcehr3Yc7YYM+lPgoZr5//be+RBYYcl9BhDFqlnSPQGSCh87gDRdRiF4QjnBnz/ca+qJ5uaaCegFrB5qyrSknTWPkYUCvGTBOda65rRQ4M66T6OIR8b4Kc6Zti327WwE=", true));
			}

			return false;
		}
		
		private void UpdateFingers(bool realTouch, int count)
		{
			// Copies last frame's slots first, because ClearFingers wipes fingers and existing
			// PointerData is matched by fingerId from this copy.
			fingers.CopyTo(previousFingers,0);

			if (realTouch || isTouching)
			{
				ClearFingers();
				for (int i = 0; i < count; i++)
				{
					UnityEngine.Touch touch = Input.GetTouch(i);
					// Stops as soon as slot i is filled. A finger keeps its PointerData and phase
					// even if its index in Input changes between frames.
					for (int iTmp = 0; iTmp < 100 && fingers[i] == null; iTmp++)
					{
						if (previousFingers[iTmp] != null && previousFingers[iTmp].fingerIndex == touch.fingerId)
						{
							fingers[i] = previousFingers[iTmp];
						}
					}
					
					// An unmatched touch gets fresh PointerData forced to Began, whatever phase
					// Input reports, so its delta is zero.
					if (fingers[i] == null)
					{
						fingers[i] = new PointerData();
						fingers[i].fingerIndex = touch.fingerId;
						fingers[i].phase = FingerState.Default;
						fingers[i].touchPhase = TouchPhase.Began;
					}
					else
					{
						fingers[i].touchPhase = touch.phase;
					}
        
					if (fingers[i].touchPhase != TouchPhase.Began)
					{
						// Example: a finger at (100,200) last frame and (110,205) now gets delta
						// (10,5).
						fingers[i].deltaPosition = touch.position - fingers[i].screenPosition;
					}
					else
					{
						fingers[i].deltaPosition = Vector2.zero;	
					}


					fingers[i].screenPosition = touch.position;
					
					fingers[i].tapCount = touch.tapCount;
					fingers[i].deltaTime = touch.deltaTime;
					
					fingers[i].touchCount = count;

					fingers[i].altitudeAngle = touch.altitudeAngle;
					fingers[i].azimuthAngle = touch.azimuthAngle;
					fingers[i].maximumPossiblePressure = touch.maximumPossiblePressure;
					fingers[i].pressure = touch.pressure;
					fingers[i].radius = touch.radius;
					fingers[i].radiusVariance = touch.radiusVariance;
					fingers[i].type = touch.type;
				}
			}
			else
			{
				for (int i = 0; i < count; i++)
				{
					// The provider receives the slot's current object and returns the one to
					// store.
					fingers[i] = touchProvider.GetPointerData(i,fingers[i]);
					fingers[i].touchCount = count;
				}
			}
		}

		/// <summary>
		/// Nulls all 100 slots; only the first count are refilled by UpdateFingers.
		/// </summary>
		void ClearFingers()
		{
			for (int i = 0; i < 100; i++)
			{
				fingers[i] = null;
			}
		}
        
        /// <summary>
        /// Occurs when on drag over UI element changed.
        /// </summary>
        public static event OverUIElementHandler On_OverUIElement
        {
			add { overUIElementEvent += value; }
			remove { overUIElementEvent -= value; }
        }
	}
}
