/*
 * Writes hint text and pointer positions into three UI Text labels. Each hint method also starts a
 * coroutine that blanks the affected labels 0.3 seconds later. The position methods only write
 * ValueLabel, which stays set until a bottom-hint method schedules it to be cleared.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TouchPadUIEvent : MonoBehaviour
{
	/// <summary>
	/// These are public, so Unity serializes them. Every method dereferences them directly, so they
	/// must be assigned before use.
	/// </summary>
	public Text TopLabel, ValueLabel;
	public Text BottomLabel;

	public void ShowTopHint ()
	{
		TopLabel.text = CipherStrings.Decrypt ("Vl2H8vzMjleN9pD5l53QqHM9YbgQvq8WLqaOeahjZt3wMuWolCMPTGbfBk9Zf6c/e6mrcoD5m6k9a2f/Gqe1/9eye/koXrvcamb7k7GMB0gZXrGNxo0OhSql/PNHqhcextVSG9faf5+OGnIjFRfxnJl0d3Qk6RmY8wjeV6bsbhs=", true);

		StartCoroutine (ClearText (TopLabel));
	}

	public void ShowPointerPosition (Vector2 position)
	{
		ValueLabel.text = position.ToString ();
	}

	public void ShowBothHints ()
	{
		BottomLabel.text = CipherStrings.Decrypt ("RvO9DcoyCgW1fjjXQ3QnPsbS+rbJrGpfNtL2gyEJDig6ZCxWZ+ZinGRrn9EShnPO1d9O8IVjgEKxiAmioMHgMHlEZ+icq5JImsiKCGne2jO9R4FuhaxG6nrV+SpikbP9XuMxzf/5rjFze2FVFZK9JDy3G9hdSDRwkcCtEdiIUSE=", true);

		StartCoroutine (ClearText (BottomLabel));
		StartCoroutine (ClearText (ValueLabel));
	}

	/// <summary>
	/// Each call starts its own coroutine with no cancellation of earlier ones. If ShowTopHint runs
	/// at 0 s and again at 0.2 s, the first coroutine still clears the label at 0.3 s, only 0.1 s
	/// after the second text appeared.
	/// </summary>
	IEnumerator ClearText (Text textToClear)
	{
		yield return new WaitForSeconds (0.3f);
		textToClear.text = string.Empty;
	}


	/// <summary>
	/// Produces the same result as ShowPointerPosition, writing the position's ToString output to
	/// ValueLabel.
	/// </summary>
	public void ShowPointerPositionAgain (Vector2 position)
	{
		ValueLabel.text = position.ToString ();
	}

	public void ShowTopHintAlt ()
	{
		TopLabel.text = CipherStrings.Decrypt ("Vl7H7vzMjleN0pD6l45QqHM7YbgQvq6WLqaOeahjZt6wMuWolCMPTGbfBk3Zf3c/e8mrcoD1m8k4a0f/Gqe0/3eye/koXrvcamb8k0GMB0gZXrGNxo2OhSql/PNHqhcextVSG5faf0+OGnIjFRfxnJl8d1Qk6RmY8wjeV6bsbhs=", true);

		StartCoroutine (ClearText (TopLabel));
	}

	public void ShowBottomHints ()
	{
		BottomLabel.text = CipherStrings.Decrypt ("RvO0DcoyCgW0fjjXQ6QnPsbS+rbJrGpfNtL4gyEJDig6ZCxWZ+ZinGRrn6EShnPO8d3O1IVjgEKxiAmioMHgMHlEZ+icq8JImsiKCGne4jO6R8FuhaxG4nrV+SpikbP1XuMxzf/4rjFze4FVFZK6JDy3G7hdSDRwkcCtEdiIUSE=", true);

		StartCoroutine (ClearText (BottomLabel));
		StartCoroutine (ClearText (ValueLabel));
	}
}
