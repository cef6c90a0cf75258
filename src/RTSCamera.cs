using UnityEngine;
using HedgehogTeam.EasyTouch;

public class RTSCamera : MonoBehaviour 
{
    #region Some Explanations 
    /*
    To use multi touch gesture on the editor, press F1 which initialize the multi touch emulation and check your Game window
    Use the toolbar for teleguided mouse action
		
    1 Finger : simple Drag, swipe
    2 fingers pinch : pinch in/out
    3 fingers  : twist	
    */
    #endregion
	
	#region members	
	private Vector3 delta;
	#endregion

	#region Methods	
	/// <summary>
	/// Each call adds another handler, so calling it again while enabled makes every gesture act
	/// twice.
	/// </summary>
	public void SubscribeGestures()
	{
		// Subscribe to events
		EasyTouch.On_Swipe += On_Swipe;		
		EasyTouch.On_Drag += On_Drag;
		EasyTouch.On_Twist += On_Twist;
		EasyTouch.On_Pinch += On_Pinch;			
	}

    private void On_Twist(TouchSnapshot gesture)
    {
        transform.Rotate(Vector3.up * gesture.twistAngle);
    }

    void OnDestroy()
    {
        // Unsubscribe 
        EasyTouch.On_Swipe -= On_Swipe;		
        EasyTouch.On_Drag -= On_Drag;
        EasyTouch.On_Twist -= On_Twist;		
        EasyTouch.On_Pinch -= On_Pinch;
    }

    void OnDisable()
    {
        OnDestroy();
    }
	
	private void On_Drag(TouchSnapshot gesture)
    {
        // Dragging reuses the swipe handling, so both pan the camera the same way.
        On_Swipe(gesture);
	}

	private void On_Swipe (TouchSnapshot gesture)
    {
        // Dividing by screen size makes the move a fraction of the screen, e.g. a 540-pixel drag
        // on a 1080-wide screen moves 0.5 units.
        transform.Translate(Vector3.left * gesture.deltaPosition.x  / Screen.width);
		transform.Translate(Vector3.back * gesture.deltaPosition.y  / Screen.height);
	}
	
	private void On_Pinch(TouchSnapshot gesture)
    {
        Camera.main.fieldOfView += gesture.deltaPinch * Time.deltaTime;
    }
    #endregion

    #region monobehaviours callbacks
    void OnEnable()
    {
         SubscribeGestures();
    }
    #endregion
}
