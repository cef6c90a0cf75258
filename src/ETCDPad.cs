using UnityEngine;

/// <summary>
/// On-screen directional pad: each axis is -1, 0 or 1 by the direction of the finger from the centre. With
/// TwoAxis only the nearer of the four main directions counts; FourAxis adds the diagonals.
/// </summary>
public class ETCDPad : ETCBase
{
	public ETCAxis axisX = new ETCAxis("Horizontal");
	public ETCAxis axisY = new ETCAxis("Vertical");

	protected override void UpdateControl()
	{
		Vector2 raw = Vector2.zero;
		if (isOnTouch && touchPosition != Vector2.zero)
		{
			float step = dPadAxisCount == DPadAxisCount.FourAxis ? 45f : 90f;
			float angle = Mathf.Round(Mathf.Atan2(touchPosition.y, touchPosition.x) * Mathf.Rad2Deg / step) * step * Mathf.Deg2Rad;
			raw = new Vector2(Mathf.Round(Mathf.Cos(angle)), Mathf.Round(Mathf.Sin(angle)));
		}
		UpdateAxes(axisX, axisY, raw);
	}
}
