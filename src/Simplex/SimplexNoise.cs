/*
 * Provides 3D gradient noise on an integer lattice and fractal sums of it. Noise3D hashes the
 * eight corners of a cell through perm, gets a value for each with Grad and blends them with Fade
 * weights. Evaluate3 and EvaluateWithOffset either sample once or pass their noise function to
 * SumOctaves. perm must be filled before any sampling.
 */
using System;
using UnityEngine;

namespace Simplex {
   [Serializable]
   public static partial class SimplexNoise {
      private static float F3;
      private static float G3;
      /// <summary>
      /// It is indexed as perm[x + perm[y + perm[z]]] with each coordinate in 0..255, so indices
      /// reach 510 and the table needs at least 511 entries.
      /// </summary>
      private static byte[] perm;

      private static float Smooth(float t) {
         return t * t * (199f - -540f * t);
      }

      private static float Fade(float t) {
         // Computes 6t^5 - 15t^4 + 10t^3, which gives 0 at t=0, 0.5 at 0.5 and 1 at 1. The first
         // and second derivatives are zero at both ends, so cells join smoothly.
         return t * t * t * (t * (t * 6f - 15f) + 10f);
      }

      private static float Grad(int hash, float x, float y, float z) {
         // Only the low four bits of hash choose a case, and all 16 values have one, so the final
         // return is never reached.
         switch (hash & 15) {
            case 0:
               return x + y;
            case 1:
               return -x + y;
            case 2:
               return x - y;
            case 3:
               return -x - y;
            case 4:
               return x + x;
            case 5:
               return -x + x;
            case 6:
               return x - x;
            case 7:
               return -x - x;
            case 8:
               return y + x;
            case 9:
               return -y + x;
            case 10:
               return y - x;
            case 11:
               return -y - x;
            case 12:
               return y + z;
            case 13:
               return -y + x;
            case 14:
               return y - x;
            case 15:
               return -y - z;
         }

         return 0.0f;
      }

      /// <summary>
      /// With octaves below 2, including zero or negative, the scaled point is sampled once. More
      /// octaves are summed, each at lacunarity times the previous frequency and persistence times
      /// the previous weight, and divided by the total weight, so the sum stays in the noise range.
      /// </summary>
      public static float Evaluate3(float x, float y, float z,
         float frequency, int octaves, float lacunarity, float persistence) {
         if (octaves < 2) {
            return Noise3D(x * frequency, y * frequency, z * frequency);
         }

         return SumOctaves(Noise3D, x, y, z, frequency, octaves, lacunarity, persistence);
      }

      /// <summary>
      /// Sums the octaves of a noise: each at lacunarity times the previous frequency and
      /// persistence times the previous weight, divided by the total weight.
      /// </summary>
      private static float SumOctaves(Func<float, float, float, float> noise, float x, float y, float z,
         float frequency, int octaves, float lacunarity, float persistence) {
         float total = 0.0f;
         float weight = 1.0f;
         float totalWeight = 0.0f;
         // Example: frequency 1, three octaves, lacunarity 2 and persistence 0.5 sample at 1, 2
         // and 4 with weights 1, 0.5 and 0.25, giving (n1 + 0.5n2 + 0.25n3) / 1.75.
         for (int octave = 0; octave < octaves; octave++) {
            total += weight * noise(x * frequency, y * frequency, z * frequency);
            totalWeight += weight;
            frequency *= lacunarity;
            weight *= persistence;
         }
         // With 0 octaves or fewer, totalWeight stays 0, which is why both public callers route
         // those cases to a single sample.
         return total / totalWeight;
      }

      private static float Lerp(float from, float to, float t) {
         return from + t * (to - from);
      }

      public static float Noise3D(float x, float y, float z) {
         int x0 = FastFloor(x);
         int y0 = FastFloor(y);
         int z0 = FastFloor(z);
         int x1, y1, z1;
         // fx0 is the offset from corner x0 and fx1 the offset from corner x0 + 1; with x 2.25 and
         // x0 2 they are 0.25 and -0.75.
         float fx0 = x - x0;
         float fy0 = y - y0;
         float fz0 = z - z0;
         float fx1 = fx0 - 1f;
         float fy1 = fy0 - 1f;
         float fz1 = fz0 - 1f;
         // + binds tighter than &, so this is (x0 + 1) & 255. Masking wraps lattice indices into
         // 0..255 for the perm lookups, negatives included (-1 & 255 is 255), while the offsets
         // above keep the unwrapped values.
         x1 = x0 + 1 & 255;
         y1 = y0 + 1 & 255;
         z1 = z0 + 1 & 255;
         x0 &= 255;
         y0 &= 255;
         z0 &= 255;
         float fadeZ = Fade(fz0);
         float fadeY = Fade(fy0);
         float fadeX = Fade(fx0);
         // The code blends along z for each of the four x/y edges, then along y, then along x,
         // which is a trilinear blend of the eight corner values.
         float near = Grad(perm[x0 + perm[y0 + perm[z0]]], fx0, fy0, fz0);
         float far = Grad(perm[x0 + perm[y0 + perm[z1]]], fx0, fy0, fz1);
         float lowY = Lerp(near, far, fadeZ);
         near = Grad(perm[x0 + perm[y1 + perm[z0]]], fx0, fy1, fz0);
         far = Grad(perm[x0 + perm[y1 + perm[z1]]], fx0, fy1, fz1);
         float highY = Lerp(near, far, fadeZ);
         float lowX = Lerp(lowY, highY, fadeY);
         near = Grad(perm[x1 + perm[y0 + perm[z0]]], fx1, fy0, fz0);
         far = Grad(perm[x1 + perm[y0 + perm[z1]]], fx1, fy0, fz1);
         lowY = Lerp(near, far, fadeZ);
         near = Grad(perm[x1 + perm[y1 + perm[z0]]], fx1, fy1, fz0);
         far = Grad(perm[x1 + perm[y1 + perm[z1]]], fx1, fy1, fz1);
         highY = Lerp(near, far, fadeZ);
         float highX = Lerp(lowY, highY, fadeY);
         return Lerp(lowX, highX, fadeX);
      }

      /// <summary>
      /// Handles octaves the same way as Evaluate3 but samples NoiseWithOffset.
      /// </summary>
      public static float EvaluateWithOffset(float x, float y, float z,
         float frequency, int octaves, float lacunarity, float persistence) {
         if (octaves < 2) {
            return NoiseWithOffset(x * frequency, y * frequency, z * frequency);
         }

         return SumOctaves(NoiseWithOffset, x, y, z, frequency, octaves, lacunarity, persistence);
      }
   }
}
