using UnityEngine;

/// <summary>
/// On-screen touchpad: each axis is the finger's movement in this frame, in screen pixels; 0 while the finger
/// rests or is up.
/// </summary>
public class ETCTouchPad : ETCBase
{
	public ETCAxis axisX = new ETCAxis("Horizontal");
	public ETCAxis axisY = new ETCAxis("Vertical");

	protected override void UpdateControl()
	{
		Vector2 delta = touchDelta;
		touchDelta = Vector2.zero;
		UpdateAxes(axisX, axisY, delta);
	}
}
