/*
 * Shows touch feedback on the object and on a child TextMesh. A touch start sets a random color,
 * and a held touch shows the elapsed time. On release, the color from Start is restored and a
 * fixed message is written. OnEnable subscribes before Start runs, but the down and up handlers
 * use the cached fields.
 */
using HedgehogTeam.EasyTouch;
using UnityEngine;

public class TouchMe : MonoBehaviour
{
	private TextMesh textMesh;

	private Color startColor;

	public void SubscribeTouch()
	{
		EasyTouch.On_TouchStart += OnTouchStart;
		EasyTouch.On_TouchDown += OnTouchDown;
		EasyTouch.On_TouchUp += OnTouchUp;
	}

	private void OnTouchStart(TouchSnapshot gesture)
	{
		if (gesture.pickedObject == gameObject)
		{
			RandomizeColor();
		}
	}

	private void RandomizeColor()
	{
		gameObject.GetComponent<Renderer>().material.color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
	}

	public void CacheTouchComponents()
	{
		// Searches this object first, then its children.
		textMesh = GetComponentInChildren<TextMesh>();
		// Saved before any randomizing so OnTouchUp can restore it.
		startColor = gameObject.GetComponent<Renderer>().material.color;
	}

	public void DisableTouch()
	{
		UnsubscribeTouch();
	}

	private void OnTouchUp(TouchSnapshot gesture)
	{
		if (gesture.pickedObject == gameObject)
		{
			// Undoes the random color from OnTouchStart.
			gameObject.GetComponent<Renderer>().material.color = startColor;
			textMesh.text = CipherStrings.Decrypt("CtZGwaANMazVeSsbzku6QdVM0xK94kGhFmCaxF/gxLT4PHZ9xSvm4RohKeuijbnGDzYtwO5oC1gKv08veRu3upF73p9y5J+RpIIZtjcsVtBrRO78uPdSn8ou5n7QxpUBeZhNDjXyIZi4O+190FdN5w1vPN9JUzqO0Jfqp2Qpmaw=", true);
		}
	}

	private void UnsubscribeTouch()
	{
		EasyTouch.On_TouchStart -= OnTouchStart;
		EasyTouch.On_TouchDown -= OnTouchDown;
		EasyTouch.On_TouchUp -= OnTouchUp;
	}

	private void OnDestroy()
	{
		UnsubscribeTouch();
	}

	private void OnTouchDown(TouchSnapshot gesture)
	{
		if (gesture.pickedObject == gameObject)
		{
			// Runs while the touch is held, rewriting the text with elapsed time formatted by a
			// decrypted format string.
			textMesh.text = CipherStrings.Decrypt("N6Mj7T8x5vchnIFcXmvP6uDqo/04rA7r7mYQCKLehtTSVrVrnpPGWhU/uw3FThbLREjHWmUK6OQnRS18LdCYp6VGd/OdC/Azv39MHURvEA0jLUUuqmA6TveoYujMFUhEXGWM2ww8BszXz0qX9pOFn2R631c7Kv1iiNkc5CAAbRk=", true) + gesture.elapsedTime.ToString(CipherStrings.Decrypt("Q5SNcDjYwZfb13HCMJqbaeNS1289pPvMw1G1LYBcjtNr5SlveehJ0w3WHP7Yf7Nk2fDtBzmrdxJDQgUfZ3UIW7Hde12ZLJ28gczrLL+S3hyAhy+iKrBpcgEY0N0rNirNCErychMj2gQU4QiOAiRxkzPpaWMbmDS3Mlmdop4xJZI=", true));
		}
	}

	private void OnEnable()
	{
		SubscribeTouch();
	}

	private void OnDisable()
	{
		DisableTouch();
	}

	private void Start()
	{
		// Fills textMesh and startColor, which OnTouchDown and OnTouchUp need before they handle a
		// touch.
		CacheTouchComponents();
	}
}
