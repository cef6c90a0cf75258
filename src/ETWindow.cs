using UnityEngine;
using HedgehogTeam.EasyTouch;


/// <summary>
/// Panel that comes to the front and follows the finger, driven by EasyTouch events rather than
/// Unity UI pointer handlers.
/// </summary>
public class ETWindow : MonoBehaviour {
	bool m_isSelect = false; // internal member of the class

	// At the destroy
	void OnDestroy(){
		// Unsubscribe
		EasyTouch.On_TouchDown -= On_TouchDown;
		EasyTouch.On_TouchStart -= On_TouchStart;
	}

	void OnDisable(){
		OnDestroy();
	}

	/// <summary>
	/// Used for drag on ugui element
	/// </summary>
	/// <param name="touch"></param>
	void On_TouchDown(TouchSnapshot touch){
		// Verify if the gameobject touched is this gameObject or is a children
		if (touch.isOverUIElement) {
			if (touch.pickedUIElement == this.gameObject || touch.pickedUIElement.transform.IsChildOf (this.transform)) {
				if( m_isSelect ){
					// Adds the finger's movement since the previous update.
					transform.position += (Vector3)touch.deltaPosition;	
				}
			}
		}
	}
	/// <summary>
	/// Used to select this gameobject when a finger starts touching it or one of its children
	/// </summary>
	/// <param name="touch"></param>
	void On_TouchStart( TouchSnapshot touch){
		// Cleared on every new touch, so a drag moves this panel only when that same touch started
		// on it.
		m_isSelect = false;
		// Verify if the gameobject touched is this gameObject or is a children
		if (touch.isOverUIElement) {
			if (touch.pickedUIElement == this.gameObject || touch.pickedUIElement.transform.IsChildOf (this.transform)) {
				// The last sibling is drawn over the other panels.
				transform.SetAsLastSibling ();
				m_isSelect = true;
				
			}
		}
	}

	/// <summary>
	/// Used to subscribe the events
	/// </summary>
	void OnEnable() {
		RegisterTouchHandlers ();
	}

	/// <summary>
	/// Subscribe at the events
	/// </summary>
	public void RegisterTouchHandlers(){
		// Subscribe
		EasyTouch.On_TouchDown += On_TouchDown;
		EasyTouch.On_TouchStart += On_TouchStart;
	}
}
