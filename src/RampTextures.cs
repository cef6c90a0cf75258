/*
 * Bakes a Gradient or AnimationCurve into a width-by-1 texture that replaces the caller's texture
 * through the ref parameter; curve values go into alpha over black.
 */
using System;
using UnityEngine;

public static class RampTextures
{
	public static void BakeGradient(int width, Gradient gradient, ref Texture2D texture)
	{
		if (texture)
		{
			// Frees the previous texture before the reference is overwritten.
			UnityEngine.Object.Destroy(texture);
		}
		texture = new Texture2D(width, 1);
		texture.SetPixel(0, 0, gradient.Evaluate(0f));
		texture.SetPixel(width - 1, 0, gradient.Evaluate(1f));
		for (int x = 1; x < width - 1; x++)
		{
			// Interior pixels sample at x/width, so width 4 samples 0, 0.25, 0.5, then 1.
			texture.SetPixel(x, 0, gradient.Evaluate((float)x / width));
		}
		texture.Apply();
	}

	public static void BakeCurve(int width, AnimationCurve curve, ref Texture2D texture)
	{
		if (texture)
		{
			UnityEngine.Object.Destroy(texture);
		}
		texture = new Texture2D(width, 1);
		// With width 1, the next line overwrites this pixel with the value at 1.
		texture.SetPixel(0, 0, new Color(0f, 0f, 0f, curve.Evaluate(0f)));
		texture.SetPixel(width - 1, 0, new Color(0f, 0f, 0f, curve.Evaluate(1f)));
		for (int x = 1; x < width - 1; x++)
		{
			float alpha = curve.Evaluate((float)x / width);
			texture.SetPixel(x, 0, new Color(0f, 0f, 0f, alpha));
		}
		texture.Apply();
	}
}
