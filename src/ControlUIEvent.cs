/*
 * Drives a set of UI Text labels from outside calls, in two ways. The Show, Refresh and MoveStart
 * methods write a string from CipherStrings.Decrypt into one label and start ClearText, which
 * empties it 0.3 seconds later, while Move, SetMove and the position setters write a vector's
 * ToString and leave clearing to the status and enabled-state methods. The remaining public
 * setters only raise one of four bool flags, and RefreshTexts, run from Update each frame, shows
 * the matching label and lowers the flag, so that label is blanked again on the next frame.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ControlUIEvent : MonoBehaviour
{
	/// <summary>
	/// Each Text is public so Unity serializes it for assignment in the Inspector; one left
	/// unassigned throws NullReferenceException when its method runs, and ProfileText, NoteText,
	/// HeaderText and ResultText are written every frame by Update.
	/// </summary>
	public Text MoveStartText;

	public Text MoveText;

	public Text PositionText;

	public Text EnabledText;

	public Text ActionText;

	public Text StatusText;

	public Text DetailText;

	public Text TitleText;

	public Text ScoreText;

	public Text HintText;

	public Text ResultText;

	public Text ProfileText;

	public Text NoteText;

	public Text HeaderText;

	/// <summary>
	/// One-shot flags read and lowered by RefreshTexts: lPressFlag drives ProfileText and is raised
	/// by Down and RequestProfileRefresh; rPressFlag drives NoteText and is raised by MarkNoteDirty
	/// and RequestNoteRefresh.
	/// </summary>
	private bool lPressFlag;

	private bool rPressFlag;

	/// <summary>
	/// rpUsedJoystickFlag drives HeaderText (raised by SetHeaderDirty and Up); lpUsedJoystickFlag
	/// drives ResultText (raised by MarkResultDirty and RequestResultRefresh).
	/// </summary>
	private bool rpUsedJoystickFlag;

	private bool lpUsedJoystickFlag;

	private void Update()
	{
		RefreshTexts();
	}

	/// <summary>
	/// Each branch either fills its label and lowers the flag, or empties the label, so a flag
	/// raised before this frame's Update shows its text for exactly one frame; raising it twice in
	/// one frame has the same effect as once, and calling this method directly consumes any raised
	/// flags early.
	/// </summary>
	public void RefreshTexts()
	{
		if (lPressFlag)
		{
			ProfileText.text = CipherStrings.Decrypt("bPHZiowvNlQ8h371kn6mICC5oqeGfnYV8szs6hPHQ0DyIR472ZMCzomT0+ofQU9k2nDAo1g0cV9TQJvg18l7YaE3tKB36RkJPTUoXRhuQtPVRTxfSk6uoUeNJTX3/doLXsSoSrC4ecw+NlN8ahZIxuwLRicwPsdDdKAx55+3JS0=", true);
			lPressFlag = false;
		}
		else
		{
			ProfileText.text = string.Empty;
		}
		if (rPressFlag)
		{
			NoteText.text = CipherStrings.Decrypt("PdtE4Y1NZ7+gQYPEtJVZsb7/B2JVIq3JKxB9krGpUPEErM6CDToYYjXCz6O6g8KCvTz1biEEwUHSceTRSltTXpInA6+uYU26n8GKygZnlAW+ETWOJUKcIzSSn20Z7IO2ID0RNWiEe7/6B2hSyEMNNu9lUVJd+J/DcKiwv6V/ZhA=", true);
			rPressFlag = false;
		}
		else
		{
			NoteText.text = string.Empty;
		}
		if (rpUsedJoystickFlag)
		{
			HeaderText.text = CipherStrings.Decrypt("mpCScx1kLyW5UsvlsLpAudBPP1vEUt9q2agL/cdH+h2O0m33PFXN0pDDiq73d1RIPKNbO6juElxt2Ealw6CcmDzILDkaHLLY5iUMEZD99Ji9fmnjZUNbbd1f9bAow59ti/UeufdGHDUS8zGi9N7qM/28xKjOK10KvyhJBsZUG4A=", true);
			rpUsedJoystickFlag = false;
		}
		else
		{
			HeaderText.text = string.Empty;
		}
		if (lpUsedJoystickFlag)
		{
			ResultText.text = CipherStrings.Decrypt("cPI6lmfJ30aU+TeLxw7fXvjB0dP4tgBPBFbPOg5AIr7DKyYoZCjYB282/VGD4zmv6ctZhp/Pf+kC677gdtu8GzoDSCjDm2c1ms4COg8To57kAU4ciRDdDVjF2BDakaljNzIEVs0Umb19GVpIE+Rc6srXwSxmcQaHaNUcMPjlJUY=", true);
			lpUsedJoystickFlag = false;
		}
		else
		{
			ResultText.text = string.Empty;
		}
	}

	public void ShowStatus()
	{
		StatusText.text = CipherStrings.Decrypt("dQumlEtLBrQ7gkAS0PXKyhO0k3piAi8Hbg0EmIDZgDGZC1HM4MWyWKHaD0amaRNmzu6hwagcySli88HkogdTm2T3/bvTyUYYDrO5uIgB1m1kwaE8p5NBx6Bn0G2v/oupIgX1m3TexdrudzUk0hOtrgOzs5rNZnPd83/0w+JgN+I=", true);
		// MoveText and PositionText are cleared here too, since Move, SetMove and the position
		// setters never schedule their own clear.
		StartCoroutine(ClearText(StatusText));
		StartCoroutine(ClearText(MoveText));
		StartCoroutine(ClearText(PositionText));
	}

	public void Move(Vector2 move)
	{
		// Stays until a status or enabled-state call schedules a clear.
		MoveText.text = move.ToString();
	}

	public void SetPosition(Vector2 rPos)
	{
		PositionText.text = rPos.ToString();
	}

	public void ShowTitle()
	{
		TitleText.text = CipherStrings.Decrypt("epoXl8vfnyXlt4tV80Uk6dsDlAI1RwudYsLCPbfRfuAYQVhz3A18fbg8eueXJXTEFSF3N475iLDFEJba3Krk8l4UICRfe1+42Gzg3yd12YKJXvLQ0+I2t3xqjTrXXBf65OzmRNbcOf3eQLmcPVUjYJe0MaVeXDJIl7cBvT/21lI=", true);
		StartCoroutine(ClearText(TitleText));
	}

	public void ShowAction()
	{
		ActionText.text = CipherStrings.Decrypt("LcXNjNSQ96UARDgzwvln/56iGZphxi+74k1MCvzF2MPzoLCYXK9bLYRJsQgV7dWH/dFpTBhntlvgeMdeBAAz2liYPipIGezCRmeA9Dhsxh7PvplfLC2TJ5JcWO1JOpkg/KWPytGH1k3Z042KcOCUZXKniSlGEiz7I5293USSNQI=", true);
		StartCoroutine(ClearText(ActionText));
	}

	public void SetHeaderDirty()
	{
		// Only marks the label; the text appears at the next RefreshTexts.
		rpUsedJoystickFlag = true;
	}

	public void MarkResultDirty()
	{
		lpUsedJoystickFlag = true;
	}

	public void SetPositionValue(Vector2 rPos)
	{
		PositionText.text = rPos.ToString();
	}

	public void ShowPosition()
	{
		// Writes ScoreText, not PositionText.
		ScoreText.text = CipherStrings.Decrypt("e3hqyo9xPErx6kz70O3s2oawzSpAw+SxaO6pANXqb+xWe/dSMrPC+tpVFJCKvjGn/Lo43oc2clF8nx5AuoFq39XBtZqniHHo8ndQ6JQJd21gMXt2ntcyETL9PIUyOzQZWfMVDApyGwPez17Nzf7LnZcsLDSxKihMVCkLMnBBJU4=", true);
		StartCoroutine(ClearText(ScoreText));
	}

	public void RequestResultRefresh()
	{
		lpUsedJoystickFlag = true;
	}

	public void Down()
	{
		lPressFlag = true;
	}

	public void ShowHint()
	{
		HintText.text = CipherStrings.Decrypt("LpucvWXI4vPcVPZgT6h8RM2ZVYMMKE40NzvWz3y8bOWGjDjgrt0JfDUlNwnk8wCuMF55K+/b7iVd8vBn7uVSWURPXN4yGK1S21ZM/zDM0SXdboqFKWkKbGs7G50nNKKITYMzRmFuGgazdxe4nanrdPwDO0XaGiiCgyWoXCUCwV5=", true);
		StartCoroutine(ClearText(HintText));
	}

	public void ShowDetail()
	{
		DetailText.text = CipherStrings.Decrypt("i5odv5nCgVdYfLQcgs/goNucWEXVUuDIvaCuG59yaxitVDPqFLVDdJwghtSnr64qEQf9jPF+vZlPKhcW8UiBYGEUguEQU5D30elLWUfiu9zqvXNCyylzpJdAdkXPnGu/+YIIueDksTbRPRY6yovnGd600jSSRDngkHyD2/CBTT4=", true);
		StartCoroutine(ClearText(DetailText));
	}

	public void MoveStart()
	{
		MoveStartText.text = CipherStrings.Decrypt("M+EL+Zi3QBqSG+bqOzei/ZivqJM1k+vjaqO58wQDSP1RMqlmzKsjEdBPRSgX6IhmWRodU+GE1nqfiqz+7QPyw25fU47c14ySsr5gv8aAZz5KgqLGh0E2+a53Arz5cyhM1shCr7WidPJ/fC30AGSTVpwHukfSL0rbYGqoknrjPbg=", true);
		StartCoroutine(ClearText(MoveStartText));
	}

	public void ShowMoveStart()
	{
		// Shares MoveStartText with MoveStart, so whichever call is last shows its text.
		MoveStartText.text = CipherStrings.Decrypt("M+EL+Zi5QBqSG+bqOzei/ZivqJM0k+vjaqO72wQDSP5RMqlmzKsjEdBPRSgX8IhmWRodU+GE8nqfiqz+8QPyw12fU30c31ySsr1gv6aAZz4KgqLGh2E4+a04Arz6cyhM3shCr2WidPJ/fC17AGSTVpwHukfSL0rbYGqoknrjPbg=", true);
		StartCoroutine(ClearText(MoveStartText));
	}

	public void SetMove(Vector2 move)
	{
		MoveText.text = move.ToString();
	}

	public void RefreshTitle()
	{
		TitleText.text = CipherStrings.Decrypt("epoXl2vfnyXlt9tV02Uk4dsDlAI3RwudYsLCPbfRfuAYQVhz5A74fbg7eueXJXTEFSF0N784iLDFEJba1Krk0l0UICRfe9+23Gzg5yd89YKJXvLQ1+I3t3xqjTrXXBf58OzmRNbcOf3eQLmcPVUjYJe4MaVeXDJIl4cBvT/27lI=", true);
		StartCoroutine(ClearText(TitleText));
	}

	public void Up()
	{
		rpUsedJoystickFlag = true;
	}

	public void MarkNoteDirty()
	{
		rPressFlag = true;
	}

	public void ShowHintFlash()
	{
		// Shares HintText with ShowHint.
		HintText.text = CipherStrings.Decrypt("LpucvWXI6vPcVPZgT0h6RM3ZVYMMKE12NzvWz9y0bOWGjDjgrt2JfDUlNwnk7wCuMF51K+/b8iVd3vBn9uVSWURPXN0yGK9S41ZM/zDM7SXdboqFKWkKbGs8G28nNKKITYMzRmFuGgazdxe6nanrdPwDO7XaGiiCgyWoXCUCwV8=", true);
		StartCoroutine(ClearText(HintText));
	}

	public void ShowEnabledState()
	{
		// This tests the Text component's enabled flag, not whether its GameObject is active; when
		// it is disabled nothing is written and no clears are scheduled.
		if (EnabledText.enabled)
		{
			EnabledText.text = CipherStrings.Decrypt("kNkTNzIRrHHw/uraZQmBh52iDVGbWh1tnPwLYPHftNSn1AAn4xUMY2NqlbyNVJy8WMFH6t4wDm5oSsGNJab7KbUkvkggbW43xs2l6lZyyTN/6zTle2/33rQG+MJV3IBtl1bw6G1bJ31SA4h7nthKtvB+r6JyxmYeYh07Lrzd8FQ=", true);
			StartCoroutine(ClearText(EnabledText));
			StartCoroutine(ClearText(StatusText));
			StartCoroutine(ClearText(MoveText));
			StartCoroutine(ClearText(PositionText));
		}
	}

	public void RequestProfileRefresh()
	{
		lPressFlag = true;
	}

	public void ShowPositionValue()
	{
		ScoreText.text = CipherStrings.Decrypt("e6hqyo5xPErx8kz10O5s7oawzSpAw+SxaO5pANXqb+xWe/dSMrPC+tpVFJCKvjGn/Lo43oc7clF8nx6AuoFq14XBtZqniHHo3ndQ0JQJd01gMXt8ntcyETL2PIUyOzQZWfMVDApyGwPez15Nzf2LnZcsLDSxKihMVCkLMnBBJU2=", true);
		StartCoroutine(ClearText(ScoreText));
	}

	public void RefreshEnabledState()
	{
		if (EnabledText.enabled)
		{
			// Same guard and clears as ShowEnabledState.
			EnabledText.text = CipherStrings.Decrypt("kNkTNzIRrHHw/uraZQmBh84iDVGbWh4tnPwLYPHftNSn3AAn9xUMY6NqlbyNVJy9WMFH8t0wDm9oSsGNJab8KbUkvkggbW08xs1l9lZyyTN/4zTle4/28rQG+MJV3IBtl8bw9G8bJ12SA3h5nthKtvB+r3JyxmYeYh43Lrzd8FQ=", true);
			StartCoroutine(ClearText(EnabledText));
			StartCoroutine(ClearText(StatusText));
			StartCoroutine(ClearText(MoveText));
			StartCoroutine(ClearText(PositionText));
		}
	}

	public void RefreshDetail()
	{
		DetailText.text = CipherStrings.Decrypt("i5odv8nCgVdYfLQcgs/goNucWEXVUuDIvaCuG70yaxitVDPqFLVDdJwghtSnr68qEQf0jPF+vZlPKhcW3UiBYGEUguEQU7D45elLWUfiu5zqvXNCyylzpJdAdkXPnGu/+YIIueDksTbRPRY4yovnGd672jSSRDngkHyD3/CBTT0=", true);
		StartCoroutine(ClearText(DetailText));
	}

	public void RefreshAction()
	{
		ActionText.text = CipherStrings.Decrypt("LcXNjNSQ51UARDgzwvln/21iGZphxi+47k0MCvzF5MPzoLCYXK2bLYRJsQgV0dWH/dFpTBhntlvgeMdeBAAz6liYPipIGezCRmeA6Dhsxh3PvplfLC2TJ4JcWO3JOpkg/KWPytGH5k2Z244KcOCUZXKniSlGEiz0I0180USSNQI=", true);
		StartCoroutine(ClearText(ActionText));
	}

	public void RequestNoteRefresh()
	{
		rPressFlag = true;
	}

	public void ShowStatusAgain()
	{
		StatusText.text = CipherStrings.Decrypt("dQumlEtLBrQ1gkAS8PXKyhO1k3piAi3Hbg6EmIDZgDGZC3HM7MWyWKHaD2amaRNmzu5hwagcySli99HkogdTm1T6/bvTyUYYDrO9uIgB6m4kwaE0p2NBx9Bn7G5v/oupIgX5m4TexdrudzUk0hOtrgOzs4rNZnPd98/7w+JgN+I=", true);
		StartCoroutine(ClearText(StatusText));
		StartCoroutine(ClearText(MoveText));
		StartCoroutine(ClearText(PositionText));
	}

	/// <summary>
	/// Every call runs as its own coroutine and none is cancelled, and WaitForSeconds counts scaled
	/// time, so at Time.timeScale 0 the clear waits until time resumes; if the GameObject is
	/// deactivated the coroutine stops and the label keeps its text.
	/// </summary>
	private IEnumerator ClearText(Text textToClear)
	{
		// Example: a label set at 0.0 s and again at 0.2 s is emptied at 0.3 s by the first
		// coroutine, only 0.1 s after the second write, and the second coroutine empties it once
		// more at 0.5 s.
		yield return new WaitForSeconds(0.3f);
		textToClear.text = string.Empty;
	}
}
