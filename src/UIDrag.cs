/*
 * Lets a UI element be dragged with one or two fingers through EasyTouch's global touch events.
 * OnEnable subscribes six handlers, and OnDisable or OnDestroy removes them. A one-finger touch
 * that starts on this element or a child claims that finger in fingerId, and later touch-down
 * events from that finger move the element. A two-finger hold on the element also moves it and
 * clears drag, which blocks one-finger moves until the two fingers lift.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

public class UIDrag : MonoBehaviour {
    /// <summary>
    /// -1 means no finger owns the drag; otherwise it holds the FingerIndex that started it.
    /// </summary>
    private int fingerId = -1;
        /// <summary>
        /// Cleared by a two-finger hold on the element and set again when two fingers lift from it.
        /// </summary>
        private bool drag = true;
    public void SubscribeDrag()
        {
            EasyTouch.On_TouchDown += OnTouchDown;
            EasyTouch.On_TouchStart += OnTouchStart;
            EasyTouch.On_TouchUp += OnTouchUp;

            EasyTouch.On_TouchStart2Fingers += OnTouchStart2Fingers;
            EasyTouch.On_TouchDown2Fingers += OnTouchDown2Fingers;
            EasyTouch.On_TouchUp2Fingers += OnTouchUp2Fingers;
        }

        private void OnDestroy()
        {
        EasyTouch.On_TouchDown -= OnTouchDown;
            EasyTouch.On_TouchStart -= OnTouchStart;
            EasyTouch.On_TouchUp -= OnTouchUp;

            EasyTouch.On_TouchStart2Fingers -= OnTouchStart2Fingers;
            EasyTouch.On_TouchDown2Fingers -= OnTouchDown2Fingers;
            EasyTouch.On_TouchUp2Fingers -= OnTouchUp2Fingers;
        }

        void OnDisable()
        {
            // Reuses the unsubscribe code; removing a handler that is not subscribed does nothing,
            // so running both on teardown is harmless.
            OnDestroy();
        }

        private void OnTouchUp(TouchSnapshot gesture)
        {
            // Only the owning finger releases the claim, so other fingers lifting leave the drag
            // in place.
            if (fingerId == gesture.FingerIndex)
            {
                fingerId = -1;
            }
        }

        private void OnTouchDown(TouchSnapshot gesture)
        {
            if (fingerId == gesture.FingerIndex && drag && gesture.IsOverGui)
            {
                if (gesture.PickedUIElement == gameObject || gesture.PickedUIElement.transform.IsChildOf(transform))
                {
                    // Adds the finger's movement delta, so the element follows the finger.
                    transform.position += (Vector3)gesture.deltaPosition;
                }
            }
        }

        private void OnTouchUp2Fingers(TouchSnapshot gesture)
        {
            if (gesture.IsOverGui)
            {
                if (gesture.PickedUIElement == gameObject || gesture.PickedUIElement.transform.IsChildOf(transform))
                {
                    drag = true;
                }
            }
        }

        private void OnTouchStart(TouchSnapshot gesture)
        {
            if (gesture.IsOverGui && drag)
            {
                if (gesture.PickedUIElement == gameObject || gesture.PickedUIElement.transform.IsChildOf(transform))
                {
                    // The first finger wins; a finger that starts later on the element does not
                    // take over.
                    if (fingerId == -1)
                    {
                        fingerId = gesture.FingerIndex;
                        // The last sibling draws above the others, so the touched element comes to
                        // the front.
                        this.transform.SetAsLastSibling();
                    }
                }
            }
        }

        private void OnTouchStart2Fingers(TouchSnapshot gesture)
        {
            if (gesture.IsOverGui && drag)
            {
                if (gesture.PickedUIElement == gameObject || gesture.PickedUIElement.transform.IsChildOf(transform))
                {
                    if (fingerId == -1)
                    {
                        // Brings the element to the front without claiming a finger, so no
                        // one-finger drag starts here.
                        this.transform.SetAsLastSibling();
                    }
                }
            }
        }

        private void OnTouchDown2Fingers(TouchSnapshot gesture)
        {
            if (gesture.IsOverGui)
            {
                if (gesture.PickedUIElement == gameObject || gesture.PickedUIElement.transform.IsChildOf(transform))
                {
                    if (gesture.PickedUIElement == gameObject || gesture.PickedUIElement.transform.IsChildOf(transform))
                    {
                        transform.position += (Vector3)gesture.deltaPosition;
                    }
                    // Blocks one-finger moves while two fingers hold the element.
                    drag = false;
                }
            }
        }

    void OnEnable()
    {
        SubscribeDrag();
    }
}
