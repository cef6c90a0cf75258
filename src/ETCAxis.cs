using System;
using UnityEngine;

/// <summary>
/// One axis of an on-screen control. Each frame its control hands it the raw input, and the axis turns it
/// into its value and state with its settings, then moves its direct transform where one is set.
/// </summary>
[Serializable]
public class ETCAxis
{
	public enum DirectAction { Rotate, Translate }
	public enum AxisInfluence { X, Y, Z }
	/// <summary>
	/// None is the rest state. Down and Up last one frame and Press holds; beyond the threshold a stick axis goes
	/// through the Down state of its direction, then holds its Press state.
	/// </summary>
	public enum AxisState { None, Down, Press, Up, DownUp, DownDown, DownLeft, DownRight, PressUp, PressDown, PressLeft, PressRight }

	public string name;
	public bool enable = true;
	public bool invertedAxis;
	public float axisValue;
	public float axisSpeedValue;
	public float speed = 1f;
	public float gravity;
	public float deadValue = 0.1f;
	public float axisThreshold = 0.5f;
	public bool isEnertia;
	public float inertia = 0.1f;
	public float inertiaThreshold = 0.1f;
	public bool isAutoStab;
	public float autoStabSpeed = 90f;
	public float autoStabThreshold = 1f;
	public bool isClampRotation;
	public float minAngle = -45f;
	public float maxAngle = 45f;
	public bool isValueOverTime;
	public float overTimeStep = 1f;
	public float maxOverTimeValue = 1f;
	public Transform directTransform;
	public DirectAction directAction = DirectAction.Rotate;
	public AxisInfluence axisInfluenced = AxisInfluence.X;
	public AxisState axisState;

	public ETCAxis(string axisName)
	{
		name = axisName;
	}

	/// <summary>
	/// rawValue is the control's input, isOnTouch whether a finger holds it. downNegative and downPositive are
	/// the Down states of the axis's two directions (DownLeft/DownRight, DownDown/DownUp); a button passes None.
	/// </summary>
	public void UpdateAxis(float rawValue, bool isOnTouch, AxisState downNegative, AxisState downPositive)
	{
		bool held = enable && isOnTouch;
		float value = held ? rawValue : 0f;
		if (invertedAxis) value = -value;
		if (Mathf.Abs(value) < deadValue) value = 0f;
		if (held && value != 0f && isValueOverTime)
			value = Mathf.Sign(value) * Mathf.Min(Mathf.Abs(axisValue) + overTimeStep * Time.deltaTime, maxOverTimeValue);
		// Released, the value falls back to rest at the gravity rate, or at once without gravity.
		axisValue = held || gravity <= 0f ? value : Mathf.MoveTowards(axisValue, 0f, gravity * Time.deltaTime);
		// With inertia the speed value follows the value smoothly, and settles to 0 under the inertia threshold.
		if (isEnertia && inertia > 0f)
		{
			axisSpeedValue = Mathf.Lerp(axisSpeedValue, axisValue * speed, Time.deltaTime / inertia);
			if (axisValue == 0f && Mathf.Abs(axisSpeedValue) < inertiaThreshold) axisSpeedValue = 0f;
		}
		else
		{
			axisSpeedValue = axisValue * speed;
		}

		bool rest = axisState == AxisState.None || axisState == AxisState.Up;
		if (!held)
		{
			axisState = rest ? AxisState.None : AxisState.Up;
		}
		else if (downPositive != AxisState.None && Mathf.Abs(axisValue) > axisThreshold)
		{
			AxisState down = axisValue > 0f ? downPositive : downNegative;
			AxisState press = down + (AxisState.PressUp - AxisState.DownUp);
			axisState = axisState == down || axisState == press ? press : down;
		}
		else
		{
			axisState = rest ? AxisState.Down : AxisState.Press;
		}
	}

	/// <summary>
	/// Turns or moves the direct transform about the influenced axis by the speed value per second; a turn is
	/// held between the clamp angles and, at rest, eased back to 0 by auto-stabilisation.
	/// </summary>
	public void DoDirectAction()
	{
		if (directTransform == null) return;
		int i = (int)axisInfluenced;
		Vector3 direction = Vector3.zero;
		direction[i] = axisSpeedValue * Time.deltaTime;
		if (directAction == DirectAction.Translate)
		{
			directTransform.Translate(direction);
			return;
		}
		directTransform.Rotate(direction);
		if (!isClampRotation && !isAutoStab) return;
		Vector3 angles = directTransform.localEulerAngles;
		float angle = Mathf.DeltaAngle(0f, angles[i]);
		if (isAutoStab && axisValue == 0f)
		{
			angle = Mathf.MoveTowards(angle, 0f, autoStabSpeed * Time.deltaTime);
			if (Mathf.Abs(angle) < autoStabThreshold) angle = 0f;
		}
		if (isClampRotation) angle = Mathf.Clamp(angle, minAngle, maxAngle);
		angles[i] = angle;
		directTransform.localEulerAngles = angles;
	}
}
