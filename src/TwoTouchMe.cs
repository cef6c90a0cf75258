using UnityEngine;
using HedgehogTeam.EasyTouch;

/// <summary>
/// Recolors this object while two fingers touch it, shows the time held in a child TextMesh,
/// and restores the first color on release or cancel.
/// </summary>
public class TwoTouchMe : MonoBehaviour
{

	private TextMesh text;
	private Color startColor;

	#region MonoBehaviour CallBacks
	
	// Intit the subscription to the 2fingers touch event when the activity is enabled.
	void OnEnable () {
		RegisterTouchHandlers ();
	}
	
	// Unsubscribe the 2fingers touch event when the activity is disabled.
	void OnDisable()
	{
		UnregisterTouchHandlers();
	}
	
	void Start()
	{
		// The color is cached once here, after OnEnable has already subscribed; an event before
		// Start would find text null and startColor unset.
		CacheComponents();
	}
	#endregion
	
	#region Test functions
	public void CacheComponents()
	{
		text = GetComponentInChildren<TextMesh>();
		// Saved so that touch-up can restore it after SetColor replaces it.
		startColor = gameObject.GetComponent<Renderer>().material.color;
	}
	
	// Subscribe the 2fingers touch event.
	public void RegisterTouchHandlers(){
		EasyTouch.On_TouchStart2Fingers += On_TouchStart2Fingers;
		EasyTouch.On_TouchDown2Fingers += On_TouchDown2Fingers;
		EasyTouch.On_TouchUp2Fingers += On_TouchUp2Fingers;
		EasyTouch.On_Cancel2Fingers += On_Cancel2Fingers;
	}
	
	// Unsubscribe 2fingers event.
	public void  UnregisterTouchHandlers(){
		UnsubscribeEvent2();
	}
	
	void OnDestroy()
	{
		UnsubscribeEvent2();
	}
	
	void UnsubscribeEvent2(){
		EasyTouch.On_TouchStart2Fingers -= On_TouchStart2Fingers;
		EasyTouch.On_TouchDown2Fingers -= On_TouchDown2Fingers;
		EasyTouch.On_TouchUp2Fingers -= On_TouchUp2Fingers;
		EasyTouch.On_Cancel2Fingers -= On_Cancel2Fingers;
	}
	
	// Event start
	void On_TouchStart2Fingers (TouchSnapshot gesture){
		if( gesture.pickedObject == gameObject){
			SetColor();
		}
	}
	
	// Event on gameObject with touch down
	void On_TouchDown2Fingers (TouchSnapshot gesture){
		if( gesture.pickedObject == gameObject){
			// Refreshed on every touch-down frame while the object stays selected.
			text.text = CipherStrings.Decrypt("HxjUJLewl3U3DNXdqrAa2nvUOuVZe7VQxBnDeYCFfK8qbCiJS99aWABah/VhZXmnyw/KbhBQSltVmaX+I8WL+0Cl/YmPoPDzsUfgKwkb8oMMiB71uxImkrFw9gWS0FZM5yKLVoR+eKw87WBC2fsStdLHRYXGTGeQsWEziI43Kmo=", true) + 
				gesture.elapsedTime.ToString(CipherStrings.Decrypt("SjqcKfMJttYgVUpqaoO1VbxmiFnCsqHsfoBXy2M86xJqM7EgEky49NgH1H9TXQtBAxHGI+1BbV4bk9neP9PJcXDQPGL4MZ7dVE1uFYL+E+cnS6AXtOqnmm3l3ASQF5h26lukh+dlJHQjo9Cw1X27aKZCRi+6/cSD169/KRVNNxs=", true));
		}
	}
	
	// Event on gameObject with touch up
	void On_TouchUp2Fingers (TouchSnapshot gesture){
		if( gesture.pickedObject == gameObject){
			gameObject.GetComponent<Renderer>().material.color = startColor;
			text.text = CipherStrings.Decrypt("E2GS5YGJPFkBN9KGQmQk/fCLcwVpwEezJEntJuLvNJn8+QbEzFRxJB2mylFB06dXsR4aThWML7b9K59/29+T2Gms7WXradRlADRPW19dG21Az2+BwfjCy3xeYIJhbw4K2G9yq8Y+vbMJrb9nMiIOVDGsHv+JXsFDTfV33hf5qZE=", true);
		}
	}
	
	// Set randoma color
	void SetColor()
	{
		gameObject.GetComponent<Renderer>().material
			.color = new Color(Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f));
	}
	
	// Gesture cancel
	void On_Cancel2Fingers(TouchSnapshot gesture)
	{
		// A cancelled gesture is treated as a release, so the color and text reset the same way.
		On_TouchUp2Fingers(gesture);
	}
	#endregion
}
