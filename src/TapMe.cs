/*
 * Gives the object a new random color each time a simple tap picks it. The tap handler is attached
 * on enable and detached on disable and destroy.
 */
using HedgehogTeam.EasyTouch;
using UnityEngine;

public class TapMe : MonoBehaviour
{
	private void UnsubscribeTap()
	{
		EasyTouch.On_SimpleTap -= OnSimpleTap;
	}

	public void SubscribeTap()
	{
		EasyTouch.On_SimpleTap += OnSimpleTap;
	}

	public void DisableTap()
	{
		UnsubscribeTap();
	}

	private void OnSimpleTap(TouchSnapshot gesture)
	{
		// The static event reaches every subscribed instance, so only the tapped object changes
		// color.
		if (gesture.pickedObject == gameObject)
		{
			gameObject.GetComponent<Renderer>().material.color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
		}
	}

	private void OnDestroy()
	{
		UnsubscribeTap();
	}

	private void OnEnable()
	{
		SubscribeTap();
	}

	private void OnDisable()
	{
		DisableTap();
	}
}
