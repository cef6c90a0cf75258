/*
 * Writes a float into the Text component on this GameObject, formatted by a format string decoded
 * at each call.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderText : MonoBehaviour
{

	/// <summary>
	/// GetComponent runs on every call, and the text assignment throws if no Text is attached.
	/// Number formatting follows the current culture.
	/// </summary>
	public void SetText(float value)
	{
		base.GetComponent<Text>().text = value.ToString(CipherStrings.Decrypt("UJttssFOWf2HbQyQhyfJ/ItHLJe0kTqaIwM81HJ4NI8OXhZiiYD23Q9182WPnWfcJEx/zvsodeOuXfVebwFB6zVV6fWcuc+BrVj2fyo+ckRY5Ba8rlJhMAhvXAFLbUxjtr1/8ItKRxoXHstL5dn2tHy9uEXDhq5gZ8EiuMfWfDw=", true));
	}
	public void SetTextAlternate(float value)
	{
		base.GetComponent<Text>().text = value.ToString(CipherStrings.Decrypt("UJttssFOWf7HbQyQhyfJ/ItHLJe3kTqaIwM54HJ0NI8OXhZiiYD33Q1374WPnWfcJEx/zvsodeOuXfVebwFB4zVV0fWcuc+BrVj1fyo+ckRY5Ba4rlJhMAhvXAFLbUxjtr6/0ItKRxoXHstL0dn5tHy1uEXDhq7gZ5EiuMfWfDw=", true));
	}
}
