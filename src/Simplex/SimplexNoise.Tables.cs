namespace Simplex {
   public static partial class SimplexNoise {
      /// <summary>
      /// Ken Perlin's reference permutation, stored twice so that an index of up to 511 needs no
      /// wrapping.
      /// </summary>
      private static readonly byte[] permutation = {
         151, 160, 137, 91, 90, 15, 131, 13, 201, 95, 96, 53, 194, 233, 7, 225, 140, 36, 103, 30, 69, 142,
         8, 99, 37, 240, 21, 10, 23, 190, 6, 148, 247, 120, 234, 75, 0, 26, 197, 62, 94, 252, 219, 203, 117,
         35, 11, 32, 57, 177, 33, 88, 237, 149, 56, 87, 174, 20, 125, 136, 171, 168, 68, 175, 74, 165, 71,
         134, 139, 48, 27, 166, 77, 146, 158, 231, 83, 111, 229, 122, 60, 211, 133, 230, 220, 105, 92, 41,
         55, 46, 245, 40, 244, 102, 143, 54, 65, 25, 63, 161, 1, 216, 80, 73, 209, 76, 132, 187, 208, 89,
         18, 169, 200, 196, 135, 130, 116, 188, 159, 86, 164, 100, 109, 198, 173, 186, 3, 64, 52, 217, 226,
         250, 124, 123, 5, 202, 38, 147, 118, 126, 255, 82, 85, 212, 207, 206, 59, 227, 47, 16, 58, 17, 182,
         189, 28, 42, 223, 183, 170, 213, 119, 248, 152, 2, 44, 154, 163, 70, 221, 153, 101, 155, 167, 43,
         172, 9, 129, 22, 39, 253, 19, 98, 108, 110, 79, 113, 224, 232, 178, 185, 112, 104, 218, 246, 97,
         228, 251, 34, 242, 193, 238, 210, 144, 12, 191, 179, 162, 241, 81, 51, 145, 235, 249, 14, 239, 107,
         49, 192, 214, 31, 181, 199, 106, 157, 184, 84, 204, 176, 115, 121, 50, 45, 127, 4, 150, 254, 138, 236,
         205, 93, 222, 114, 67, 29, 24, 72, 243, 141, 128, 195, 78, 66, 215, 61, 156, 180
      };

      static SimplexNoise() {
         // Skew and unskew factors of the 3D simplex grid: (sqrt(4) - 1) / 3 and (1 - 1/sqrt(4)) / 3.
         F3 = 1f / 3f;
         G3 = 1f / 6f;
         perm = new byte[512];
         for (int i = 0; i < 512; i++) {
            perm[i] = permutation[i & 255];
         }
      }

      /// <summary>
      /// Floors toward negative infinity, so -0.5 gives -1 and -1 gives -1.
      /// </summary>
      private static int FastFloor(float x) {
         int i = (int)x;
         return x < i ? i - 1 : i;
      }

      /// <summary>
      /// 3D simplex noise: the point is skewed onto the simplex grid, and each of the four corners of
      /// its simplex adds its gradient times a radial falloff of the offset from that corner. The
      /// factor 20 keeps the sum within -1..1 for the gradients Grad gives.
      /// </summary>
      private static float NoiseWithOffset(float x, float y, float z) {
         float s = (x + y + z) * F3;
         int i = FastFloor(x + s);
         int j = FastFloor(y + s);
         int k = FastFloor(z + s);
         float t = (i + j + k) * G3;
         float x0 = x - (i - t);
         float y0 = y - (j - t);
         float z0 = z - (k - t);
         // The second and third corners step along the axes in order of the offsets' size.
         int i1, j1, k1, i2, j2, k2;
         if (x0 >= y0) {
            if (y0 >= z0) { i1 = 1; j1 = 0; k1 = 0; i2 = 1; j2 = 1; k2 = 0; }
            else if (x0 >= z0) { i1 = 1; j1 = 0; k1 = 0; i2 = 1; j2 = 0; k2 = 1; }
            else { i1 = 0; j1 = 0; k1 = 1; i2 = 1; j2 = 0; k2 = 1; }
         } else {
            if (y0 < z0) { i1 = 0; j1 = 0; k1 = 1; i2 = 0; j2 = 1; k2 = 1; }
            else if (x0 < z0) { i1 = 0; j1 = 1; k1 = 0; i2 = 0; j2 = 1; k2 = 1; }
            else { i1 = 0; j1 = 1; k1 = 0; i2 = 1; j2 = 1; k2 = 0; }
         }
         i &= 255;
         j &= 255;
         k &= 255;
         return 20f * (Corner(perm[i + perm[j + perm[k]]], x0, y0, z0)
            + Corner(perm[i + i1 + perm[j + j1 + perm[k + k1]]], x0 - i1 + G3, y0 - j1 + G3, z0 - k1 + G3)
            + Corner(perm[i + i2 + perm[j + j2 + perm[k + k2]]], x0 - i2 + 2f * G3, y0 - j2 + 2f * G3, z0 - k2 + 2f * G3)
            + Corner(perm[i + 1 + perm[j + 1 + perm[k + 1]]], x0 - 1f + 3f * G3, y0 - 1f + 3f * G3, z0 - 1f + 3f * G3));
      }

      private static float Corner(int hash, float x, float y, float z) {
         float t = 0.6f - x * x - y * y - z * z;
         if (t < 0f) {
            return 0f;
         }
         t *= t;
         return t * t * Grad(hash, x, y, z);
      }
   }
}
