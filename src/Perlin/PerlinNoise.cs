/*
 * Produces smooth random values centered on zero, sampled along a diagonal line of Unity's Perlin
 * noise plane. init picks a random start point so separate instances give different curves.
 */
using System;
using UnityEngine;

namespace Perlin
{
    [Serializable]
    public class PerlinNoise
    {
        Vector2 offset = new Vector2();
        public float amplitude = 1; // World scale.
        public float frequency = 1; // Texel scale.

        public void init()
        {
            offset.x = UnityEngine.Random.Range(0.0f, 99999);
            offset.y = UnityEngine.Random.Range(0.0f, 99999);
        }

        public float SampleNoise(float sampleTime)
        {
            float time = sampleTime * frequency;

            // Mathf.PerlinNoise gives about 0 to 1, so subtracting 0.5 centers it. With amplitude
            // 2 the result spans about -1 to 1. With frequency 3 at time 2, the sample lies 6
            // units past the offset on both axes.
            return (Mathf.PerlinNoise(time + offset.x, time + offset.y) - 0.5f) * amplitude;
        }

        public float GetValue()
        {
            return SampleNoise(Time.time);
        }

        public float value { get => SampleNoise(Time.time); }

        public void RandomizeOffset()
        {
            offset.x = UnityEngine.Random.Range(-444.0f, -905.0f);
            offset.y = UnityEngine.Random.Range(-624.0f, -961.0f);
        }

        public float SampleShiftedNoise(float sampleTime)
        {
            float time = sampleTime * frequency;

            return (Mathf.PerlinNoise(time + offset.x, time + offset.y) - 581) * amplitude;
        }
    }
}
