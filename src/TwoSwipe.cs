/*
 * Moves a target object with a two-finger swipe and reports the finished swipe in a UI text.
 * Enabling the component subscribes three handlers to EasyTouch's static two-finger swipe events,
 * and disabling or destroying it removes them, so the handlers run only while it is enabled. A
 * swipe start writes a status message, each swipe update moves targetObject, and the swipe end
 * writes the direction, normalized vector and formatted angle to statusText.
 */
using UnityEngine;
using UnityEngine.UI;
using HedgehogTeam.EasyTouch;

public class TwoSwipe : MonoBehaviour
{

	/// <summary>
	/// Must be assigned before any swipe, since On_Swipe2Fingers uses it on every update.
	/// </summary>
	public GameObject targetObject;
	/// <summary>
	/// Overwritten at each swipe start and end, so it must be assigned too.
	/// </summary>
	public Text statusText;

	#region MonoBehaviour CallBacks
	// Init subscription to 2Swipe event when the activity is enabled.
	void OnEnable () {
		RegisterSwipeHandlers ();
	}
	
	// Unsbscibe the 2fingers swipe event.
	void OnDisable()
	{
		StopSwipeTracking();
	}
	#endregion
	
	#region Test functions
	// Subscribe the 2fingers swipe event.
	public void RegisterSwipeHandlers(){
		EasyTouch.On_SwipeStart2Fingers += On_SwipeStart2Fingers;
		EasyTouch.On_Swipe2Fingers += On_Swipe2Fingers;
		EasyTouch.On_SwipeEnd2Fingers += On_SwipeEnd2Fingers;
	}
	
	// Unsuscribe the 2fingers swipe event.
	public void  StopSwipeTracking(){
		UnsubscribeEvent2();
	}
	
	void OnDestroy()
	{
		// Removing handlers that OnDisable already removed has no effect on a C# event, so this
		// second unsubscribe is harmless.
		UnsubscribeEvent2();
	}
	
	void UnsubscribeEvent2(){
		EasyTouch.On_SwipeStart2Fingers -= On_SwipeStart2Fingers;
		EasyTouch.On_Swipe2Fingers -= On_Swipe2Fingers;
		EasyTouch.On_SwipeEnd2Fingers -= On_SwipeEnd2Fingers;
	}
	
	void On_SwipeStart2Fingers (TouchSnapshot gesture){
		statusText.text = CipherStrings.Decrypt("SFPUpFWgJhXTzuC9hbYAaws6W+5yZLB7PXUzIqsAlxd1MBKZFDoLppiDzACfo8afWQ2UWyW3v4HE5vA/DPUuhS4mMYNZuvVV/xyAoukUjlNq7vQPuHM+HixjrBwrh4osMQ6nvF94pFrf6TnN8EVh279+iAnRiBvuRsbWYB8Y1Sg=", true);
	}
	
	// Swipe event
	void On_SwipeEnd2Fingers (TouchSnapshot gesture){
		// Read into a local first so it can be formatted with a format string at the end of the
		// message.
		float angle = gesture.SwipeAngle ();
		statusText.text = CipherStrings.Decrypt("jH9XUOn9dalc/Ip8V6L6hK3gfLlfytFxtD3wCqN+DektUKl5VVM9tmeqcLXOBYyMPwJLwckk4O6jr9zfb+dtMwguek2zEZ9B3Jw6OSoWcw4jqUxOC9C290Y5Y8bjbGuVJOdYMBKhDpw40I6oFVjBpUfgu4hDBIuTGuIC7VWvB08=", true) +
			gesture.SwipeDirection.ToString () + CipherStrings.Decrypt("WagDtsMg+LIN161Y+c13a7HPKV6WXA99wQp00g+zzc8yb9gZTCpcEXoWXsufxDayjeb2fsJ/kt/YmVbZHowdQRU+uSQ0k8VoPKDm/Gl6FK+QWhJ5D+WFFPBbTQcNwus5//9qFaBy2G91n5N8R+/0fqtb5Gzb2fLtND0tCffc24A=", true) +
				gesture.SwipeVector.normalized + CipherStrings.Decrypt("ErfM3UcaXcuN29AD0XgBqNJKoNwWSZe5CEeYRUb6hW1fpp+2BuODdtUVMC07Lp+IKDZPqCgPIN+uQZsl/IuDBGOhIte69ia2qQMXtIuLQJzvsj/SuyEweadjcWCs1PJboQu7fXcRnSRgXYWYB2Fd3WhZCBiAWyoyU9dGnBEw4e8=", true) +
					angle.ToString (CipherStrings.Decrypt("hAvknZLDJ4+U3vHnqwqtL6XWehjIvvOR/rc8BycGlxH2HGXkHb9Ki3RI9BvDLUqL/MphEYvDj45A1ua8zbRm/8tWQAgdx0bVSLqT0xJ6FkRUud6UabFuEgnHrZej45eWOPz5Faw69rywelhE92KYwDMsgKrbNfnOFfSFhzGrepo=", true));
	}

	void On_Swipe2Fingers (TouchSnapshot gesture){
		// Each swipe update moves the object to the world point the gesture gives for depth 5.
		targetObject.transform.position = gesture.ScreenToWorldAtDepth (5);
	}
	#endregion
}
