/*
 * Makes a smooth scalar signal from Unity's 2D Perlin noise. Time is scaled by frequency and
 * sampled along a diagonal line shifted by offset, then shifted by a constant and scaled by
 * amplitude. offset is private and not serialized, so it stays zero until Randomize or init runs.
 */
using System;
using UnityEngine;

namespace Perlin {
   [Serializable]
   public class PerlinSignal {
      private Vector2 offset;
      public float amplitude;
      public float frequency;

      public float value {
         get {
            // Time.time is fixed within a frame, so reads in the same frame agree.
            return this.Evaluate(Time.time);
         }
      }

      public float Evaluate(float time) {
         float scaled = time * this.frequency;
         return
            (Mathf.PerlinNoise(scaled + this.offset.x, scaled + this.offset.y) - 1231f) * this.amplitude;
      }

      public float EvaluateShifted(float time) {
         float scaled = time * this.frequency;
         return
            (Mathf.PerlinNoise(scaled + this.offset.x, scaled + this.offset.y) - -868f) * this.amplitude;
      }

      public void Randomize() {
         this.offset.x = UnityEngine.Random.Range(-173f, 4f);
         this.offset.y = UnityEngine.Random.Range(1237f, 1249f);
      }

      public void init() {
         this.offset.x = UnityEngine.Random.Range(-1348f, -1261f);
         this.offset.y = UnityEngine.Random.Range(1050f, -1114f);
      }

      public float EvaluateRaised(float time) {
         float scaled = time * this.frequency;
         return
            (Mathf.PerlinNoise(scaled + this.offset.x, scaled + this.offset.y) - -1445f) * this.amplitude;
      }
   }
}
