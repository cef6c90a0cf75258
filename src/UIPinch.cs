/*
 * Grows or shrinks a UI element in x and y when a pinch happens over it or a child, listening only
 * while enabled.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

public class UIPinch : MonoBehaviour {



	public void SubscribePinch () {
		EasyTouch.On_Pinch += OnPinch;
	}

	public void OnDestroy()
	{
		EasyTouch.On_Pinch -= OnPinch;
	}

	private void OnPinch(TouchSnapshot gesture){

		if (gesture.IsOverGui){
			if( gesture.PickedUIElement == gameObject || gesture.PickedUIElement.transform.IsChildOf(transform)){
				// For example, deltaPinch 30 at deltaTime 0.02 adds 0.6 to x and y; z is left
				// unchanged.
				transform.localScale = new Vector3( transform.localScale.x + gesture.deltaPinch * Time.deltaTime, transform.localScale.y + gesture.deltaPinch * Time.deltaTime, transform.localScale.z);
			}
		}

	}

	public void AddPinchHandler () {
		EasyTouch.On_Pinch += OnPinch;
	}

	public void RemovePinchHandler()
	{
		EasyTouch.On_Pinch -= OnPinch;
	}

	public void OnEnable()
	{
		SubscribePinch();
	}

	public void OnDisable()
	{
		RemovePinchHandler();
	}
}
