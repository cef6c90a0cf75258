/*
 * Bakes a Gradient into a width-by-one texture, destroying the texture the caller's reference held
 * before replacing it.
 */
using UnityEngine;

public static class GradientTextureUtility {
   public static void RebuildGradientTexture(int width, Gradient gradient, ref Texture2D texture) {
      if (texture) {
         Object.Destroy(texture);
      }

      texture = new Texture2D(width, 1);
      texture.SetPixel(0, 0, gradient.Evaluate(0.0f));
      // With width 5, the pixels sample the gradient at 0, 0.25, 0.5, 0.75 and 1.
      for (int x = 1; x < width - 1; x++) {
         texture.SetPixel(x, 0, gradient.Evaluate(x / (float)(width - 1)));
      }
      texture.SetPixel(width - 1, 0, gradient.Evaluate(1f));
      texture.Apply();
   }
}
