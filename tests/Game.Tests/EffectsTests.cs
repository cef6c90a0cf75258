using System;
using System.Collections.Generic;
using System.Globalization;
using Simplex;
using UnityEngine;
using Xunit;

public class NoiseTests : EngineTest
{
    static void AssertSmoothAndBounded(Func<float, float, float, float> noise)
    {
        float min = 9f, max = -9f;
        for (float x = -40.3f; x < 40f; x += 1.37f)
            for (float z = -20.1f; z < 20f; z += 2.9f)
            {
                float n = noise(x, x * 0.7f - 3f, z);
                Assert.InRange(n, -1.05f, 1.05f);
                Assert.InRange(noise(x + 0.001f, x * 0.7f - 3f, z + 0.001f) - n, -0.02f, 0.02f);
                min = Math.Min(min, n);
                max = Math.Max(max, n);
            }
        Assert.True(max - min > 0.8f, "the noise varies: " + min + ".." + max);
    }

    [Fact]
    public void NoiseIsSmoothAndBoundedForNegativeAndPositiveInputs()
    {
        AssertSmoothAndBounded(SimplexNoise.Noise3D);
        AssertSmoothAndBounded((x, y, z) => SimplexNoise.Evaluate3(x, y, z, 1f, 1, 2f, 0.5f));
        AssertSmoothAndBounded((x, y, z) => SimplexNoise.EvaluateWithOffset(x, y, z, 1f, 1, 2f, 0.5f));
        // Noise is zero on the lattice points of the gradient noise and changes along z as well.
        Assert.Equal(0f, SimplexNoise.Noise3D(-3f, 5f, -7f));
        Assert.NotEqual(SimplexNoise.Noise3D(1.3f, 2.2f, 0.4f), SimplexNoise.Noise3D(1.3f, 2.2f, 0.6f));
    }

    [Fact]
    public void OctavesAddFinerDetailAndStayInRange()
    {
        foreach (Func<float, float, float, float, int, float, float, float> evaluate in
                 new Func<float, float, float, float, int, float, float, float>[] { SimplexNoise.Evaluate3, SimplexNoise.EvaluateWithOffset })
        {
            AssertSmoothAndBounded((x, y, z) => evaluate(x, y, z, 0.5f, 4, 2f, 0.5f));
            float one = evaluate(1.3f, -2.1f, 0.7f, 1f, 1, 2f, 0.5f);
            float four = evaluate(1.3f, -2.1f, 0.7f, 1f, 4, 2f, 0.5f);
            Assert.NotEqual(0f, four);
            Assert.NotEqual(one, four);
            // With persistence 0 only the first octave weighs in.
            Assert.Equal(one, evaluate(1.3f, -2.1f, 0.7f, 1f, 4, 2f, 0f), 5);
        }
    }

    [Fact]
    public void PerlinNoiseSamplesAreCentredOnZeroWithinHalfTheAmplitude()
    {
        var noise = new AAAAAAAAAAAAAAAje.PerlinNoise { amplitude = 2f, frequency = 3f };
        noise.init();
        float min = 9f, max = -9f;
        for (float t = 0f; t < 50f; t += 0.05f)
        {
            float n = noise.SampleNoise(t);
            min = Math.Min(min, n);
            max = Math.Max(max, n);
        }
        Assert.InRange(min, -1f, -0.3f);
        Assert.InRange(max, 0.3f, 1f);
        Host.Run(0.5f);
        Assert.Equal(noise.SampleNoise(Time.time), noise.value);
    }
}

public class FormatterTests : EngineTest
{
    [Fact]
    public void FormatWritesJsonForNullTextFlagsNumbersListsAndDictionaries()
    {
        var format = typeof(CipherStrings).Assembly.GetType("ObjectFormatter").GetMethod("Format");
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        try
        {
            var value = new Dictionary<string, object>
            {
                { "name", "say \"hi\"\n" }, { "level", 3 }, { "speed", 1.5f }, { "on", true },
                { "none", null }, { "list", new List<object> { 1, "a", false, new int[0] } },
            };
            Assert.Equal("{\"name\":\"say \\\"hi\\\"\\n\",\"level\":3,\"speed\":1.5,\"on\":true,\"none\":null,\"list\":[1,\"a\",false,[]]}",
                format.Invoke(null, new object[] { value }));
            Assert.Equal("null", format.Invoke(null, new object[] { null }));
        }
        finally { CultureInfo.CurrentCulture = culture; }
    }
}
