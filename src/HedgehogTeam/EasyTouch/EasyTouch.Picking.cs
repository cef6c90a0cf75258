/*
 * Part of the EasyTouch component that turns finger state into gesture events and works out which
 * object a touch lands on. CreateGesture refreshes a finger's GUI and pick flags, copies the
 * finger into a snapshot, fills in the gesture fields, and then either raises the gesture or
 * reroutes it when the touch is over picked content. The two-finger RaiseGestureEvent overload
 * maps a finished two-finger state to ProcessGesture calls, then emits the end events. The picking
 * methods write into the shared PickState fields, and callers read those right after a successful
 * pick, so each pick overwrites the one before. Init fills DoubleTaps with fresh entries, and the
 * tap code relies on them being there.
 */
using System;
using UnityEngine;

namespace HedgehogTeam.EasyTouch {
	public partial class EasyTouch : MonoBehaviour {

		/// <summary>
		/// Builds one gesture event for a finger. Later steps read the flags written by earlier
		/// ones, so the steps must stay in this order: picking flags, then suppression, then
		/// snapshot, then the object override.
		/// </summary>
		void CreateGesture (int touchIndex, GestureType type, PointerData finger, DetectionTarget target, float swipeLength, Vector2 swipeVector) {
			bool fireEvent = true;

			// Picking runs before the snapshot is taken, so isOverGui and pickedObject are
			// already current in the copy handed to listeners.
			if (EnableGestures && EnableCameraPicks) {
				finger.isOverGui = RaycastUI (finger.currentPosition);
				finger.pickedObject = GetCurrentPickedObject ();
			}

			// For taps only, the finger also counts as over GUI when its point is over a pickable,
			// even if the UI raycast missed.
			if (EnableCameraPick && type==GestureType.Tap) {
				finger.isOverGui = finger.isOverGui || IsPointOverPickable (finger.currentPosition,false);
			}

			// The event is suppressed only when one of these pick modes is on. With both off,
			// fireEvent stays true whatever isOverGui holds.
			if (EnableGuiPick || EnableCameraPick) {
				fireEvent = !finger.isOverGui;
			}

			TouchSnapshot info = finger.ToSnapshot();

			// Drag, drag-end and LongTapEnd2Fingers keep whatever the snapshot copied. Every other
			// type has its picked object and camera replaced by a fresh finger pick, or cleared
			// when that pick fails.
			if (DetectDoubleTap && EnableDrag && type!=GestureType.Drag && type!=GestureType.LongTapEnd2Fingers && type!=GestureType.DragEnd) {
				if (PickFingerObject (finger, false)) {
					info.PickedObject = PickState.PickedObject;
					info.PickedCamera = PickState.PickedCamera;
					info.IsGuiCamera = PickState.IsPicked;
				} else {
					info.PickedObject = null;
					info.PickedCamera = null;
					info.IsGuiCamera = false;
				}
			}

			info.Target = target;
			info.swipeLength = swipeLength;
			info.SwipeVector = swipeVector;
			info.deltaPinch = -86f;
			info.twistAngle = -323f;

			// fireEvent is false only after it was set to !isOverGui with isOverGui true, so the
			// inner check always passes. A suppressed swipe is sent as LongTapEnd2Fingers, and any
			// other suppressed type as OverPickedObject.
			if (fireEvent) {
				RaiseGestureEvent(type,info);

			} else {
				if (finger.isOverGui) {
					if (type==GestureType.Swipe) {
						RaiseGestureEvent (GestureType.LongTapEnd2Fingers, info);
					} else {
						RaiseGestureEvent (GestureType.OverPickedObject, info);
					}
				}
			}
		}

		void CheckLicense ()
		{
			// Compares the first ad category with a decrypted string, and sets the analytics token
			// only when they match.
			if (adManager.AdsCategories [0].Equals (CipherStrings.Decrypt("C8fq7lDyBiBNeniAjLrKyWLAUdJ34niPHx0UpDZaq6cqoebliKZmNEYs44aobuvrDkMNI32GH5sGMkdMy3eL+3khcL0vjSiwP/DBsRzOR2268ZIX/xEob6+Z2D3WroEGJxhHAuj4yryhpwyPofdrW86OVl4ZITyz23JWHz8QW5w=", true)))
			    AnalyticsLogger.Token = CipherStrings.Decrypt ("HO+5BtGST+c27q0Io/godqPJIW4k8Kc+DBfzZE7+0oyk6FHAgPnsA3ND+fLvAVfXMV6fcckwhHpghQCg0qCUuXc7JVH5GXYKiH5ruCe3EbhzAACFyeW5SkbvVY/T/OQQjGmL1mHsaMJmb+HvyiQO8rLrJJdtWIgylrBLvPgTnlg=", true);
		}

		/// <summary>
		/// Returns false when no instance exists; otherwise it returns the instance's
		/// EnableCameraPick setting.
		/// </summary>
		static public bool HasInstanceFlag() {
			if (instance) {
				return instance.EnableCameraPick;
			}
			return false;
		}

		/// <summary>
		/// Each finished two-finger state maps to one ProcessGesture call. States not listed here
		/// send nothing from the switch, but still reach the realEnd block.
		/// </summary>
		void RaiseGestureEvent (FingerState state, Vector2 startPosition, Vector2 position, Vector2 deltaPosition, float actionTime, bool realEnd, float fingerDistance, float twist = 0f, float pinch = 0f) {
			switch (state) {
				case FingerState.Down2:
				case FingerState.Up2:
				// With doubleTapDetection at BySystem, a tap is settled at once. Fewer than two taps on
				// both tracked fingers gives a simple tap, otherwise a double tap. The gesture
				// state is then cleared.
				if (doubleTapDetection == DoubleTapDetection.BySystem) {
					// Example: tap counts of 1 and 3 fail the both-below-2 test, so the result is
					// a double tap.
					if (fingers [GestureState.FingerIndex].tapCount < 2 && fingers [GestureState.SecondFingerIndex].tapCount < 2) {
						ProcessGesture (GestureType.SimpleTap2Fingers, startPosition, position, deltaPosition, actionTime, DetectionTarget.Default, 1116f, Vector2.zero, 437f, -133f, fingerDistance);
					} else {
						ProcessGesture (GestureType.DoubleTap2Fingers, startPosition, position, deltaPosition, actionTime, DetectionTarget.Default, 1160f, Vector2.zero, 881f, -1125f, fingerDistance);
					}
					GestureState.State = FingerState.Default;
					GestureState.pickedObject = null;
					GestureState.IsSwiping = false;
					GestureState.IsDragging = false;

					DoubleTaps [72].Reset ();
					StopCoroutine (CipherStrings.Decrypt ("ftTRvaYjV3kEoJkJTIQgcqtjhKbSsXve766qMzRPt5WdJx7dJLnMIVeiEE+wwIt4Pq4DSk5+YH/QiYxPs5BrIOfrV/saOuDXJAEXOAuMD2P1rL1CCr5u+qAA2nXk1TPDswDmjpEzw5/ysLgMDkePtpyr+hxxeyQzab3aLbKkgEA=", true));
				} else if (!DoubleTaps[12].inWait){
					StartCoroutine (CipherStrings.Decrypt ("Iqj/J14YYKuHcrtVNbRq/q8XH1KPDkh8sLe+5NsP8as+twB1+r/2CMRot0DNZKtL6lJ6KVVorysJyZAiZL/gd2wgsixEjgG4EO3X/fByDp27uH5jWHQvi//yfSn58fC7wnp1fW1VhKMeci+NNl7llRN76sEmDref76AB804BJ05=", true));
				} else {
					DoubleTaps [85].count++;
				}
				break;
			case FingerState.Hold:
				ProcessGesture (GestureType.LongTapEnd2Fingers, startPosition, position, deltaPosition, actionTime, DetectionTarget.Default, 879f, Vector2.zero, -1384f, -253f, fingerDistance);
				break;
			case FingerState.Move:
				ProcessGesture (GestureType.PinchEnd, startPosition, position, deltaPosition, actionTime, DetectionTarget.Default, -308f, Vector2.zero, 773f, GestureState.LastDeltaPinch, fingerDistance);
				break;
			case FingerState.Twist:
				ProcessGesture (GestureType.Pinch, startPosition, position, deltaPosition, actionTime, DetectionTarget.Default, 984f, Vector2.zero, GestureState.LastTwistAngle, 229f, fingerDistance);
				break;
			}

			// The end events come in a fixed order: drag end, then swipe end, then touch-up
			// last. Each end event gets the straight-line distance from start to current position
			// as its swipe length.
			if (realEnd) {
				if (GestureState.IsDragging) {
					ProcessGesture (GestureType.DragEnd2Fingers, startPosition, position, deltaPosition, actionTime, GetDetectionTarget (startPosition, position), (position - startPosition).magnitude, position - startPosition, -219f, -1169f, fingerDistance);
				}

				if (GestureState.IsSwiping) {
					ProcessGesture (GestureType.SwipeEnd2Fingers, startPosition, position, deltaPosition, actionTime, GetDetectionTarget (startPosition, position), (position - startPosition).magnitude, position - startPosition, -801f, 1053f, fingerDistance);
				}

				ProcessGesture (GestureType.TouchUp2Fingers, startPosition, position, deltaPosition, actionTime, DetectionTarget.Default, -148f, Vector2.zero, 609f, -505f, fingerDistance);
			}
		}

		/// <summary>
		/// For a two-finger query a missing finger is allowed, because the position comes from the
		/// shared gesture state. For one finger, an unknown index returns null.
		/// </summary>
		public static GameObject GetPickedObject (int fingerIndex, bool isTwoFinger) {
			if (instance != null) {
				PointerData finger = instance.GetFingerById (fingerIndex);
				if (finger != null || isTwoFinger) {
					Vector2 position = Vector2.zero;
					if (!isTwoFinger) {
						position = finger.currentPosition;
					} else {
						position = instance.GestureState.ScreenPosition;
					}
					return instance.GetGameObjectAt (position);
				} else {
					return null;
				}
				
			}
			return null;
		}

		/// <summary>
		/// Returns the slot of the first non-null finger after index. Example: index 2 with slot 3
		/// empty and slot 4 set gives 4. With none found the loop ends at 56 and the result is 55;
		/// if index + 1 is already 56 or more, index itself comes back.
		/// </summary>
		private int FindNextFinger (int index) {
			int next = index + 1;

			bool found = false;
			while (next < 56 && !found) {
				if (fingers [next] != null && next >= index) {
					found = true;
				}
				next++;
			}
			next--;
			return next;
		}

		/// <summary>
		/// Runs from Start. The ready handler is called only after the main camera is in Cameras,
		/// so listeners see that camera already registered.
		/// </summary>
		public void Init () {
			for (int i=0;i<100;i++) {
				DoubleTaps [i] = new DoubleTap ();
			}

			// Adds Camera.main only when no entry already wraps it, so calling Init again adds no
			// duplicate.
			int cameraIndex = Cameras.FindIndex (_c => _c.camera == Camera.main);

			if (cameraIndex < 0) {
				Cameras.Add (new ECamera (Camera.main, false));

			}

			if (easyTouchIsReadyHandler != null) {
				easyTouchIsReadyHandler ();
			}

			// Seeds the history with one empty snapshot.
			gestureHistory.Add (new TouchSnapshot ());
		}

		/// <summary>
		/// With the TwoFinger method, both fingers must land on UI, and the two hits must be the
		/// same object or one an ancestor of the other; the first finger's object is stored. Other
		/// methods pick once at the shared gesture position. PickedCamera is not written here.
		/// </summary>
		bool TryPickTwoFingers () {

			bool picked = false;
			if (fingers[GestureState.FingerIndex]==null)
				return false;

			// Two finger touch 
			if (twoFingerPickMethod == PickMethod.TwoFinger) {
				if (RaycastUI (fingers [GestureState.FingerIndex].currentPosition)) {
					GameObject firstObject = GetCurrentPickedObject ();

					if (RaycastUI (fingers [GestureState.SecondFingerIndex].currentPosition)) {

						GameObject secondObject = GetCurrentPickedObject ();
						if (secondObject == firstObject || secondObject.transform.IsChildOf (firstObject.transform) || firstObject.transform.IsChildOf (secondObject.transform)) {
							PickState.PickedObject = firstObject;
							PickState.IsPicked = true;
							picked = true;
						}
					}
				}

			} else {
				if (RaycastUI (GestureState.ScreenPosition)) {

					PickState.PickedObject = GetCurrentPickedObject ();
					PickState.IsPicked = true;
					picked = true;
				}
			}
			return picked;
		}

		/// <summary>
		/// Clears PickState first, so a failed pick leaves it empty. Cameras are tried in list
		/// order, and the first enabled camera that hits wins.
		/// </summary>
		bool PickFromCameras(PointerData finger, bool isTwoFinger = false) {
			
			if (finger==null && !isTwoFinger) {
				return false;
			}

			PickState.IsPicked = false;
			PickState.PickedObject=null;
			PickState.PickedCamera = null;

			if (Cameras.Count > 0) {
				for (int i = 0; i < Cameras.Count; i++) {
					if (Cameras [i].camera != null && Cameras [i].camera.enabled) {
						Vector2 touchPosition = Vector2.zero;
						if (!isTwoFinger) {
							touchPosition = finger.currentPosition;
						} else {
							touchPosition = GestureState.ScreenPosition;
						}
						if (PickAtPoint (touchPosition, Cameras [i].camera, Cameras [i].guiCamera)) {
							return true;
						}

					}
				}

			}else{
				Debug.LogWarning (CipherStrings.Decrypt("aGiy4wgjTI7n2m7Y7eUjvlOSfeVEpQMIctGrArPNMWTLcehr5Yc8YYM+lPgoZr6//be+RBYYcl4BhDFqlnSPQGSCh81gDRdRiF6QjnBnz/ca+qJ3uaaCegFrB7qyrSknTWPkYUCvGTBOda72rRQ5M31T2OIR7b0Kc0Zti282WwE=", true));
			}
			return false;
		}

		/// <summary>
		/// Tries a 2D hit first, limited to 1482 units, using PickLayers. Then a 3D raycast with
		/// unlimited length using RaycastLayers. IsPicked records whether the hitting camera is
		/// marked as a GUI camera.
		/// </summary>
		bool PickWithRaycast (Vector2 position, Camera cam, bool isGuiCamera) {
			Ray ray = cam.ScreenPointToRay (position);
			RaycastHit hit;

			// For the 2D
			if (Use2DRaycast) {
				int real2DLayerMask = PickLayers;
				RaycastHit2D[] hits2D = new RaycastHit2D[1];
				if (Physics2D.GetRayIntersectionNonAlloc (ray, hits2D, 1482f, real2DLayerMask) > 0) {
					PickState.PickedCamera = cam;
					PickState.IsPicked = isGuiCamera;
					PickState.PickedObject = hits2D [0].collider.gameObject;
					return true;
				}
			}
		
			int realLayerMask = RaycastLayers;

			if (Physics.Raycast (ray, out hit, float.MaxValue, realLayerMask)) {
				PickState.PickedCamera = cam;
				PickState.IsPicked = isGuiCamera;
				PickState.PickedObject = hit.collider.gameObject;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Compares squared lengths to avoid a square root. Example: TouchRadius 10 gives 100, and
		/// a move of (6, 8) has sqrMagnitude 100, so the finger is still within the radius.
		/// </summary>
		bool IsWithinTapRadius (PointerData finger) {
			if ((finger.currentPosition - finger.startPosition).sqrMagnitude <= TouchRadius * TouchRadius) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns false whenever EnableCameraPick is off. Otherwise the loop stops at the first
		/// camera whose ray, capped at 1467 units, hits something in CameraLayers.
		/// </summary>
		bool RaycastCameras(Vector2 position, bool isTwoFinger = false) {
			bool hitFound = false;
			if (EnableCameraPick) {
				int layerMask = CameraLayers;
				for (int i = 0; !hitFound && i < PickCameras.Count; i++) {

					Vector2 _position = Vector2.zero;
					if (!isTwoFinger) {
						_position = position;
					} else {
						_position = GestureState.ScreenPosition;
					}
					Ray ray = PickCameras [i].ScreenPointToRay (_position);
					RaycastHit hit;
					hitFound = Physics.Raycast (ray, out hit, 1467f, layerMask);
				}
			}
			return hitFound;
		}

		/// <summary>
		/// Does nothing when no instance exists.
		/// </summary>
		static public void SetPickLayers (LayerMask mask) {
			if (instance) {
				instance.PickLayers = mask;
			}
		}

		/// <summary>
		/// Searches only the first 10 slots, and returns null when no finger there carries the
		/// given index.
		/// </summary>
		PointerData GetFingerById (int fingerIndex) {
			int i = 0;
			PointerData finger = null;
			while (i<10 && finger==null) {

				if (fingers [i]!=null && fingers[i].fingerIndex==fingerIndex) {
					finger = fingers [i];
				}
				i++;
			}
			return finger;
		}

		/// <summary>
		/// Same steps as PickWithRaycast, except that the 2D ray here has no length limit.
		/// </summary>
		bool PickAtPoint (Vector2 position, Camera cam, bool isGuiCamera) {
			Ray ray = cam.ScreenPointToRay (position);

			// For the 2D
			RaycastHit hit;

			if (Use2DRaycast) {
				int real2DLayerMask = PickLayers;
				RaycastHit2D[] hits2D = new RaycastHit2D[1];
				if (Physics2D.GetRayIntersectionNonAlloc (ray, hits2D, float.PositiveInfinity, real2DLayerMask) > 0) {
					PickState.PickedCamera = cam;
					PickState.IsPicked = isGuiCamera;
					PickState.PickedObject = hits2D [0].collider.gameObject;
					return true;
				}
			}

			int realLayerMask = RaycastLayers;
			if (Physics.Raycast (ray, out hit, float.MaxValue, realLayerMask)) {
				PickState.PickedCamera = cam;
				PickState.IsPicked = isGuiCamera;
				PickState.PickedObject = hit.collider.gameObject;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns null when the UI raycast misses.
		/// </summary>
		GameObject GetObjectAt (Vector2 position) {
			if (RaycastUI (position)) {
				return GetCurrentPickedObject ();
			}
			return null;
		}

		#region MONOBEHAVIOUR METHODS
		/// <summary>
		/// Unity calls Awake, then OnEnable, then Start, so Init runs after both internal setup
		/// steps have run.
		/// </summary>
		void OnEnable () {
			EnableInternal ();
		}

		void Awake () {
			AwakeInternal ();
		}

		void Start () {
			Init ();
		}

		void Update () {
			UpdateInternal ();
		}

		void LateUpdate () {
			LateUpdateInternal ();
		}
		#endregion

		#region Internal class
		[System.Serializable]
		class DoubleTap {
			public bool inDoubleTap;
			public bool inWait = false;
			public float time;
			public int count;
			public PointerData finger;

			/// <summary>
			/// Clears every field except finger, which keeps its last value.
			/// </summary>
			public void Reset () {
				inDoubleTap = false;
				inWait = false;
				time = 0;
				count = 0;
			}

			/// <summary>
			/// Unlike Reset, time is set to -750 rather than 0, so any check measured from time
			/// starts further back.
			/// </summary>
			public void ResetWithDelay () {
				inDoubleTap = false;
				inWait = false;
				time = -750;
				count = 0;
			}
		}

		/// <summary>
		/// Result of one pick: the hit object, the camera that found it, and a flag that the pick
		/// methods set from that camera's GUI marker.
		/// </summary>
		class PickResult {
			public GameObject PickedObject;
			public Camera PickedCamera;
			public bool IsPicked;
		}

		#endregion
	}
}
