using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// On-screen button: its axis is 1 while held (ramping up when value over time is on), and it shows its pressed
/// sprite and colour while held.
/// </summary>
public class ETCButton : ETCBase
{
	[System.Serializable] public class FloatEvent : UnityEvent<float> { }

	public ETCAxis axis = new ETCAxis("Button");
	public Sprite normalSprite;
	public Sprite pressedSprite;
	public Color normalColor = Color.white;
	public Color pressedColor = Color.white;

	public UnityEvent onDown = new UnityEvent();
	public UnityEvent onPressed = new UnityEvent();
	public FloatEvent onPressedValue = new FloatEvent();
	public UnityEvent onUp = new UnityEvent();

	protected override void UpdateControl()
	{
		axis.UpdateAxis(isOnTouch ? 1f : 0f, isOnTouch, ETCAxis.AxisState.None, ETCAxis.AxisState.None);
		axis.DoDirectAction();
		switch (axis.axisState)
		{
			case ETCAxis.AxisState.Down:
				ShowPressed(true);
				onDown.Invoke();
				break;
			case ETCAxis.AxisState.Press:
				onPressed.Invoke();
				onPressedValue.Invoke(axis.axisValue);
				break;
			case ETCAxis.AxisState.Up:
				ShowPressed(false);
				onUp.Invoke();
				break;
		}
	}

	void ShowPressed(bool pressed)
	{
		Image image = GetComponent<Image>();
		if (!image) return;
		image.sprite = pressed ? pressedSprite : normalSprite;
		image.color = pressed ? pressedColor : normalColor;
	}
}
