/*
 * Shows touch status in a UI text element. Enabling the component subscribes its handlers to
 * EasyTouch's static events, and disabling or destroying it removes them. On touch down it writes
 * a message that depends on whether a UI element, a scene object or nothing was picked. Hovering a
 * UI element shows a message with that element's name, and any touch up clears the text.
 * statusText must be assigned, because every handler writes to it.
 */
using UnityEngine;
using UnityEngine.UI;
using HedgehogTeam.EasyTouch;

public class GlobalEasyTouchEvent : MonoBehaviour {

	public Text statusText;

	//Subscribe to events
	public void SubscribeGestureEvents() {

		// The static events keep a reference to this component, so each handler added here is
		// removed again in OnDestroy.
		EasyTouch.On_TouchDown += EasyTouch_On_TouchDown;
		EasyTouch.On_TouchUp += EasyTouch_On_TouchUp;
		EasyTouch.On_OverUIElement += EasyTouch_On_OverUIElement;
		EasyTouch.On_UIElementTouchUp += EasyTouch_On_UIElementTouchUp;

	}

	// At the destroy
	void OnDestroy(){
		// Unsubscribe
		EasyTouch.On_TouchDown -= EasyTouch_On_TouchDown;
		EasyTouch.On_TouchUp -= EasyTouch_On_TouchUp;

		EasyTouch.On_OverUIElement -= EasyTouch_On_OverUIElement;
		EasyTouch.On_UIElementTouchUp -= EasyTouch_On_UIElementTouchUp;
	}

	/// <summary>
	/// OnEnable subscribes again, so each enable attaches the handlers once.
	/// </summary>
	void OnDisable(){
		OnDestroy();
	}

	private void EasyTouch_On_TouchDown (TouchSnapshot gesture) {

		// As first sibling, the text is drawn behind the other children of its parent.
		statusText.transform.SetAsFirstSibling ();

		// Later checks overwrite earlier ones. With a picked UI element, only the first message
		// applies. With nothing picked, the second applies. With a scene object away from UI, the
		// third applies.
		if (gesture.pickedUIElement != null) {
			statusText.text = CipherStrings.Decrypt ("kmBbb4OMRgNTIkMTlaHNci2wI/mE3Qvut3PamUfm4iLsNWjxFvOWQsWrFEMPP7cNajPVwojnhCi4ndtmRCojmUHjH0WtjL79mFB6Gs/4ZFm54hqZCxFOEZSEeBfzDFgodKcntZp9JI40u2FSUkbVO8fM0X2r3bfMxqA/CRfAnJw=", true) + gesture.pickedUIElement.name + CipherStrings.Decrypt ("XYUdKp5Z9PalD/LiBzDcwHLutq8KRPp48tcVK32PS8pmR3u5wGx9bl2SxjU/dzX1JvWXUzlYHiEoXDG5fvSMh+VmF34O5ltGNoK4YpsbDppE78yvafpDuh8+vs3z+wMowtZZV4pN62q90CKStIiOlDpnALmB94MnlJlLz/U+WCg=", true);
		}

		if (!gesture.isOverUIElement && gesture.pickedObject==null) {
			statusText.text = CipherStrings.Decrypt ("M0NMoINrAWGThcMLYIGf2OEVZBVnBgaesfcpZJFHyQEseKB6o4kDd7Hui0nmRihdybFmrtzT36PDsG1hdko8lH5nzIqHZAWmKAzFEVzJLd7G4vvYbQNHR1abRnB6lWQ7Bi4Y8HfIZTH6Nq+Ee2q/ASgTFRNGSTyPcHn6WOCQLEM=", true);
		}
		if (gesture.pickedObject!=null && !gesture.isOverUIElement) {
			statusText.text = CipherStrings.Decrypt ("nf+kgwmz7ZQJlB21uwAv+Xj8vUmnH4SP8LERrYbUepYbu//E2GjiyOSD0mDlyDhpa/CXHH50JWAvlognDEFPOr0G4boqZQ5rnsOY88379rh62YzcWLrNeOsn+GXFP8GJ7qBHDY+6Fw5tiuhnE6evNEekZc7rZSujWsCShGg0NA0=", true);
		}
	}

	void EasyTouch_On_OverUIElement (TouchSnapshot gesture){
		// The element's name sits between two decrypted strings.
		statusText.text = CipherStrings.Decrypt ("Ew7K0HVoR5MvFbA4FCAmnLcrvCpBz7RUf2mjN+DrpbnS3QMnOk7e9SsMyuDTzUJtdOHH4HIvStKXkM4O0J/p6W0VdWx40O01Eb2wygb9mgFWwd07GyqzKBKNFD2/4C5sIEyvVEujwQMtlJ5K81MSTqXbFQ2LatFvJmxlubg9y+o=", true) + gesture.pickedUIElement.name + CipherStrings.Decrypt ("a0x59YDV7nEuWGX/m+MsvS6M2BRNmYNgsq5ZzVKjDNlzk0B4pxHjgkNIYss/EsN4eI7ILgJgcRDfRM3mzY3rURUMpyDTydBy5c53PQYbUjkPC9cqHT5deh6nrEo/1qb6sMY2DfzFJj7XGa1U2ftDw9qOPYQHmYErhxsoB+Nfw3s=", true);
	}

	void EasyTouch_On_UIElementTouchUp (TouchSnapshot gesture){
		statusText.text = string.Empty;
	}

	private void EasyTouch_On_TouchUp (TouchSnapshot gesture) {
		statusText.text = string.Empty;
	}

    void OnEnable()
    {
        SubscribeGestureEvents();
    }
}
