using UnityEngine;
using HedgehogTeam.EasyTouch;


/// <summary>
/// Gives this object a random color whenever a two-finger tap lands on it; needs a Renderer.
/// </summary>
public class TwoTapMe : MonoBehaviour
{

	#region MonoBehaviour CallBacks

	// Intit the subscription to 2finger tap event when the activity is enabled
	void OnEnable () {
	RegisterTapHandler ();
	}
	
	// Desuscribe 2fingertap when the activity is disabled
	void OnDisable()
	{
	UnregisterTapHandler();
	}
	#endregion
	
	#region Test functions
	// Subscribe the 2fingertap event.
	public void RegisterTapHandler(){
		EasyTouch.On_SimpleTap2Fingers += On_SimpleTap2Fingers;
	}
	
	// Unsubscribe the 2fingertap event.
	public void  UnregisterTapHandler(){
		UnsubscribeEvent2 ();
	}
	
	void OnDestroy()
	{
		// Repeats the OnDisable unsubscribe; a second removal is harmless.
		UnsubscribeEvent2 ();
	}
	
	void UnsubscribeEvent2(){
		EasyTouch.On_SimpleTap2Fingers -= On_SimpleTap2Fingers;
	}
	
	void On_SimpleTap2Fingers (TouchSnapshot gesture){
		// The tap event fires for every subscriber, so only the object that was hit reacts.
		if( gesture.pickedObject == gameObject){
			RandomColor();
		}
	}
	
	void RandomColor()
	{
		// Each channel is in 0 to 1 and alpha stays 1.
		gameObject.GetComponent<Renderer>().material
			.color = new Color(Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f));
	}
	#endregion
}
