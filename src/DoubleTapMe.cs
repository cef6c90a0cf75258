/*
 * Recolors this GameObject with a random color when an EasyTouch double tap picks exactly it, not
 * a child; the global handler is attached on enable and detached on disable or destroy.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;
public class DoubleTapMe : MonoBehaviour {
    private void UnsubscribeDoubleTap()
    {
        EasyTouch.On_DoubleTap -= OnDoubleTap;
    }

    public void SubscribeDoubleTap()
    {
        EasyTouch.On_DoubleTap += OnDoubleTap;
    }

    void OnDoubleTap(TouchSnapshot gesture)
    {
        if (gesture.pickedObject == this.gameObject)
        {
            // Red, green and blue are drawn independently in 0 to 1; alpha is 1.
            this.gameObject.GetComponent<Renderer>().material.color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
        }
    }

    void OnDestroy()
    {
        UnsubscribeDoubleTap();
    }

    public void StopListeningDoubleTap()
    {
        UnsubscribeDoubleTap();
    }

    private void OnEnable()
    {
        SubscribeDoubleTap();
    }

    private void OnDisable()
    {
        StopListeningDoubleTap();
    }
}
