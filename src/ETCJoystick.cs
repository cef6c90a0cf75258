using UnityEngine;

/// <summary>
/// On-screen joystick: a drag from its centre gives each axis the offset over the joystick's radius (-1..1)
/// and moves the thumb; on release the thumb recentres.
/// </summary>
public class ETCJoystick : ETCBase
{
	public ETCAxis axisX = new ETCAxis("Horizontal");
	public ETCAxis axisY = new ETCAxis("Vertical");
	/// <summary>Turn-and-move speed, set through ETCInput.SetTurnMoveSpeed.</summary>
	public float tmSpeed = 10f;
	public RectTransform thumb;

	protected override void UpdateControl()
	{
		float radius = this.GetRectTransform().rect.width / 2f;
		Vector2 offset = isOnTouch ? Vector2.ClampMagnitude(touchPosition, radius) : Vector2.zero;
		if (thumb != null) thumb.anchoredPosition = offset;
		UpdateAxes(axisX, axisY, offset / radius);
	}
}
