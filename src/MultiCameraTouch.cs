/*
 * Shows in a UI text which object a touch picked and through which camera, and clears it when the
 * touch lifts. Handlers are attached to EasyTouch's static touch events only while the component
 * is enabled.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;
using UnityEngine.UI;

public class MultiCameraTouch : MonoBehaviour {

	public Text StatusText;

	void On_TouchDown (TouchSnapshot gesture)
    {
        // A touch that picks nothing leaves the previous text as it was. pickedCamera is read only
        // when an object was picked.
        if (gesture.pickedObject != null)
        {
            StatusText.text = CipherStrings.Decrypt("bE7Uplm/NEAh0apxP7ngClaWWPp18pl5BNy2MN4jiOe48lVlOgVhGJYTnXggNc/sWRJnDgu1e+gZ2kng0ESiRVx4WkbTbJvRhxbbbHljp3Jfmlv/R2FhfTq9C8+icNUn7xfFniGhqBaJ23WpAo+K7vXxYzq9OdNmpayJ0YZk0TQ=", true) + gesture.pickedObject.name + CipherStrings.Decrypt("E1Kg22QZpRNheiQgAb7rPprpNgaWEo6UI4jBuT6OA8l6q3VBToTDL0AoyQQYbZcxU4rIT7+KkomUEJ1uFqS+ArRZ3FtjizurQbT3zDcNhS/hsc9NhEOsMRC0Y6fK/N3W/zyX1jhayBsBFJhSaoDpCb72RWaV6kyCKt49Np5aoZ0=", true) + gesture.pickedCamera.name;
        }
    }

	void On_TouchUp (TouchSnapshot gesture)
    {
        StatusText.text = string.Empty;
    }
	
	/// <summary>
	/// Handlers are removed on disable and destroy, so each enable adds one subscription.
	/// </summary>
	public void SubscribeTouchEvents ()
	{
		EasyTouch.On_TouchDown += On_TouchDown;
		EasyTouch.On_TouchUp += On_TouchUp;
	}
	
	void OnDestroy(){
		EasyTouch.On_TouchDown -= On_TouchDown;
		EasyTouch.On_TouchUp -= On_TouchUp;
	}

	void OnDisable(){
		// Shares OnDestroy's removal. Removing a handler that is already gone does nothing, so a
		// destroy after a disable is harmless.
		OnDestroy();
	}

	#region Event management : for enable and disable feature
	void OnEnable(){
		SubscribeTouchEvents();
	}
	#endregion

}
