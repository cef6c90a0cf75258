/*
 * Hosts a touch-input component whose gesture callbacks live in static delegate fields, exposed
 * through static events whose add and remove accessors combine or remove handlers, so subscribers
 * register once for the whole program rather than once per component. Public fields hold tuning
 * values such as the tap radius and the long-tap time. Static helpers read or set these values
 * through instance, and answer false or do nothing when no instance is available. Private helpers
 * test whether a finger stayed inside the tap radius, whether a screen point hits any UI element
 * through the current EventSystem, and whether a long tap still picks its object.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.EventSystems;

namespace HedgehogTeam.EasyTouch{
    public partial class EasyTouch : MonoBehaviour {

		/// <summary>
		/// These are static, so every EasyTouch component shares one invocation list per gesture.
		/// Each delegate stays null until its first handler is added, and a subscriber stays
		/// referenced until it removes itself.
		/// </summary>
		private static CancelHandler cancelHandlers;
		private static Cancel2FingersHandler cancel2FingersHandler;
		private static TouchStartHandler touchStartHandlers;
		private static TouchDownHandler touchDownHandler;
		private static TouchUpHandler touchUpHandlers;
		private static SimpleTapHandler simpleTapHandlers;
		private static DoubleTapHandler doubleTapHandler;
		private static LongTapStartHandler longTapStartHandlers;
		private static LongTapHandler longTapHandlers;
		private static LongTapEndHandler longTapEndEvent;
		private static DragStartHandler dragStartHandler;
		private static DragHandler dragHandler;
		private static DragEndHandler onDragEnd;
		private static SwipeStartHandler swipeStartHandler;
		private static SwipeHandler onSwipe;
		private static SwipeEndHandler onSwipeEnd;
		private static TouchStart2FingersHandler touchStart2FingersHandler;
		private static TouchDown2FingersHandler touchDown2FingersEvent;
		private static TouchUp2FingersHandler touchUp2FingersEvent;
		private static SimpleTap2FingersHandler onSimpleTap2Fingers;
		private static DoubleTap2FingersHandler onDoubleTap2Fingers;
		private static LongTapStart2FingersHandler onLongTapStart2Fingers;
		private static LongTap2FingersHandler onLongTap2Fingers;
		private static LongTapEnd2FingersHandler onLongTapEnd2Fingers;
		private static TwistHandler twistHandler;
		private static TwistEndHandler twistEndHandler;
		private static PinchHandler pinchEvent;
		private static PinchInHandler pinchInEvent;
		private static PinchOutHandler onPinchOut;
		private static PinchEndHandler pinchEndEvent;
		private static DragStart2FingersHandler dragStart2FingersEvent;
		private static Drag2FingersHandler drag2FingersHandlers;
		private static DragEnd2FingersHandler dragEnd2FingersEvent;
		private static SwipeStart2FingersHandler swipeStart2FingersHandler;
		private static Swipe2FingersHandler swipe2FingersEvent;
		private static SwipeEnd2FingersHandler onSwipeEnd2Fingers;
		private static EasyTouchIsReadyHandler easyTouchIsReadyHandler;
		private static OverUIElementHandler overUIElementEvent;
		private static UIElementTouchUpHandler uiElementTouchUpHandler;

		private static EasyTouch cachedInstance;
		private TouchSnapshot currentGesture = new TouchSnapshot();
		private List<TouchSnapshot> gestureHistory = new List<TouchSnapshot>();

        // General Option   
        public bool isActive = true ;
        public bool isTouching = false ;
        /// <summary>
        /// This is the allowed drift, in screen units, between a finger's start and current
        /// position for the touch to still count as a tap. IsWithinTapRange compares against its
        /// square.
        /// </summary>
        public float TouchRadius = 15f ;
		public float DoubleTapMaxDelay = 1f;
        public float DirectionThreshold = 0.85f ;
        public float doubleTapTime = 0f;
        public float minTwistAngle = 0f;
        public float LongTapTime = 0.3f ;
        public bool IsGuiBlocked = false ;
		public bool isMultiTouchEnabled = true ;
		public bool enableTwist = true ;
		public bool enablePinch = true ;
		public bool EnableTwoFingerSwipe = true ;
		public List<ECamera> Cameras = new List<ECamera>();
		public bool EnableDrag = true ;
		/// <summary>
		/// A LayerMask built from 1 has only bit 0 set, so by default only layer 0 is ray-tested.
		/// PickLayers starts the same way.
		/// </summary>
		public LayerMask RaycastLayers = 1;
		public bool Use2DRaycast = false ;
		public LayerMask PickLayers = 1;
		public bool DetectDoubleTap = false ;
		public bool EnableCameraPicks = true ;
		public bool EnableGuiPick = true ;
		public bool EnableGestures = false ;
		public bool EnableCameraPick = false ;
		public LayerMask CameraLayers;
		public List<Camera> PickCameras = new List<Camera>();
		public bool isRotateEnabled = true ;
		public KeyCode keyPinchModifier = KeyCode.LeftAlt;
		public KeyCode keyTwistModifier = KeyCode.LeftControl;
		public bool EnableUIDetection = false ;
		public bool EnableUnityUI = false ;
		public bool AutoUpdatePickedUI = false ;
		public bool EnableNGUI = false ;
		public bool AutoUpdatePickedObject = false ;

		private TouchInputReader touchProvider = new TouchInputReader();
		/// <summary>
		/// This array has a fixed capacity of 100 slots. IsLongTapHeld indexes it with
		/// GestureState.FingerIndex, so that index has to stay below 100.
		/// </summary>
		private PointerData[] fingers = new PointerData[100];
		public Texture guiTexture;
		private GestureState GestureState = new GestureState();
		private int previousTouchCount;
		private DoubleTap[] DoubleTaps = new DoubleTap[100];
		private PointerData[] previousFingers = new PointerData[100];
		private PickResult PickState = new PickResult();
		/// <summary>
		/// RaycastUI reuses this list, and EventSystem.RaycastAll clears and refills it on each
		/// call, so it only holds the hits of the latest query.
		/// </summary>
		private List<RaycastResult> raycastHits = new List<RaycastResult>();
		private PointerEventData pointerData;
		private EventSystem eventSystem;
		private static FireBaseLogEvent firebaseLogEvent;
		private static AdsManager adManager;
		private static Predicate<ECamera> cameraMatch;

		/// <summary>
		/// Seeds the pick and two-finger modes. IsLongTapHeld branches on pickMode, so with this
		/// default it takes the two-pick path.
		/// </summary>
		public EasyTouch()
		{
			pickMethod = GestureKind.Tap;
			twoFingerMode = TwoFingerMode.Finger;
			pickMode = PickMethod.TwoFinger;
		}
        
		// Event 
		public static event CancelHandler On_Cancel
		{
			// Adding the same handler twice puts it in the list twice, so it is then called twice
			// per cancel.
			add { cancelHandlers += value; }
			remove { cancelHandlers -= value; }
		}

        /// <summary>
        /// Reports the EnableGestures option of the instance, or false when there is none.
        /// </summary>
        public static bool IsGesturesEnabled()
        {
            if (instance)
            {
                return instance.EnableGestures;
            }
            return false;
        }

        public static event Cancel2FingersHandler On_Cancel2Fingers
		{
			add { cancel2FingersHandler += value; }
			remove { cancel2FingersHandler -= value; }
		}

        /// <summary>
        /// With pickMode TwoFinger the finger is picked twice, and the object from the first pick
        /// is kept in a local because the second TryPickGesture call overwrites PickState. The
        /// result is true only when both picks succeed and return the same object. In any other
        /// mode a single pick with the flag set to true decides the result.
        /// </summary>
        private bool IsLongTapHeld()
        {
			bool isPicked = false;
			
			if (pickMode == PickMethod.TwoFinger)
			{
				// Check Touch
				if (TryPickGesture( (fingers[ GestureState.FingerIndex ]  ),false))
				{
					GameObject pickedObject = PickState.PickedObject;
					
					// Check Up
                    if (TryPickGesture((fingers[GestureState.FingerIndex]), false) && (pickedObject == PickState.PickedObject))
					{
						isPicked = true;
					}
				}
			}
			else
			{
                if (TryPickGesture(fingers[GestureState.FingerIndex], true))
				{
					isPicked = true;
				}
			

			}
			
			return isPicked;
        }
		
		public static event TouchStartHandler On_TouchStart
		{
			add { touchStartHandlers += value; }
			remove { touchStartHandlers -= value; }
		}

		public static event Drag2FingersHandler On_Drag2Fingers
		{
			add { drag2FingersHandlers += value; }
			remove { drag2FingersHandlers -= value; }
		}

		/// <summary>
		/// Looks up the finger by id and returns whether any UI element lies under its current
		/// position, as RaycastUI reports. An unknown id or a missing instance gives false.
		/// </summary>
		public static bool IsFingerTouching(int fingerId){
			if(instance != null ){
				PointerData finger = instance.GetFingerById( fingerId);
				if( finger != null){
					return instance.RaycastUI( finger.currentPosition);
				}else{
					return false;
				}
			}else{
				return false;
			}
		}

		
		public static bool IsDoubleTapEnabled()
		{
			if (instance)
			{
				return instance.DetectDoubleTap;
			}
			else
			{
				return false;
			}
		}

		public static event TouchUpHandler On_TouchUp
		{
			add { touchUpHandlers += value; }
			remove { touchUpHandlers -= value; }
		}

		public static event SimpleTapHandler On_SimpleTap
		{
			add { simpleTapHandlers += value; }
			remove { simpleTapHandlers -= value; }
		}


		/// <summary>
		/// Builds a fresh PointerEventData at the given point and runs every registered raycaster
		/// of EventSystem.current. Returns true when at least one hit comes back, and false when
		/// there is no current EventSystem.
		/// </summary>
		private bool RaycastUI(Vector2 position)
		{
			eventSystem = UnityEngine.EventSystems.EventSystem.current;
			
			if (eventSystem != null) 
			{
				pointerData = new PointerEventData( eventSystem);
				pointerData.position = position;
				eventSystem.RaycastAll(pointerData, raycastHits);
				if (raycastHits.Count > 0)
				{
					return true;
				}
				return false;
			}

			return false;	
		}
		
		/// <summary>
		/// Writes straight into the instance's DirectionThreshold. With no instance the call does
		/// nothing.
		/// </summary>
		public static void SetDirectionThreshold(float threshold){
			if(instance != null )
				instance.DirectionThreshold = threshold;
		}


		public static event LongTapStartHandler On_LongTapStart
		{
			add { longTapStartHandlers += value; }
			remove { longTapStartHandlers -= value; }
		}

		/// <summary>
		/// Compares squared lengths to avoid a square root. With TouchRadius 15 the limit is 225,
		/// so a move of (9, 12) gives 81 + 144 = 225 and still counts, while a move of (10, 12)
		/// gives 244 and does not.
		/// </summary>
		private bool IsWithinTapRange(PointerData finger)
		{	
			if ((finger.currentPosition - finger.startPosition).sqrMagnitude <= TouchRadius*TouchRadius) 
			{
				return true;
			}
			return false;
		}
		
		
		public static event LongTapHandler On_LongTap
		{
			add { longTapHandlers += value; }
			remove { longTapHandlers -= value; }
		}


	/// <summary>
	/// Calls Initialize only while the editor is in play mode. In a built player or in edit mode it
	/// does nothing.
	/// </summary>
	public void EditorUpdate2(){
		if(Application.isPlaying && Application.isEditor){
              Initialize();
		}
	}

	}
}
