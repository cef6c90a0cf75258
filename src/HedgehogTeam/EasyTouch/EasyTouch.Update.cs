/*
 * Turns touch input into gesture events, mainly two-finger gestures, and exposes static switches
 * for twist, pinch and rotate. Each frame UpdateGestures compares the provider's touch count with
 * the previous frame's count. It raises Cancel2Fingers when a two-finger touch ends, refreshes the
 * fingers, hands two-finger input to ProcessTouches and then sends each occupied finger slot to
 * ProcessTouch. ProcessGestureEvent turns gesture values into a TouchSnapshot, adds pick results
 * from GestureState and PickState, and chooses the event type to raise. UpdatePinch reads the
 * shared GestureState and raises pinch events according to the sign of the speed.
 */
using UnityEngine;


namespace HedgehogTeam.EasyTouch
{
	public partial class EasyTouch : MonoBehaviour
	{        
        #region public methods

        /// <summary>
        /// Copies the arguments into a new snapshot and takes pick data from GestureState. It may
        /// re-pick an object or a UI element, then raises either the given type or a UI type. For
        /// example, TouchUp2Fingers over a picked element with EnableGuiPick true leaves
        /// cancelSimple false, so UIElementTouchUp is raised instead.
        /// </summary>
        void ProcessGestureEvent( EasyTouch.GestureType gestureType, Vector2 startPosition, Vector2 position, Vector2 deltaPosition, float actionTime, EasyTouch.DetectionTarget direction, float swipeLength, Vector2 swipeVector , float twistAngle, float deltaPinch, float twoFingerDistance){
			bool cancelSimple = true;

			
			TouchSnapshot gesture = new TouchSnapshot();
			gesture.isOverGui = false;
            if (EnableCameraPick && gestureType == EasyTouch.GestureType.TouchStart2Fingers) {
                // Both operands of this test make the same call with the same arguments, so the
                // result depends on that one check alone. Because the && binds tighter than ||,
                // the existing isOverGui value is ORed with that result.
                gesture.isOverGui = (gesture.isOverGui || IsPointOverPickable(GestureState.ScreenPosition, false) && IsPointOverPickable(GestureState.ScreenPosition, false));
			}

			gesture.touchCount=2;
			// fingerIndex starts at -1 and touchCount at 2 for every snapshot built here. A
			// subscriber that reads fingerIndex gets -1 unless other code sets it.
			gesture.fingerIndex = -1;			
			gesture.startPosition=startPosition;
			gesture.screenPosition=position;
			gesture.deltaPosition=deltaPosition;
			gesture.elapsedTime=actionTime;
			gesture.deltaTime = Time.deltaTime;
            gesture.Direction = direction;
			gesture.swipeLength=swipeLength;
			gesture.SwipeVector=swipeVector;
			gesture.deltaPinch=deltaPinch;
			gesture.twistAngle=twistAngle;
			gesture.twoFingerDistance = twoFingerDistance;
            gesture.pickedObject = GestureState.pickedObject;
            gesture.pickedCamera = GestureState.pickedCamera;
            gesture.isGuiCamera = GestureState.isGuiCamera;
			
            // Object picking runs for every type except the two-finger drag, twist and two-finger
            // swipe types. When the pick succeeds, PickState values replace the GestureState ones
            // copied above. When it fails, the GestureState pick is reset.
            if (DetectDoubleTap && gestureType != GestureType.DragStart2Fingers && gestureType != GestureType.Drag2Fingers && gestureType != GestureType.DragEnd2Fingers && gestureType != GestureType.Twist && gestureType != GestureType.TwistEnd && gestureType != GestureType.SwipeStart2Fingers && gestureType != GestureType.Swipe2Fingers && gestureType != EasyTouch.GestureType.SwipeEnd2Fingers) {
				if(PickTwoFingerObject()){
					gesture.pickedObject = PickState.PickedObject;
                    gesture.pickedCamera = PickState.PickedCamera;
                    gesture.isGuiCamera = PickState.IsPicked;
				}
				else{
                    GestureState.ResetPickState();
				}
			}

            gesture.pickedUIElement = GestureState.pickedUIElement;

            // This overwrites the isOverGui value set at the top of the method. From here on it
            // reflects GestureState.isOverGui only.
            gesture.isOverGui = GestureState.isOverGui;

            // The last test requires TouchDown2Fingers, so only that type enters this block, and
            // the inequality tests before it are then always true. A successful UI pick marks the
            // snapshot as over GUI.
            if (EnableCameraPicks && EnableGestures && gestureType != EasyTouch.GestureType.LongTapStart2Fingers && gestureType != EasyTouch.GestureType.LongTap2Fingers && gestureType != EasyTouch.GestureType.OverUIElement && gestureType != EasyTouch.GestureType.LongTapEnd2Fingers && gestureType != EasyTouch.GestureType.SimpleTap2Fingers && gestureType != EasyTouch.GestureType.DoubleTap2Fingers && gestureType != GestureType.UIElementTouchDown && gestureType != GestureType.Tap2Fingers && gestureType == GestureType.TouchDown2Fingers) {			
				if(PickTwoFingerUIElement()){
					gesture.pickedUIElement = PickState.PickedObject;
					gesture.isOverGui=true;
				}
				else{
                    GestureState.ResetUIPickState();
				}
			}

			// When picking is enabled, a gesture that landed on a picked element (isOverGui true)
			// is not raised under its own type. It is raised as a UI event in the else branch
			// instead.
			if (EnableGuiPick || EnableCameraPick && EnableCameraPicks) {					
				cancelSimple =  ! gesture.isOverGui;
			}	
			// cancelSimple is false only when isOverGui is true, so the else branch always sees
			// isOverGui set.
			if ( cancelSimple)
               RaiseGestureEvent(gestureType, gesture);
            else if( gesture.isOverGui){
				// Particular use case
				if( gestureType == EasyTouch.GestureType.TouchUp2Fingers){
					RaiseGestureEvent(EasyTouch.GestureType.UIElementTouchUp , gesture);
				}
				else{
					RaiseGestureEvent(GestureType.OverUIElement , gesture);
				}
			}
		}

		/// <summary>
		/// The add and remove accessors forward subscribers to the static delegate field.
		/// </summary>
		public static event EasyTouch.SwipeStart2FingersHandler On_SwipeStart2Fingers
		{
			add { swipeStart2FingersHandler += value; }
			remove { swipeStart2FingersHandler -= value; }
		}

        /// <summary>
        /// These static accessors act on the singleton instance. With no instance, the setters do
        /// nothing and the getters return false.
        /// </summary>
        public static void SetEnableTwist(bool enable)
        {
            if (instance)
            {
                instance.enableTwist = enable;
            }
        }

        public static bool GetEnableTwist()
        {
            if (instance)
            {
                return instance.enableTwist;
            }
            return false;
        }
        
		public static void SetMinTwistAngle(float angle){
			if ( instance){
                instance.minTwistAngle = angle;
			}
		}

		public static void SetEnablePinch( bool value){
			if ( instance){
				instance.enablePinch = value;
			}
		}

		public static bool IsRotateEnabled(){
			if( instance != null){
                return instance.isRotateEnabled;
			}
			else return false;
		}

		public static void SetRotateEnabled(bool enable){
			if ( instance != null){
                instance.isRotateEnabled = enable;
			}
		}

		
		/// <summary>
		/// Camera.main is null when no camera carries the MainCamera tag. An ECamera wrapping a
		/// null camera then also counts as main.
		/// </summary>
		private static bool IsMainCamera( ECamera eCam) {
            return (eCam.camera == Camera.main);
		}

        #endregion

        #region GameObject Exential Method
        /// <summary>
        /// Returns the raycast hit object only when the point is over UI. Any other position gives
        /// null.
        /// </summary>
        GameObject GetGameObjectAt(Vector2 position)
        {
            if (IsScreenPointOverUI(position))
            {
                return GetRaycastHitObject();
			}
            return null;
		}

        /// <summary>
        /// Reads editor input only while in play mode inside the editor. Builds running on devices
        /// skip it.
        /// </summary>
        void EditorUpdate()
        {
            if (Application.isPlaying && Application.isEditor)
            {
                UpdateEditorInput();
            }
        }

		public static event EasyTouch.SwipeStartHandler On_SwipeStart
		{
			add { swipeStartHandler += value; }
			remove { swipeStartHandler -= value; }
		}

        /// <summary>
        /// Both lookups find scene objects by name and cache a component from each. If a lookup
        /// finds nothing, GetComponent is called on null and throws before InitializeInput runs.
        /// </summary>
        void FindManagers()
        {
            firebaseLogEvent = GameObject.Find(CipherStrings.Decrypt("mrcV7BQt1Sxp6zMrRGnJbUz5gmjQ871KF2Z1V/Q3mV/Iwcwq0IC/LDy8M3GKDSvw1RfwjIep2lllO0EaqlC4RMjlPu+b1qFAd36hyEpui2y72fV3JiU3vVBp6MrdpD3vuPzP1GjsekS/jGoF85V6WpDaXibed1/xItiweKS3WtE=", true)).GetComponent<FireBaseLogEvent>();
            adManager = GameObject.Find(CipherStrings.Decrypt("VlgZN0VYh6Io4vHpNntKN6l3+ITybhXTUcKm6p+DAUn+yvFxwoBV2+Uw+MOjQvS4Kr6EExdHcHkY4HgMG2r3X7/sg5nzUUwQcKMx0znSnjIxZC/OZ/TwBpEjq7P+6JwMW2ZmnFuAk8j/rYTbPH6WQLtqfSoQ0Ml0OycxpPY5sMY=", true)).GetComponent<AdsManager>();
            InitializeInput();
        }

        /// <summary>
        /// Drops the oldest snapshot when there are several, otherwise replaces the single entry
        /// with a fresh one. For example, a history of 3 becomes 2, and currentGesture is then the
        /// former second entry. An empty list throws on the index access.
        /// </summary>
        void AdvanceGestureHistory()
        {
            if (gestureHistory.Count > 1)
            {
                gestureHistory.RemoveAt(0);
            }
            else
            {
                gestureHistory[0] = new TouchSnapshot();
            }
            currentGesture = gestureHistory[0];
        }

        /// <summary>
        /// The &amp;&amp; binds tighter than ||, so the block runs when the state is already Move,
        /// or when the finger distance has changed by at least minTwoFingerTime outside Move. Once
        /// entered, the state is set to Move.
        /// </summary>
        void UpdatePinch(float speed)
        {
            if (enablePinch)
            {
                if (Mathf.Abs(GestureState.FingerDistance - GestureState.StartFingerDistance) >= minTwoFingerTime && GestureState.CurrentState != EasyTouch.FingerState.Move || GestureState.CurrentState == EasyTouch.FingerState.Move)
                {
                    // A first move after Hold with nonzero speed raises the state gesture once and
                    // restarts the state timer.
                    if ( speed != 0 && GestureState.PreviousState == EasyTouch.FingerState.Hold)
                    {
                        RaiseStateGesture(GestureState.CurrentState, GestureState.StartPosition, GestureState.ScreenPosition, GestureState.DeltaPosition, GestureState.ElapsedTime, false, GestureState.FingerDistance, 0f, 0f);
                        GestureState.StateChangeTime = Time.realtimeSinceStartup;
                    }
                    GestureState.CurrentState = EasyTouch.FingerState.Move;

                    // PinchOut and PinchIn carry the absolute change from the last distance. For
                    // example, distance 120 after 110 gives deltaPinch 10. Pinch instead carries
                    // the signed speed. A speed of zero raises none of the three.
                    if (speed > 0)
                    {
                        ProcessGesture(EasyTouch.GestureType.PinchOut, GestureState.StartPosition, GestureState.ScreenPosition, GestureState.DeltaPosition, GestureState.ElapsedTime, GetSwipeDirection(GestureState.StartPosition, GestureState.ScreenPosition), 0f, Vector2.zero, 0f, Mathf.Abs(GestureState.FingerDistance - GestureState.LastFingerDistance), GestureState.FingerDistance);
                    }
                    if (speed < 0)
                    {
                        ProcessGesture(EasyTouch.GestureType.PinchIn, GestureState.StartPosition, GestureState.ScreenPosition, GestureState.DeltaPosition, GestureState.ElapsedTime, GetSwipeDirection(GestureState.StartPosition, GestureState.ScreenPosition), 0f, Vector2.zero, 0f, Mathf.Abs(GestureState.FingerDistance - GestureState.LastFingerDistance), GestureState.FingerDistance);
                    }

                    if (speed < 0 || speed > 0)
                    {
                        ProcessGesture(EasyTouch.GestureType.Pinch, GestureState.StartPosition, GestureState.ScreenPosition, GestureState.DeltaPosition, GestureState.ElapsedTime, GetSwipeDirection(GestureState.StartPosition, GestureState.ScreenPosition), 0f, Vector2.zero, 0f, speed, GestureState.FingerDistance);
                    }
                }
                // LastDeltaPinch keeps its last positive speed. Zero or negative speeds leave it
                // unchanged.
                GestureState.LastDeltaPinch = (speed > 0) ? speed : GestureState.LastDeltaPinch;
            }
        }

        /// <summary>
        /// Runs only on the active singleton, and the order of steps matters. UpdateFingers must
        /// refresh the finger slots before the two-finger and per-finger processing read them.
        /// </summary>
        void UpdateGestures()
        {      
            if (isActive && (EasyTouch.instance == this))
            {
                // isTouching follows Unity's Input.touchCount only in play mode. Everything after
                // it uses the touch provider's count, which can differ.
                if (Application.isPlaying && Input.touchCount > 0 )
                {
                    isTouching = true;
                }
                if (Application.isPlaying && Input.touchCount == 0)
                {
                    isTouching = false;
                }

                int i;
                int tCount = touchProvider.GetTouchCount();
                // Fires only when leaving exactly two touches for one or more. For example, 2 then
                // 1 cancels, while 2 then 0 does not reach this call.
                if (previousTouchCount == 2 && tCount != 2 && tCount > 0)
                {                  
                    ProcessGesture(EasyTouch.GestureType.Cancel2Fingers, Vector2.zero, Vector2.zero, Vector2.zero, 0, EasyTouch.DetectionTarget.Default, 0, Vector2.zero, 0, 0, 0);
                }
                UpdateFingers(false, tCount); 
                // Records the picked object after the fingers are refreshed, so later steps can
                // compare against it.
                GestureState.PreviousObject = GestureState.pickedObject;

                if (isMultiTouchEnabled && tCount == 2)
                {
                    ProcessTouches();
                }

                // Walks all 64 finger slots and skips empty ones.
                for (i = 0; i < 64; i++)
                {                                       
                    if (fingers[i] != null)
                    {                        
                        ProcessTouch(i);
                    }
                }
                
                // Saved for next frame's Cancel2Fingers test.
                previousTouchCount = tCount;
            }
        }
		#endregion
    }	
}
