/*
 * Scales its own object with EasyTouch pinch gestures and shows the pinch delta on a child
 * TextMesh label. Its four handlers sit on the static EasyTouch events while the component is
 * enabled, and each one ignores gestures picked on another object. A two-finger start turns pinch
 * on and twist off for all of EasyTouch. Pinch in and pinch out resize the object, and pinch end
 * restores a 2.5 scale and turns twist back on.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

    public class PinchMe : MonoBehaviour {

        /// <summary>
        /// Must be cached by Start or CacheLabel before a pinch on this object arrives, since the
        /// pinch handlers write to it directly.
        /// </summary>
        private TextMesh instruction;
        #region Monobehavior callbacks
        void OnEnable()
        {
            StartPinchHandling();
        }

        void OnDisable()
        {
            StopPinchHandling();
        }

        /// <summary>
        /// Removing the handlers again after OnDisable does nothing harmful, because removing a
        /// delegate that is not in an event's list leaves the event unchanged.
        /// </summary>
        private void OnDestroy() {
            UnsubscribeEvent();
        }


        // Use this for initialization
        void Start () {
            CacheLabel();
        }
        #endregion

        public void CacheLabel(){
            instruction = GetComponentInChildren<TextMesh>();
        }

        #region Event Subscription
        public void StartPinchHandling(){
            // These events are static, so the handlers fire for gestures on any object until
            // removed; that is why each one checks pickedObject.
            EasyTouch.On_TouchStart2Fingers += On_TouchStart2Fingers;
            EasyTouch.On_PinchIn += On_PinchIn;
            EasyTouch.On_PinchOut += On_PinchOut;
            EasyTouch.On_PinchEnd += On_PinchEnd;
        }

        public void StopPinchHandling(){
            UnsubscribeEvent();
        }

        private void UnsubscribeEvent(){
            EasyTouch.On_TouchStart2Fingers -= On_TouchStart2Fingers;
            EasyTouch.On_PinchIn -= On_PinchIn;
            EasyTouch.On_PinchOut -= On_PinchOut;
            EasyTouch.On_PinchEnd -= On_PinchEnd;
        }
        #endregion

        #region Event callbacks
        void On_TouchStart2Fingers( TouchSnapshot gesture){
            if (gesture.pickedObject == gameObject) {
                // Undoes On_PinchEnd: twist off and pinch on, so the next pinch is processed.
                EasyTouch.SetEnableTwist(false);
                EasyTouch.SetEnablePinch(true);
            }

        }

        void On_PinchIn( TouchSnapshot gesture){
            if (gesture.pickedObject == gameObject) {
                // The step is the pinch delta times the frame time: deltaPinch 30 at deltaTime
                // 0.02 gives 0.6, so a scale of 2.5 becomes 1.9 on every axis.
                float deltaPinch = Time.deltaTime * gesture.deltaPinch;
                Vector3 newScale = transform.localScale;
                transform.localScale = new Vector3(newScale.x - deltaPinch,newScale.y - deltaPinch,newScale.z - deltaPinch);
                // Shows a decrypted fixed prefix followed by the raw deltaPinch, not the
                // frame-scaled step.
                instruction.text = CipherStrings.Decrypt("Vi9wIGKll/8hT19KX39JxV7jARfvBCHnbwKY44UhYZIxdDJRpCJgqAO0Oq0uKNqRich2tzRHin1AW6LNS6pp952i4GBoUz46NIWqM3jb20uYELGfJtdLXiikjOh196g9Yu79v0Az4Qug2sfXydRcXj7SwfOoVfULnOyC+QrHksY=",true) + gesture.deltaPinch.ToString();
            }
        }
        void On_PinchOut( TouchSnapshot gesture){
            if (gesture.pickedObject == gameObject) {
                float deltaPinch = Time.deltaTime * gesture.deltaPinch;
                Vector3 newScale = transform.localScale;
                // Same step as in On_PinchIn, but added: 2.5 with a 0.6 step becomes 3.1.
                transform.localScale = new Vector3(newScale.x + deltaPinch,newScale.y + deltaPinch,newScale.z + deltaPinch);
                instruction.text = CipherStrings.Decrypt("Kc94T0pIFkWaGDmrVQSeU25PYewqVzBz37vrtObKL/UIByhiqRzIBZrIHr1Sr9ZDp+2RFZWAGsEntbh4D6mFA9kZjaHLmlflkQLP8y9kGPgILe5BQsx10xK26nOo9LC3CPy7zX3ZGoTy8O9nTbEtRz9LENYEXIU3SHYvuAG+ae0=",true) + gesture.deltaPinch.ToString();
            }
        }
        void On_PinchEnd( TouchSnapshot gesture){
            if (gesture.pickedObject == gameObject) {
                // Back to a fixed scale, and twist on again until the next two-finger start on this object.
                transform.localScale = new Vector3( 2.5f,2.5f,2.5f);
                EasyTouch.SetEnableTwist(true);
                instruction.text = CipherStrings.Decrypt("jwZ/nsXFbYRfn993uU6I8l7GPGnnqHa2tDsYzAa1iPlZti50azFGIjp2L/JWT73beKrUhfyAhNSuFXcXKfXGeYPzov2NrgHJ44/F82kmKJu/ezqcExsXGU0We3H0dehKmpoK83lzPamYCb6wAwpA18dM5hwDcHmfmUy101O4014=",true);
            }
        }
        #endregion

    }
