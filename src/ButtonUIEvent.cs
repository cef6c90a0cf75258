/*
 * Shows button events on four UI text labels. Down, Press and Up each write text from
 * CipherStrings.Decrypt into their label, PressValue writes the given number, and ClearText blanks
 * a label 0.3 seconds later. Up schedules clearing for its own label and the Press and Value
 * labels. Down clears only its own label, so Press and PressValue text stays until the next Up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ButtonUIEvent : MonoBehaviour {
	public Text DownLabel;
	public Text PressLabel;
	public Text ValueLabel;
	public Text UpLabel;

	public void Down()
	{
		DownLabel.text =  CipherStrings.Decrypt( "ay9MhQbgPURtmBtLfbanW+/cCdBsO2Myx4G/tMIb8WB68DM6mHF95C7yIRMeC2q2gxiDuvQaZyAyJ8b/RMjhbUE0LCzUnQ04SUSC9MuQqyh4XqsmnbKoWBq76IMVBiF68ksmdrysn79slxktn394t96tMESENRV7EdGXfutg2dQ=", true);
		StartCoroutine (ClearText (DownLabel));
	}

	public void Up()
	{
		UpLabel.text =  CipherStrings.Decrypt( "XpEPTXRYwp3wEFlJ+1KbOGYT5HR7M7dFn9rSX6wkvNzsPWMSFLHENEO/jguhKNODGL3em9EmqO+9Xsm4B8yz0WGRnTIxVoKUSBnEwfUetOm0emRKT5H5LE8C/aMV8vyT9StUr1kMdQbpUYljKYH6O8ZEy1eZuZjcKnDM6P6qWS0=", true);
		StartCoroutine (ClearText (UpLabel));
		// Press and PressValue never start their own clear, so their labels are emptied here.
		StartCoroutine (ClearText (PressLabel));
		StartCoroutine (ClearText (ValueLabel));
	}

	public void PressValue(float value)
	{
		// float.ToString() formats with the current culture.
		ValueLabel.text = value.ToString();
	}

	/// <summary>
	/// Each call runs as its own coroutine, so on quick repeats an older timer can blank text
	/// written after it started.
	/// </summary>
	IEnumerator ClearText (Text label)
	{
		yield return new WaitForSeconds(0.3f);
		label.text = string.Empty;
	}

	public void Press()
	{
		PressLabel.text = CipherStrings.Decrypt("Trm3L7RgqzgjaGeXpCTDd8WK8RElmXoCBuMfS1qTp/lAQciGfQ+WjKvWHq/T5GxPvzYq05U9hlngV7yP0NWzXuS84ubCizj2Um7OQI4SI3tex8wlQgXjlveZ5E09BifG7SyOo2ehpw1a5r9QzuiF1HMvmeY6Udju6EJ0y3a06X4=", true);
	}
}
