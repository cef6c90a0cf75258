/*
 * Spawns a finger prefab five units from the camera wherever a touch starts on empty space, and
 * gives the new instance that touch's finger index.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

public class MutliFingersScreenTouch : MonoBehaviour {

    public GameObject fingerPrefab;

    public void SubscribeTouchStart()
    {
        EasyTouch.On_TouchStart += OnTouchStart;
    }

    void OnDestroy()
    {
        EasyTouch.On_TouchStart -= OnTouchStart;
    }

    void OnDisable()
    {
        OnDestroy();
    }

    void OnTouchStart(TouchSnapshot gesture)
    {
        if (gesture.pickedObject == null)
        {
            var worldPosition = gesture.ScreenToWorldAtDepth(5);
            var finger = Instantiate(fingerPrefab, worldPosition, Quaternion.identity);
            // Presetting the index lets the spawned FingerTouch follow this finger's swipes,
            // though the touch did not start on it.
            finger.GetComponent<FingerTouch>().SetFingerIndex(gesture.fingerIndex);
        }

    }

    private void OnEnable()
    {
        SubscribeTouchStart();
    }
}
