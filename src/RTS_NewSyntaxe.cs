using HedgehogTeam.EasyTouch;
using UnityEngine;

public class RTS_NewSyntaxe : MonoBehaviour {
	//Selection
	GameObject selection;

	// Gestures in world space
	public void HandleGestures(){
			TouchSnapshot touch = EasyTouch.current;

			// Select the picked object
			if (touch.Type == EasyTouch.GestureType.Tap && touch.PickedObject != null && touch.PickedObject.name == CipherStrings.Decrypt("kbg07+pkASWD53B/fpCzZ+AxbgFQtdHbfcGt7Rkpok+9nHpxIz0Odg7FsAt8HVU7mDNxIbu4PPda2uMfTWTtlh8LfCQtE4QEhXmKU24GGouwB/tYVplhy+LA67A/8cJDtP943ETgAylePBhnEhatThwx8auCkSAnzgV0R2x6KOU=", true)) {
				// Restores the previous selection's color before replacing it; the first tap has
				// none to restore.
				UnselectObject ();
				selection = touch.PickedObject;
				selection.GetComponent<Renderer>().material.color = Color.red;
				// Translate the object up
				transform.Translate (Vector2.up, Space.World);
			}

			// One-finger swipe moves this object
			if (touch.Type == EasyTouch.GestureType.Swipe && touch.touchCount == 1 ) {
				// Dividing by the screen size makes a full-width swipe move one unit at any
				// resolution.
				transform.Translate(Vector3.left * touch.deltaPosition.x / Screen.width);
				transform.Translate(Vector3.back * touch.deltaPosition.y / Screen.height);
			}      
		
		if (touch.Type == EasyTouch.GestureType.Pinch) {
			// modify the camera fov	
			Camera.main.fieldOfView +=  touch.deltaPinch * 10 * Time.deltaTime;
		}
		
		if (touch.Type == EasyTouch.GestureType.Twist) {
			// Rotate
			transform.Rotate( Vector3.up * touch.twistAngle);
		}
	}

	/// <summary>
	/// Restores the default color of the selected object; the selection field itself stays set.
	/// </summary>
	private void UnselectObject(){
		if(selection!=null){
			selection.GetComponent<Renderer>().material.color = new Color(0.23529411764705882f,0.5607843137254902f,0.788235294117647f);

		}
		

	}

	// Use this for initialization
	void Start () {
		ResetSelection ();
	}
	
	// Update is called once per frame
	void Update () {
		HandleGestures ();

	}

	public void ResetSelection(){
        
		selection = null;
	}    
}
