/*
 * Turns a UI element about its z axis when a twist happens over it or a child, listening only
 * while enabled.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

public class UITwist : MonoBehaviour {



	public void SubscribeTwist () {
		EasyTouch.On_Twist += OnTwist;
	}

	public void AddTwistHandler()
	{
		EasyTouch.On_Twist += OnTwist;
	}

	// Called when a twist is detected.
	private void OnTwist(TouchSnapshot gesture){

		if (gesture.IsOverGui){
			if( gesture.PickedUIElement == gameObject || gesture.PickedUIElement.transform.IsChildOf(transform)){
				// Each event adds its twistAngle to the current rotation, so turns accumulate.
				transform.Rotate( new Vector3( 0, 0, gesture.twistAngle) );
			}
		}
	}

	public void OnDestroy()
	{
		EasyTouch.On_Twist -= OnTwist;
	}

	public void RemoveTwistHandler()
	{
		EasyTouch.On_Twist -= OnTwist;
	}




	// Use this for initialization
	public void OnEnable()
	{
		SubscribeTwist();
	}

	public void OnDisable()
	{
		RemoveTwistHandler();
	}

}
