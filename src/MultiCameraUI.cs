/*
 * Toggle handlers that add a camera to, or remove it from, the set EasyTouch uses for touch
 * detection. Each public bool method chooses FirstCamera or SecondCamera and hands the flag to
 * SetCameraEnabled.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

public class MultiCameraUI : MonoBehaviour {

	public Camera FirstCamera;
	public Camera SecondCamera;

    #region First Version (only first camera)

    // Add or Remove camera in detection list
    public void AddCamera2(bool value)
    {
        // This toggles FirstCamera, not SecondCamera.
        SetCameraEnabled(FirstCamera, value);
    }
    #endregion

    #region Second version (both cameras)
    public void AddRemoveCamera2(bool b)
    {
        SetCameraEnabled(SecondCamera, b);
    }

    // Add or remove camera
    public void SetCameraEnabled(Camera cam, bool b)
    {
        // true registers the camera with EasyTouch.AddCamera and false removes it. The camera
        // field is passed through unchecked, even when it is null.
        if (b)
        {
            EasyTouch.AddCamera(cam, false);
        }
        else
        {
            EasyTouch.RemoveCamera(cam);
        }
    }
    #endregion

    #region Third version
    public void SetFirstCameraEnabled(bool b)
    {
        SetCameraEnabled(FirstCamera, b);
    }

    // Add or remove camera
    public void SetCameraActive(Camera cam, bool b)
    {
        if (b)
        {
            EasyTouch.AddCamera(cam, false);
        }
        else
        {
            EasyTouch.RemoveCamera(cam);
        }
    }
    
    public void SetSecondCameraState(bool b)
    {
        SetCameraEnabled(SecondCamera, b);
    }

    #endregion

}
