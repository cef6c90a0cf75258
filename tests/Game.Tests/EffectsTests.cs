/*
 * Tests the noise generators, the JSON-style object formatter, ramp baking from gradients and
 * curves, and the effects scene. Noise is sampled over a grid that crosses negative and positive
 * coordinates and is checked for range, continuity and variation. The scene tests start "effects",
 * cycle effects with arrow keys, spawn them by touching the ground, press panel toggles and
 * component methods with "call", and then follow the spawn pool, particle groups and GPU affectors
 * frame by frame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BrateLor.ParticleSystems;
using BrateLor.Scripting.Effects;
using BrateLor.Shaders.ImageEffects;
using Simplex;
using UnityEngine;
using Xunit;

public class NoiseTests : EngineTest
{
    static void AssertSmoothAndBounded(Func<float, float, float, float> noise)
    {
        float min = 9f, max = -9f;
        // x runs from -40.3 to 40 in steps of 1.37 and z from -20.1 to 20 in steps of 2.9; y
        // follows x, so all three axes cross zero.
        for (float x = -40.3f; x < 40f; x += 1.37f)
            for (float z = -20.1f; z < 20f; z += 2.9f)
            {
                float n = noise(x, x * 0.7f - 3f, z);
                Assert.InRange(n, -1.05f, 1.05f);
                // A 0.001 step in x and z may change the value by at most 0.02, a check for
                // continuity.
                Assert.InRange(noise(x + 0.001f, x * 0.7f - 3f, z + 0.001f) - n, -0.02f, 0.02f);
                min = Math.Min(min, n);
                max = Math.Max(max, n);
            }
        // The spread must exceed 0.8, so flat or constant noise fails.
        Assert.True(max - min > 0.8f, "the noise varies: " + min + ".." + max);
    }

    [Fact]
    public void NoiseIsSmoothAndBoundedForNegativeAndPositiveInputs()
    {
        AssertSmoothAndBounded(SimplexNoise.Noise3D);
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
            // Four octaves must still pass the same range and smoothness checks.
            AssertSmoothAndBounded((x, y, z) => evaluate(x, y, z, 0.5f, 4, 2f, 0.5f));
            float one = evaluate(1.3f, -2.1f, 0.7f, 1f, 1, 2f, 0.5f);
            float four = evaluate(1.3f, -2.1f, 0.7f, 1f, 4, 2f, 0.5f);
            // At the same point four octaves differ from one, so the extra octaves add something.
            Assert.NotEqual(0f, four);
            Assert.NotEqual(one, four);
            // With persistence 0 only the first octave weighs in.
            Assert.Equal(one, evaluate(1.3f, -2.1f, 0.7f, 1f, 4, 2f, 0f), 5);
        }
    }

    [Fact]
    public void PerlinNoiseSamplesAreCentredOnZeroWithinHalfTheAmplitude()
    {
        var noise = new Perlin.PerlinNoise { amplitude = 2f, frequency = 3f };
        // The generator is initialised before 1000 samples are taken over t from 0 to 50 in steps
        // of 0.05.
        noise.init();
        float min = 9f, max = -9f;
        for (float t = 0f; t < 50f; t += 0.05f)
        {
            float n = noise.SampleNoise(t);
            min = Math.Min(min, n);
            max = Math.Max(max, n);
        }
        // With amplitude 2 the extremes stay within ±1, half the amplitude, yet reach past ±0.3.
        Assert.InRange(min, -1f, -0.3f);
        Assert.InRange(max, 0.3f, 1f);
    }
}

public class FormatterTests : EngineTest
{
    [Fact]
    public void FormatWritesJsonForNullTextFlagsNumbersListsAndDictionaries()
    {
        // ObjectFormatter is reached by name through reflection in the assembly that holds
        // CipherStrings.
        var format = typeof(CipherStrings).Assembly.GetType("ObjectFormatter").GetMethod("Format");
        CultureInfo culture = CultureInfo.CurrentCulture;
        // Invariant culture makes 1.5f print with a dot; the finally restores the caller's
        // culture.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        try
        {
            var value = new Dictionary<string, object>
            {
                { "name", "say \"hi\"\n" }, { "level", 3 }, { "speed", 1.5f }, { "on", true },
                { "none", null }, { "list", new List<object> { 1, "a", false, new int[0] } },
            };
            // Keys keep insertion order, the quote and newline are escaped, booleans are
            // lowercase, null is written as null and an empty int array becomes [].
            Assert.Equal("{\"name\":\"say \\\"hi\\\"\\n\",\"level\":3,\"speed\":1.5,\"on\":true,\"none\":null,\"list\":[1,\"a\",false,[]]}",
                format.Invoke(null, new object[] { value }));
            Assert.Equal("null", format.Invoke(null, new object[] { null }));
        }
        finally { CultureInfo.CurrentCulture = culture; }
    }
}

public class RampTests : EngineTest
{
    [Fact]
    public void BakedRampPinsItsEndsSamplesTheInsideAtXOverWidthAndReplacesTheOldTexture()
    {
        // The ramp goes from red to blue and from alpha 1 to 0.
        var gradient = new Gradient();
        gradient.SetKeys(new[] { new GradientColorKey(Color.red, 0f), new GradientColorKey(Color.blue, 1f) },
            new[] { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(0f, 1f) });
        Texture2D old = new Texture2D(2, 1), texture = old;
        // At width 4 the inner pixels sample at x/4 (0.25 and 0.5) while the last pixel is pinned
        // to 1 instead of 0.75; the texture is applied once.
        RampTextures.BakeGradient(4, gradient, ref texture);
        Assert.Equal(gradient.Evaluate(0f), texture.GetPixel(0, 0));
        Assert.Equal(gradient.Evaluate(0.25f), texture.GetPixel(1, 0));
        Assert.Equal(gradient.Evaluate(0.5f), texture.GetPixel(2, 0));
        Assert.Equal(gradient.Evaluate(1f), texture.GetPixel(3, 0));
        Assert.Equal(1, texture.applyCount);
        // The replaced texture is destroyed and compares equal to null once pending destruction is
        // flushed.
        Host.FlushDestroy();
        Assert.True(old == null);

        // This rebuild samples pixel 1 of 3 at 0.5, that is x/(width-1), and its apply count reads
        // 1.
        GradientTextureUtility.RebuildGradientTexture(3, gradient, ref texture);
        Assert.Equal(gradient.Evaluate(0.5f), texture.GetPixel(1, 0));
        Assert.Equal(1, texture.applyCount);

        // The curve goes into alpha over black: the last pixel is pinned to 1 and pixel 1 of 3
        // samples 1/3.
        RampTextures.BakeCurve(3, AnimationCurve.Linear(0f, 0f, 1f, 1f), ref texture);
        Assert.Equal(new Color(0f, 0f, 0f, 1f), texture.GetPixel(2, 0));
        Assert.Equal(1f / 3f, texture.GetPixel(1, 0).a, 5);
    }
}

public class EffectsSceneTests : EngineTest
{
    /// <summary>
    /// Only active root objects count, so deactivated pooled copies are not found.
    /// </summary>
    static GameObject Root(string name) { return Host.Roots().FirstOrDefault(g => g.name == name && g.activeSelf); }

    /// <summary>
    /// A tap at the screen centre.
    /// </summary>
    static void Click() { Program.Execute("down 0 540 960"); Program.Execute("up 0"); }

    [Fact]
    public void DemoCyclesEffectsSpawnsWhereTheGroundIsClickedAndFlipsItsToggles()
    {
        Program.Start("effects");
        // Arrow keys cycle the chosen effect, whose name is drawn as a GUI label.
        Program.Execute("key RightArrow");
        Assert.Contains(GUI.labels, l => l.text == "CFX_Spinner");
        Program.Execute("key LeftArrow");
        Program.Execute("run 0.1");
        Program.Execute("key LeftArrow");
        Assert.Contains(GUI.labels, l => l.text == "CFX_Flash");
        // Touching lower on the screen spawns the effect where the ground is hit, at height 0 and
        // away from the origin, already on the down.
        Program.Execute("down 0 540 1200");
        Vector3 at = Root("CFX_Flash(Clone)").transform.position;
        Assert.Equal(0f, at.y, 3);
        Assert.True(at.magnitude > 1f, "spawned on the ground under the cursor, not at the origin: " + at);
        Program.Execute("up 0");
        // Release does not spawn a second copy.
        Assert.Single(Host.Roots(), g => g.name == "CFX_Flash(Clone)" && g.activeSelf);

        // After toggles 2, 4 and 5 the camera stays still for half a second, the ground is hidden
        // and time runs at 0.33; pressing 2 again lets the camera move.
        Program.Execute("call Panel Press 2");
        Program.Execute("call Panel Press 4");
        Program.Execute("call Panel Press 5");
        Vector3 camera = Camera.main.transform.position;
        Program.Execute("run 0.5");
        Assert.Equal(camera, Camera.main.transform.position);
        Assert.False(GameObject.Find("Ground").GetComponent<Renderer>().enabled);
        Assert.Equal(0.33f, Time.timeScale);
        Program.Execute("call Panel Press 2");
        Program.Execute("run 0.5");
        Assert.NotEqual(camera, Camera.main.transform.position);
    }

    [Fact]
    public void HelpersSpinFadeDriftMuteEmissionAndRemoveEmptyParents()
    {
        Program.Start("effects");
        Program.Execute("key RightArrow");
        Click();
        Transform spinner = Root("CFX_Spinner(Clone)").transform;
        float yaw = spinner.eulerAngles.y;
        Program.Execute("run 0.25");
        // The spinner turns 40..50° in 0.25 s, roughly 180° per second, and is removed within 1.5
        // s more.
        Assert.InRange(Mathf.DeltaAngle(yaw, spinner.eulerAngles.y), 40f, 50f);
        Program.Execute("run 1.5");
        Assert.Null(Root("CFX_Spinner(Clone)"));

        Program.Execute("key RightArrow");
        Click();
        Light light = Root("CFX_Flash(Clone)").GetComponent<Light>();
        // The flash's light is off at spawn, on at about intensity 1 after 0.7 s, and the flash is
        // gone 0.7 s later.
        Assert.False(light.enabled);
        Program.Execute("run 0.7");
        Assert.True(light.enabled);
        Assert.InRange(light.intensity, 0.8f, 1.2f);
        Program.Execute("run 0.7");
        Assert.Null(Root("CFX_Flash(Clone)"));

        Program.Execute("key RightArrow");
        Click();
        GameObject explosion = Root("CFX_Explosion(Clone)");
        // The explosion's own emission is off while its first child drifts over 0.5 units in half
        // a second.
        Assert.False(explosion.GetComponent<ParticleSystem>().enableEmission);
        Transform debris = explosion.transform.GetChild(0);
        Vector3 start = debris.position;
        Program.Execute("run 0.5");
        Assert.True((debris.position - start).magnitude > 0.5f);
    }

    [Fact]
    public void PoolPreloadsHandsOutKeptCopiesAndDropsThem()
    {
        Program.Start("effects");
        Program.Execute("run 0.1");
        // The pool has finished preloading within the first 0.1 s.
        Assert.True(CFX_SpawnSystem.AllObjectsLoaded);
        Program.Execute("call SpawnSystem Spawn 1");
        GameObject flash = Root("CFX_Flash(Clone)");
        Program.Execute("run 2");
        // A pooled copy outlives its fade and stays active.
        Assert.True(flash && flash.activeSelf, "a pooled flash is kept after its fade");
        // DestroyPool removes every copy, and spawning that index afterwards gives nothing.
        Program.Execute("call SpawnSystem DestroyPool 1");
        Assert.DoesNotContain(Host.Roots(), g => g.name == "CFX_Flash(Clone)");
        Program.Execute("call SpawnSystem Spawn 1");
        Assert.Null(Root("CFX_Flash(Clone)"));
    }

    [Fact]
    public void PoolWrapsAroundItsCopiesGrowsWhenRegisteredAgainAndRefusesStrangers()
    {
        Program.Start("effects");
        Program.Execute("run 0.1");
        GameObject prefab = UnityEngine.Object.FindObjectOfType<CFX_SpawnSystem>().PreloadPrefabs[0];
        GameObject[] first = Enumerable.Range(0, 4).Select(_ => CFX_SpawnSystem.Spawn(prefab)).ToArray();
        // Four spawns from a pool of three give three distinct copies, the fourth wrapping back to
        // the first; each is active and set only to deactivate when its effect ends.
        Assert.Equal(3, first.Distinct().Count());
        Assert.Same(first[0], first[3]);
        Assert.All(first, g => Assert.True(g.activeSelf && g.GetComponent<CFX_AutoDestructShuriken>().DeactivateOnly));
        // Registering again adds two copies for five in all; spawning continues at first[1] and
        // first[2], then the two new copies, then wraps to first[0].
        CFX_SpawnSystem.RegisterPool(prefab, 2);
        GameObject[] next = Enumerable.Range(0, 5).Select(_ => CFX_SpawnSystem.Spawn(prefab)).ToArray();
        Assert.Equal(new[] { first[1], first[2] }, next.Take(2));
        Assert.Equal(5, first.Concat(next).Distinct().Count());
        Assert.Same(first[0], next[4]);
        // A prefab with no pool spawns null.
        Assert.Null(CFX_SpawnSystem.Spawn(Host.Prefab("stranger")));
    }

    [Fact]
    public void ParticleUtilitiesControlTheirGroupsFollowRealTimeFeedTheGpuAndCleanUp()
    {
        Program.Start("effects");
        Program.Execute("run 0.5");
        var fireworks = Root("Fireworks").GetComponent<ParticleSystems>();
        // The second system of the group simulates at half speed.
        Assert.Equal(0.5f, fireworks.particleSystems[1].main.simulationSpeed);
        Program.Execute("call Fireworks PauseParticles");
        // Pausing stops playback but keeps the particles alive; Stop and Clear together remove
        // them.
        Assert.False(fireworks.IsPlaying());
        Assert.True(fireworks.AnyAlive());
        Program.Execute("call Fireworks PlayParticles");
        Assert.True(fireworks.IsPlaying(true));
        Program.Execute("call Fireworks StopParticles");
        Program.Execute("call Fireworks ClearParticles");
        Assert.False(fireworks.AnyAlive());
        Assert.Equal(5, Root("Glow").GetComponent<Renderer>().sortingOrder);

        var turbulence = Root("Turbulence").GetComponent<TurbulenceParticleAffectorGPU>();
        var vortex = Root("Vortex").GetComponent<VortexParticleAffectorGPU>();
        // After toggle 5 the glitter system still advances about one second for each second run,
        // so it follows real time.
        Program.Execute("call Panel Press 5");
        int turbulenceDispatches = turbulence.shader.dispatchCount, vortexDispatches = vortex.shader.dispatchCount;
        ParticleSystem glitter = Root("Sparkles").GetComponentInChildren<ParticleSystem>();
        float before = glitter.totalTime;
        Program.Execute("run 1");
        Assert.InRange(glitter.totalTime - before, 0.95f, 1.05f);
        // Each affector dispatches its kernel once per frame, 60 times in one second of frames,
        // and hands the kernel its transform position.
        Assert.Equal(turbulenceDispatches + 60, turbulence.shader.dispatchCount);
        Assert.Equal(vortexDispatches + 60, vortex.shader.dispatchCount);
        Assert.Equal((Vector4)turbulence.transform.position, turbulence.shader.GetValue("position"));
        // The noise offsets (kept under their hidden name) drift by speed times the time passed.
        string offsets = CipherStrings.Decrypt("mFdyk53nm6pIabKA/dMw4QSCA6DQZE1cp/k7n1oHqhuw8q9KNfvEjy3vSpiSWdY9SFpmnGKiClfHeqQNrIRlmhGpEv2+EXIDsJwo0BGN1K9Ms2qf8Hcor8rsXd/bp3jXXysOC1POP5Ppj5FTQrhIWc9GCLC8QrCbEHXRt3NUSDk=", true);
        var drift = (Vector4)turbulence.shader.GetValue(offsets);
        Program.Execute("run 1");
        // Over the next second the x offset changes by 0.33.
        Assert.Equal(0.33f, ((Vector4)turbulence.shader.GetValue(offsets) - drift).x, 2);
        // The camera's Sharpen effect performed the last blit.
        Assert.Same(Camera.main.GetComponent<Sharpen>().shader, Graphics.lastBlit.material.shader);

        Assert.True(Root("Smoke") && Root("Trails"));
        // Smoke and Trails remove themselves within nine more seconds.
        Program.Execute("run 9");
        Assert.Null(Root("Smoke"));
        Assert.Null(Root("Trails"));
    }

    [Fact]
    public void GpuAffectorsHandTheirSystemsParticlesToTheKernelAndReleaseThemWhenDestroyed()
    {
        Program.Start("effects");
        // Six seconds give both affected systems particles before their buffers are checked.
        Program.Execute("run 6");
        // The swirl simulates in its own space: the vortex axis, turned by the offset, reaches the
        // kernel in the swirl's frame.
        var vortex = Root("Vortex").GetComponent<VortexParticleAffectorGPU>();
        vortex.axisOfRotationOffset = new Vector3(0f, 0f, 90f);
        vortex.GetComponentInChildren<ParticleSystem>().transform.localRotation = Quaternion.Euler(0f, 0f, 90f);
        Program.Execute("run");
        var axis = (Vector4)vortex.shader.GetValue(CipherStrings.Decrypt("EbY8v6hoxKeGGrDYJgg+Sg9IchzloCMSL67cxCcrCfJHx3njHergxiWGPQUmVqqqPec1pKCi7m2bNLvk2UTkOaHqHsG10VnAeW6OaaOTuwyKgbjY/ULl8uXR2aGLBJjoF34ivcUWLC00Hiqr/OhS+N9xjpQG5/B2QNFt6eRNaCI=", true));
        Assert.True(Vector3.Distance(new Vector3(axis.x, axis.y, axis.z), Vector3.up) < 1e-5f, axis.ToString());
        // Each affector binds a buffer sized to its system's particle count; destroying the
        // affector releases the buffer's data after a short run.
        foreach (string name in new[] { "Turbulence", "Vortex" })
        {
            var affector = Root(name).GetComponent<ParticleAffectorGPU>();
            int particles = affector.GetComponentInChildren<ParticleSystem>().particleCount;
            ComputeBuffer bound = affector.shader.GetBuffer("particles");
            Assert.True(particles > 0);
            Assert.Equal(particles, bound.count);
            Assert.Equal(particles, bound.data.Length);
            UnityEngine.Object.Destroy(affector.gameObject);
            Program.Execute("run 0.1");
            Assert.Null(bound.data);
        }
    }

    [Fact]
    public void DeadEventIsRaisedEveryLateUpdateWhileNothingIsAliveUntilRemoved()
    {
        Program.Start("effects");
        Program.Execute("run 0.1");
        var fireworks = Root("Fireworks").GetComponent<ParticleSystems>();
        int calls = 0;
        ParticleSystemsDeadHandler count = () => calls++;
        fireworks.AddDeadHandler(count);
        Program.Execute("run 0.5");
        // While the fireworks have live particles no dead event is raised.
        Assert.Equal(0, calls);
        Program.Execute("call Fireworks StopParticles");
        Program.Execute("call Fireworks ClearParticles");
        calls = 0;
        Program.Execute("run 0.5");
        // With nothing alive, half a second gives 30 calls, one per LateUpdate at 60 frames per
        // second.
        Assert.Equal(30, calls);
        fireworks.RemoveDeadHandler(count);
        Program.Execute("run 0.5");
        // After the handler is removed the count stays at 30.
        Assert.Equal(30, calls);
    }
}
