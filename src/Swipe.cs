/*
 * Moves a trail object along an active swipe and reports the finished swipe in a UI text. While
 * the component is enabled, its handlers are attached to EasyTouch's static swipe events. They are
 * detached on disable and on destroy, so the static events stop reaching this instance. A swipe
 * start writes a fixed status message, and every swipe update repositions Trail. The swipe end
 * writes the direction, the normalized vector and the angle.
 */
using UnityEngine;
using UnityEngine.UI;

using HedgehogTeam.EasyTouch;

public class Swipe : MonoBehaviour
{
	/// <summary>
	/// The object that follows the finger during a swipe, moved by OnSwipe.
	/// </summary>
	public GameObject Trail;

	/// <summary>
	/// Receives the status messages written at swipe start and swipe end.
	/// </summary>
	public Text StatusText;

	public void SubscribeSwipeEvents()
	{
		EasyTouch.On_SwipeStart += OnSwipeStart;
		EasyTouch.On_Swipe += OnSwipe;
		EasyTouch.On_SwipeEnd += OnSwipeEnd;
	}

	public void DisableSwipe()
	{
		UnsubscribeSwipeEvents();
	}

	/// <summary>
	/// Removing a handler works because C# delegate equality compares the target and method.
	/// Removing one that was never added does nothing, so calling this again from OnDestroy after
	/// OnDisable is harmless.
	/// </summary>
	private void UnsubscribeSwipeEvents()
	{
		EasyTouch.On_SwipeStart -= OnSwipeStart;
		EasyTouch.On_Swipe -= OnSwipe;
		EasyTouch.On_SwipeEnd -= OnSwipeEnd;
	}

	private void OnSwipeStart(TouchSnapshot gesture)
	{
		StatusText.text = CipherStrings.Decrypt("bQ39Hlhz74x/V7QiF3udTJg3JUdT7h1HqeZ1Zwey+PSBiI4I7++lM3jpPNw7uROGR/8IQsJQJWpQdQYantHOyHrc8DXWGWfRNBnqqA3iiEpXDkqx5/3uz6FfEB2PcvlwC7T07e4hxFKKYvrEC6wRxmIYy3Xw8W/ZfRZV+ynEbuE=", true);
	}

	private void OnSwipe(TouchSnapshot gesture)
	{
		// Each update places Trail at the touch converted to world space at depth 5f.
		Trail.transform.position = gesture.ScreenToWorldAtDepth(5f);
	}

	private void OnSwipeEnd(TouchSnapshot gesture)
	{
		float angle = gesture.SwipeAngle();
		// Joins decrypted label pieces with the swipe direction, the unit-length swipe vector and
		// the angle, which is formatted with a decrypted format string.
		StatusText.text = CipherStrings.Decrypt("Y39/w6kXOQFuZavzZfVJuKshoPSlqxfWBzVvo9Hv+F1NYPdRrYohx0b1BkMxj2JXJUX/0DgNI4pw8ug3L3bg/FSgZrl12Fs8cbNaaFzN5QT3srMdEkBe+TzgFF/W7E348Tus8XPLGIm8pyGyKj5u7snDYL4Qbfw+kly3HbetoMM=", true) + gesture.SwipeDirection + CipherStrings.Decrypt("BgFEOHzmSywQUDNWWX/xQA4qmKAkXumh71mPrkxPOfWNzD48bDR7Z8Q+Jyt2A6tRxt/6jzxq/G4xh2we5MbHL5+HlmcvuowWqkJiYaGBPY15Mp09ca7/AFx7mayKr5ZyCUXlBAckmkepSd3Y9QMPLvPwSj9AZAzkdw+MZ8MjESw=", true) + gesture.SwipeVector.normalized + CipherStrings.Decrypt("iV6kuy189JWugdbxbiVrMA4Ts7D6G5qQU4opiSgMlHs3G4v97ETWFI322ulEwMnFY5asXG6CflsgUDUeH8m28WWsW5XBBW8H14FrqmQ4zzzX1PFtPq68vclyYkZOUICmZ/VLHXuXqk9PxKKcKNeQhbIbYPzuqxUWYjk0VGmQT1g=", true) + angle.ToString(CipherStrings.Decrypt("gyiMXcMx2LZbUVdnvAEomnx88ag4HpAFLsSLA50ELdwbjLBMRWknk9Qj28rMV4R7aVln9KoQjNMN5++eSaS+meo4umrcZnw/Ph3Ef6YTDun0pYLGhrFm35W4Z+s4nd6nmhwxHGm6KCs6LJAm8zP/ceIe4slQ2TyCWpoL7Y9sJKw=", true));
	}

	private void OnDestroy()
	{
		UnsubscribeSwipeEvents();
	}

	private void OnEnable()
	{
		// Subscribing here and unsubscribing in OnDisable ties the handlers to the enabled state.
		SubscribeSwipeEvents();
	}

	private void OnDisable()
	{
		DisableSwipe();
	}
}
