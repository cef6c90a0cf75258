using UnityEngine;
using UnityEngine.UI;

public static class RectExtensions {
	public static RectTransform GetRectTransform (this Component component) {
		return component.transform as RectTransform;
	}

	/// <summary>
	/// Equal fromMin and fromMax divide by zero; e.g. 5 in 0..10 maps to 50 in 0..100.
	/// </summary>
	public static float Remap(this float value,
		float fromMin, float fromMax, float toMin,
		float toMax)
		// OldRange (Max-Min)
	{   // NewRange (NewMax- NewMin)
		// ((OldValue - OldMin) / OldRange) * NewRange + NewMin
		return (value - fromMin) / (fromMax - fromMin) * (toMax - toMin) + toMin;
	}
}
