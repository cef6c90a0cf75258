/*
 * Lets one finger grab and move this object. A touch starting on it or a child claims it by
 * storing the finger index and the touch-to-object offset. Later swipe and drag events from that
 * finger move the object while keeping that offset, and lifting the finger releases it. A double
 * tap on it destroys it. Handlers and the child TextMesh label are set up on enable and removed on
 * disable or destroy.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

public class FingerTouch : MonoBehaviour {

    private TextMesh fingerLabel;
    public Vector3 dragOffset = Vector3.zero;
    /// <summary>
    /// -1 means no finger holds the object; any other value is an EasyTouch finger index.
    /// </summary>
    public int activeFingerIndex = -1;

    public void SubscribeEvents()
    {
        EasyTouch.On_TouchStart += OnTouchStart;
        EasyTouch.On_TouchUp += OnTouchUp;
        EasyTouch.On_Swipe += OnSwipe;
        EasyTouch.On_Drag += OnDrag;
        EasyTouch.On_DoubleTap += OnDoubleTap;
        fingerLabel = GetComponentInChildren<TextMesh>();
    }

    void OnDoubleTap(TouchSnapshot gesture)
    {
        if (gesture.pickedObject != null && gesture.pickedObject.transform.IsChildOf(gameObject.transform))
        {
            DestroyImmediate(transform.gameObject);
        }
    }

    void OnTouchStart(TouchSnapshot gesture)
    {
        if (gesture.pickedObject != null && gesture.pickedObject.transform.IsChildOf(gameObject.transform))
        { 
            activeFingerIndex = gesture.fingerIndex;
            fingerLabel.text = activeFingerIndex.ToString();

            var touchWorldPosition = gesture.ScreenToWorldAtLocalPoint(gesture.pickedObject.transform.position);
            // For example, if the touch maps to (2,1,5) while the object is at (1,1,5), the offset
            // is (1,0,0), so later moves keep the grabbed point under the finger.
            dragOffset = touchWorldPosition - transform.position; 
        }
    }

    void OnSwipe(TouchSnapshot gesture)
    {
        // Only the finger is checked here, so the object keeps following even after the touch
        // leaves its bounds.
        if (activeFingerIndex == gesture.fingerIndex)
        {
            var worldPosition = gesture.ScreenToWorldAtLocalPoint(transform.position);
            transform.position = worldPosition - dragOffset;
        }
    }

    void OnDrag(TouchSnapshot gesture)
    {
        if (gesture.pickedObject.transform.IsChildOf(gameObject.transform) && activeFingerIndex == gesture.fingerIndex)
        {
            var worldPosition = gesture.ScreenToWorldAtLocalPoint(gesture.pickedObject.transform.position);
            transform.position = worldPosition - dragOffset;
        }
    }

    void OnTouchUp(TouchSnapshot gesture) 
    {
        if (gesture.fingerIndex == activeFingerIndex)
        {
            activeFingerIndex = -1;
            // An empty label marks the object as free again.
            fingerLabel.text = string.Empty; 
        }
    }

    public void SetFingerIndex(int active)
    {
        activeFingerIndex = active;
        fingerLabel.text = activeFingerIndex.ToString(); 
    }

    void OnDestroy() 
    {
        EasyTouch.On_TouchStart -= OnTouchStart;
        EasyTouch.On_TouchUp -= OnTouchUp;
        EasyTouch.On_Swipe -= OnSwipe;
        EasyTouch.On_Drag -= OnDrag;
        EasyTouch.On_DoubleTap -= OnDoubleTap;

    }

    void OnDisable()
    {
        OnDestroy();
    }

    public void SetActiveFinger(int active)
    {
        activeFingerIndex = active;
        fingerLabel.text = activeFingerIndex.ToString();
    }

    private void OnEnable()
    {
        SubscribeEvents();
    }
}
