/*
 * Mirrors the state of named ETCInput axes and controls onto four UI Text fields and lets UI
 * events switch those controls on or off. Each frame, Update calls UpdateButtonStates. While one
 * axis is held, that method shows a label and the live axis value, and blanks both when it is not.
 * On the frame an axis goes down or up, it writes a message into FirstMessageText or
 * SecondMessageText, and each such write starts a coroutine that blanks that field 0.3 seconds
 * later. The public Set methods take a bool and pass it straight to ETCInput for a named axis or
 * control. Every name is a string decoded by CipherStrings.Decrypt at each call.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ButtonInputUI : MonoBehaviour
{

	/// <summary>
	/// Runs the same held, down and up display steps as UpdateButtonStates, each against its own
	/// decoded axis name.
	/// </summary>
	private void RefreshButtonStates()
	{
		// GetAxisPressed is true on every frame the axis is held, so the label and value are
		// rewritten every frame and cleared on the first frame after release.
		if (ETCInput.GetAxisPressed(CipherStrings.Decrypt("loiPARpDEXpU6bJZUVWGjUejhuQbzUWJ0y+8QjBvAAWxTHI3q3z0YeXIKjgYXvkiY8KHisRuyhsTOmeU45HnfccS3Odebg02mVI8a4HEjUdp7EaCpx4DWrA/VdF/sDExYFx8aKw+PB+uVb86u+WvUVW+4DHveOgRHLhmK3M1CfU=", true)))
		{
			this.FirstLabel.text = CipherStrings.Decrypt("ImwZoAgv8onmxk6kbuipZFk1+lJCwQ7U2Krc3p4ddkBU11r3LgIyDYsPY6bMgV2a3tWlYE/LKp6xUITeeUFnQYMfHFCdEK0vi8zOcOyDKIePoppPj4MzGfpBS5Lcs+gjpJmOgGbvmfdBIvBfbkC4NPH7Xi60RuhJvEphCJwFqic=", true);
			// The float is formatted with the default ToString, so its decimal separator follows
			// the current culture.
			this.FirstValueText.text = ETCInput.GetAxisValue(CipherStrings.Decrypt("I5X8Uc/5yCel6Z+MhdfeRdt4R1l+SZ/6hJQVf/PVlKMMVevWB+2XjFwLz6E5xL3N2qrW2ZfkTnpvQL5VKG8qQfF6voIrV8/xRU0zmvC+SafmO8b8Hl+mKGgvJq7/u1uUAoaOx4b+Y/gWnE78et7XaXFwBXpHhHzXoJkSDm81dk4=", true)).ToString();
		}
		else
		{
			// Blanking both fields keeps the last value from staying on screen after the axis is
			// released.
			this.FirstLabel.text = string.Empty;
			this.FirstValueText.text = string.Empty;
		}
		// GetAxisDown and GetAxisUp are true for one frame only. The message stays visible
		// through the delayed clear instead.
		if (ETCInput.GetAxisDown(CipherStrings.Decrypt("gUuVwOvO5Syjkb6OP0eyQBY43r2BWAmC8RpXbYKNnStVy5MIy6f3t7gAk+xPgTRx2haDPerKBS1dHhtPulxYO+JSCFkZKQ364btqFy1IXjW1O2jeslsRLLI8LpLI56/CgIEnc33aN1faQ3pnkRDA/Tsjsq4cUx3fsfzj1tDrwt4=", true)))
		{
			this.FirstMessageText.text = CipherStrings.Decrypt("AwhgIdRfgtmofkaG5utLLZ40aKeSx8OdwQmRWbK72qe2RH7fjFSRB4bq1L7mTisng5/SB6BqkZjQCw0DBFBQgxuVKq2x2ZPghLBxTGxwZfAvnB3o7eaKuNExCRJ34MoNjvmQ34pv6kjR6f7Brtf+y05soO1t5b0Dzni0H+be0Zc=", true);
			// Each start is independent, so repeated presses each start their own clear.
			base.StartCoroutine(this.ClearTextRoutine(this.FirstMessageText));
		}
		if (ETCInput.GetAxisUp(CipherStrings.Decrypt("MG1GQob4E4sUWVAen1idpcU4vHXrje0+VlQFGjHW1b4p0J3KdQNQnJA7JtRi6fJPpOBNqJqh5htgyXZibYpYouWiDj18BuoPzJi6Xpl5+0uXuNYiyIkhqMkJjDxN/dgSxDqrtQ/R6IFx3xneVj6l0YbnR3dOdri+VNWHDTfQrN5=", true)))
		{
			this.SecondMessageText.text = CipherStrings.Decrypt("lKRCo25OWdtyYNgB3qq6Rrj71AUB6x0LLMTBKYLqdCa1Z/37pktWdcW84Lhcj1t36f2oRm2nx606p/YiOyX5GR/o22jZ7I0LXertmVYLqlcgvhDJ6o8BIePYE2HyludAw8t2nv13Vjlw/Cwhzpv0EKuDQpj3dTYwdQW5nos+ev5=", true);
			base.StartCoroutine(this.ClearTextRoutine(this.SecondMessageText));
		}
	}


	/// <summary>
	/// Waits 0.3 seconds of scaled game time, then blanks the given field. Coroutines are neither
	/// stored nor stopped, so each one clears the field 0.3 seconds after its own start, even if
	/// newer text was written in the meantime. With Time.timeScale at 0 the wait never ends, and
	/// the coroutine stops if this GameObject is deactivated.
	/// </summary>
	private IEnumerator ClearTextRoutine(Text textToClear)
	{
		yield return new WaitForSeconds(0.3f);
		textToClear.text = string.Empty;
	}


	/// <summary>
	/// Forwards the flag to ETCInput.SetControlActivated, not SetAxisEnabled, for the control named
	/// by the decoded string.
	/// </summary>
	public void SetFirstAxis(bool value)
	{
		ETCInput.SetControlActivated(CipherStrings.Decrypt("CZGIqFI+h1IqtryRS9V6+sd9fw8qXBhAu09QGFDdBxMezoI5QGXQB/lq6GR45NCfx9XZ9Z2RHhYts/QlzSGGLE47POI9YB9wFrriWHdKlk/wCXoqMzb/IqokMLMLPGxn9epVqUQi+xDGDxxwvoGOeOyWJnjYRg3opgWVtNEeeKM=", true), value);
	}


	/// <summary>
	/// Uses the same 0.3 second wait and clear as ClearTextRoutine, so a change to the delay needs
	/// making in both.
	/// </summary>
	private IEnumerator ClearTextRoutineAlt(Text textToClear)
	{
		yield return new WaitForSeconds(0.3f);
		textToClear.text = string.Empty;
	}


	/// <summary>
	/// Forwards the flag to ETCInput.SetAxisEnabled for the axis named by the decoded string.
	/// </summary>
	public void SetSecondAxis(bool value)
	{
		ETCInput.SetAxisEnabled(CipherStrings.Decrypt("fVrWk8HC5FoOfUg45N9cb9bMLgm95MVb05IozzzWuOovNS8+VFXeH1kENeapoZSAG7A/2ZvT87sutn+UZOHUHNyylobUhg5hG4zu1LWUR0nHX/DMl50eU1cJxUOC2YRHxe13648/OzaTi99cGzVpqwUY8O/u6iAPXSi4Xsfi/ao=", true), value);
	}

	/// <summary>
	/// Called from Update every frame. The three checks are independent, so a single frame can
	/// write both message fields and start two clear coroutines.
	/// </summary>
	public void UpdateButtonStates()
	{
		if (ETCInput.GetAxisPressed(CipherStrings.Decrypt("loiPARpDEXpU0bJZUVWGjUejhuQbzUWJ7y+8QjBvAAWxTHI0q2z2YeXIKjgYXvkiY6KHisRuyhsTOmeU96HnfccS3Odebg82mVI3a5HEjUdp0EaCpx4DWrA/VdF/sDExYFx9aKw+PB+uVb96u+WvUVW+8DHveOgRHLhmK7M9CfU=", true)))
		{
			this.FirstLabel.text = CipherStrings.Decrypt("ImwZoAgv6onmxk6kbuipZFk0+lJCwQ8U8Krc3p5ddkBU29r7LgIyDYsPY4bMgV1a6tWlYE/LKp0xUITeeUFnQYMfHFCdEK2vi4zOcOyDKIePoppPj7MzGfpBS9Lcs+gjpJmOgGbvmfdBIvBfbkC6NPH7Xi00RuhJvEphCJwFqic=", true);
			this.FirstValueText.text = ETCInput.GetAxisValue(CipherStrings.Decrypt("I0X4Uc/0yCel1Z+MhdfeRdt4R6l+SZ/7hJQVf/PVlKMMVevWB+6XjFwLz8E1xL4N2qrW6ZfkTnpvQL3VKG7qQfF8voIrV3/xRU1zmvC+SafmO6b2Hl+mKGgvJq1/u6uUAoaOx1b+Y/gWnE50et6XaXFwBXpHhHzXoJkSDm90dk0=", true)).ToString();
		}
		else
		{
			this.FirstLabel.text = string.Empty;
			this.FirstValueText.text = string.Empty;
		}
		// GetAxisDown is true only on the press frame, so one press writes FirstMessageText once
		// and starts one clear.
		if (ETCInput.GetAxisDown(CipherStrings.Decrypt("gUuVwOvO7Syjkb9OP2eyQBY65r7BWAmC3RpXbYKNnStVy3MIy5f5t8gAk+xPgTRx3haDPerKBS1dHhtPulxYO+JSCFkZKQ649btqFy0IXjW9O1jeslsRLLI9LpLI65/CgIEnc83aN8faQ5pnkRDA/Tsjsq8cUx9fsfzj7tDrwt8=", true)))
		{
			this.FirstMessageText.text = CipherStrings.Decrypt("AwhgIdRfgtmofkaG7utLLZ31aKeSx5OdwQmRWbK61qe4RH9fjFSRB2bq0L3mTisng3/SB0BqkZjQCw3DBFBQgxuVKq4x5ZPghLBxTGxwZfAvnB0o7eaKuNExCRJ89MoNjvmQ06pv0kjR7f7Brtf+y00soO4t2b8Dzni5H+be8Zc=", true);
			base.StartCoroutine(this.ClearTextRoutine(this.FirstMessageText));
		}
		// GetAxisUp is true only on the release frame, so SecondMessageText appears only after the
		// axis is let go.
		if (ETCInput.GetAxisUp(CipherStrings.Decrypt("MG2GQob7E4sUWVAen8idpcU7vHXrje8+VlQFGjHW2b6p7J1KdQNQnJA2JtRi5fJPpOBNqJqh8htgyXZibYpYouWiDj24BuoPzJi1Xpl0+0uXuNYiyIkhqMkJjDxN/dgSxDqrtQ/R6IFx4xneVj9l1YbnR7dOdri+VNWHDTfQrN0=", true)))
		{
			this.SecondMessageText.text = CipherStrings.Decrypt("lKRCo91OWdtyYNgB9qq7Rrj66AUB5x7LLMTBKYLqdCa2Z/58pktWdcW66Lhcj1t66f4oRm5nx879p/YiOyX2GR/o72jZ9I8LXertmVYLqlcgvhDJ2o3BIePYE8HyludAw0t6nv18Vjlw/Cwhzpv6EKuDQpj5dTYwdQW2nos+ev0=", true);
			base.StartCoroutine(this.ClearTextRoutine(this.SecondMessageText));
		}
	}


	/// <summary>
	/// Forwards the flag to ETCInput.SetAxisOverTime for the axis named by the decrypted string.
	/// </summary>
	public void setTimePush(bool value)
	{
		ETCInput.SetAxisOverTime(CipherStrings.Decrypt("ZYvAHXttkXZi6U/NIhbH9i2j+Vefmx6zTUJvLYFndLKx4KZd6BiQN8RlR4Ji4RTlW2ZtxPjwk2Ovd7chukS/ihihZ4MikmqQNAvPWKwp7f4tC4Sdx7guf6Et1lUEaJBBTS+b80dqWiYVD4TGX/8BJXydSvLsRfKnLZAZ5gB5Jj4=", true), value);
	}


	/// <summary>
	/// Forwards the flag to ETCInput.SetAxisEnabled, the same kind of call as SetSecondAxis but
	/// with its own name string.
	/// </summary>
	public void SetFirstButton(bool value)
	{
		ETCInput.SetAxisEnabled(CipherStrings.Decrypt("fVrWk0HC1FoOfUg21N4cb8bMLgm44MVb23IozzzWuOovNS2+VFXeH2kENeapoZSAG5A/5ZvT77sutn+UZOHUHNyylobUhg4hG2zu1LWUR2nHX/DMl22eU1cJxUOC5YRHxe68722/OzaTi88cGzVpqwUY5O/u0iAPXSi2Xsfi/ao=", true), value);
	}
	/// <summary>
	/// Forwards the flag to ETCInput.SetControlActivated, the same kind of call as SetFirstAxis but
	/// with its own name string.
	/// </summary>
	public void SetSecondButton(bool value)
	{
		ETCInput.SetControlActivated(CipherStrings.Decrypt("CZGIqFI+h8IqtryRS8V1+sd4fw8qXBhAu77QGFDdBxMezoI8QGXQB/lq5GR74NCfx5XZ0Z2RHhYts/QlzSGGLE42POI4YB7wFrriWHdKlk/wCXoqMzb/IqokMLMLPGxn0epVqUQi+xDGDxxwvoGOeOyWJnjYRg5opgWVtNEeeKM=", true), value);
	}

	/// <summary>
	/// Forwards the flag to ETCInput.SetAxisOverTime, as setTimePush does, but with its own name
	/// string.
	/// </summary>
	public void SetTimePushState(bool value)
	{
		ETCInput.SetAxisOverTime(CipherStrings.Decrypt("ZYvAHXttkXZi5U/NIhbH3i0j+Vefmx0zTUJvLYFndLKx1KZd5BiQN7RlR0Ji5RTlW3ZtxPjwk4Ovd2chukS/ihihZ6MikmqQNAvPWKwp6f1tC1Sdx6guf1Et7lUEaJBBTS+b86dqWiYVD4TGX/1BJXydSvLsRfKnLZAZ5gB0Jj3=", true), value);
	}

	/// <summary>
	/// Unity calls this once per frame while the component is enabled, which keeps the displayed
	/// state in step with input.
	/// </summary>
	private void Update()
	{
		UpdateButtonStates();
	}


	/// <summary>
	/// Assigned in the Inspector. The Text fields are written without null checks, so a missing
	/// reference throws a NullReferenceException on the first frame that touches it.
	/// </summary>
	public UnityEngine.UI.Text FirstMessageText;


	/// <summary>
	/// Shows a label only while the first axis is held, and is blank otherwise.
	/// </summary>
	public UnityEngine.UI.Text FirstLabel;


	/// <summary>
	/// Shows the held axis value as text, and is blank when the axis is not held.
	/// </summary>
	public UnityEngine.UI.Text FirstValueText;


	/// <summary>
	/// Shows the message written on axis release until ClearTextRoutine blanks it.
	/// </summary>
	public UnityEngine.UI.Text SecondMessageText;
}
