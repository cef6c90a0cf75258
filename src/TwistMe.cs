/*
 * Rotates its own object around Z with EasyTouch twist gestures and reports the angle on a child
 * TextMesh label. Its handlers sit on the static EasyTouch events only while the component is
 * enabled. A two-finger start on the object enables twist and disables pinch for all of EasyTouch.
 * A twist end or a two-finger cancel turns pinch back on and resets the rotation to identity.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

	public class TwistMe : MonoBehaviour {
        #region Private VARIABLES
        /// <summary>
        /// Cached by Start or CacheTwistLabel; the twist, twist-end and cancel handlers write to it
        /// directly, so it must be set before they run.
        /// </summary>
        private TextMesh instruction;
        #endregion

        #region Monobehavior callbacks
        void OnEnable()
        {
            SubscribeTwistGestures();
        }

        void OnDisable()
        {
            StopTwistHandling();
        }

        private void OnDestroy() {
            UnsubscribeEvent();
        }

        // Use this for initialization
        void Start () {
            CacheTwistLabel();
        }
        #endregion

        public void CacheTwistLabel(){
            instruction = GetComponentInChildren<TextMesh>();
        }

        #region Event callbacks
        void On_TouchStart2Fingers( TouchSnapshot gesture){
            // Pinch stays off from here until On_TwistEnd or On_Cancel2Fingers turns it back on.
            if (gesture.pickedObject == gameObject) {
                EasyTouch.SetEnableTwist(true);
                EasyTouch.SetEnablePinch(false);
            }
        }

        void On_Twist( TouchSnapshot gesture){
            if (gesture.pickedObject == gameObject) {
                // Each call applies twistAngle as a relative turn, so rotation adds up: calls of 5
                // and then 10 leave the object turned 15 degrees.
                transform.Rotate( new Vector3(0,0,gesture.twistAngle));
                instruction.text = CipherStrings.Decrypt("oKudLH9Uasl+5Ye3LFKiMdXocEkGb9NXcc9TjknO6qIf+47hEMrlsPtwBKOflLmKIFlQnjI5C0XrUPh4jWphHBvHbXvEu7CBx+PR9mxPNoz2nVvr+4n2ykiiU8PdPzLHXkdMO1ijeIR0kU0JOMKzD19kISaq2uQelnuIFYBDL3E=" ,true) + gesture.twistAngle.ToString();
            }
        }
        void On_TwistEnd( TouchSnapshot gesture){
            if (gesture.pickedObject == gameObject) {
               EasyTouch.SetEnablePinch(true);
                // Setting the world rotation to identity discards all the twist added up in
                // On_Twist.
                transform.rotation = Quaternion.identity;
                instruction.text = CipherStrings.Decrypt("Pl7kSHRhaOh8ZA0jv+EIeiI5pLvO0ACwr91m4MlH3duoIo5ZX9eZVxJuR6LxcZ+o35/2tcnYPuuAbDEGnSnuMteBObjTAT37rrfXBKOLXD4FX3t2WiXZZcGonsO5kdxBvKnxcSptAWJMxqMnhJhcrfvJ538EXNo6RcDm30WiHWc=" ,true);
            }
        }

        /// <summary>
        /// Unlike the other handlers, this one does not check pickedObject, so a two-finger
        /// cancel resets every enabled TwistMe.
        /// </summary>
        void On_Cancel2Fingers( TouchSnapshot gesture){
            // Re-enabling pinch here means a cancelled twist does not leave PinchMe's pinch
            // handling switched off.
            EasyTouch.SetEnablePinch(true);
            transform.rotation = Quaternion.identity;
            instruction.text = CipherStrings.Decrypt("EXmHKWAdYpk3k7LD/VyLgML3Ro7PW7fm461UXs1udLbDo25Z7+GAID+HizCo7pir3gAIzLjnUO+JQ0jfx2DN8UcPWi8T9k0QsCwSp+R27LBoFo6c+jdWA+8ggd44+ofXawS9ZryuXVGfXl/GqHVltfsgwV+lEXdeIvfb5/Xn9PA=" ,true);
        }
        #endregion

        #region Event Subscription
        public void SubscribeTwistGestures(){

            // Static events keep a reference to this component, so the removal in UnsubscribeEvent
            // is what stops the handlers after disable or destroy.
            EasyTouch.On_TouchStart2Fingers += On_TouchStart2Fingers;
            EasyTouch.On_Twist += On_Twist;
            EasyTouch.On_TwistEnd += On_TwistEnd;
            EasyTouch.On_Cancel2Fingers += On_Cancel2Fingers;
        }

        public void StopTwistHandling(){
            UnsubscribeEvent();
        }

        private void UnsubscribeEvent(){

            EasyTouch.On_TouchStart2Fingers -= On_TouchStart2Fingers;
            EasyTouch.On_Twist -= On_Twist;
            EasyTouch.On_TwistEnd -= On_TwistEnd;
            EasyTouch.On_Cancel2Fingers -= On_Cancel2Fingers;
        }
        #endregion
	}
