// The `effects` scene: the engine's part for the Cartoon FX demo (CFX_Demo and its helpers), the
// CFX spawn pool, and the BrateLor particle utilities, GPU affectors and image effect.
using System.Collections.Generic;
using System.Linq;
using BrateLor.ParticleSystems;
using BrateLor.Scripting.Effects;
using BrateLor.Shaders.ImageEffects;
using UnityEngine;

public static class EffectsScene
{
    public const string Name = "effects";

    public static void Build()
    {
        // A fresh program starts with the demo's static orbit switch on.
        CFX_Demo_RotateCamera.OrbitEnabled = true;

        var ground = new GameObject("Ground", typeof(BoxCollider), typeof(MeshRenderer), typeof(CFX_Demo));
        ground.GetComponent<BoxCollider>().size = new Vector3(20f, 0.2f, 20f);
        ground.GetComponent<BoxCollider>().center = new Vector3(0f, -0.1f, 0f);
        var demo = ground.GetComponent<CFX_Demo>();
        demo.DefaultMaterial = new Material("Ground");
        demo.HighlightMaterial = new Material("Ground (highlight)");
        ground.GetComponent<MeshRenderer>().sharedMaterial = demo.DefaultMaterial;

        var camera = new GameObject("Main Camera", typeof(Camera), typeof(CFX_Demo_RotateCamera), typeof(Sharpen));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0f, 8f, -12f);
        camera.transform.LookAt(Vector3.zero);
        camera.GetComponent<CFX_Demo_RotateCamera>().OrbitTarget = ground.transform;

        // The effect prefabs.
        GameObject explosion = Effect("CFX_Explosion", false, typeof(CFX_AutoDestructShuriken), typeof(CFX_ShurikenThreadFix));
        GameObject debris = Child(explosion, "Debris", typeof(ParticleSystem), typeof(CFX_Demo_RandomDir), typeof(CFX_Demo_RandomDirectionTranslate));
        debris.GetComponent<CFX_Demo_RandomDirectionTranslate>().Speed = 2f;
        debris.GetComponent<CFX_Demo_RandomDirectionTranslate>().GravityEnabled = true;

        var spinner = new GameObject("CFX_Spinner", typeof(CFX_AutoRotate), typeof(CFX_AutodestructWhenNoChildren));
        spinner.GetComponent<CFX_AutoRotate>().RotationPerSecond = new Vector3(0f, 180f, 0f);
        GameObject ring = Child(spinner, "Ring", typeof(ParticleSystem), typeof(DestroyAfterTime));
        ring.GetComponent<DestroyAfterTime>().time = 1.5f;

        var flash = new GameObject("CFX_Flash", typeof(Light), typeof(CFX_LightIntensityFade));
        flash.GetComponent<Light>().intensity = 2f;
        var fade = flash.GetComponent<CFX_LightIntensityFade>();
        fade.FadeDelay = 0.2f;
        fade.FadeDuration = 1f;
        fade.DestroyOnFinish = true;

        demo.Effects = new[] { Host.AsPrefab(explosion), Host.AsPrefab(spinner), Host.AsPrefab(flash) };

        var pool = new GameObject("SpawnSystem", typeof(CFX_SpawnSystem), typeof(Spawner)).GetComponent<CFX_SpawnSystem>();
        pool.PreloadPrefabs = new[] { explosion, flash };
        pool.PreloadCounts = new[] { 3, 2 };

        // The BrateLor utilities.
        var fireworks = new GameObject("Fireworks", typeof(ParticleSystemsSimulationSpeed));
        fireworks.GetComponent<ParticleSystemsSimulationSpeed>().speed = 0.5f;
        Child(fireworks, "Burst A", typeof(ParticleSystem));
        Child(fireworks, "Burst B", typeof(ParticleSystem));

        // IgnoreTimeScale brings its ParticleSystems group along (RequireComponent).
        var sparkles = new GameObject("Sparkles", typeof(IgnoreTimeScale));
        Child(sparkles, "Glitter", typeof(ParticleSystem));

        var smoke = new GameObject("Smoke", typeof(DestroyOnParticlesDead));
        Loop(Child(smoke, "Puff", typeof(ParticleSystem)), false);

        var trails = new GameObject("Trails", typeof(DestroyOnTrailsDestroyed));
        Child(trails, "Trail A", typeof(TrailRenderer), typeof(DestroyAfterTime)).GetComponent<DestroyAfterTime>().time = 2f;
        Child(trails, "Trail B", typeof(TrailRenderer), typeof(DestroyAfterTime)).GetComponent<DestroyAfterTime>().time = 3f;

        var glow = new GameObject("Glow", typeof(SpriteRenderer), typeof(RendererSortingOrder));
        glow.GetComponent<RendererSortingOrder>().sortingOrder = 5;

        var turbulence = new GameObject("Turbulence", typeof(TurbulenceParticleAffectorGPU));
        turbulence.GetComponent<TurbulenceParticleAffectorGPU>().shader = new ComputeShader("TurbulenceParticleAffectorGPU", "Simplex", "SimplexOctave");
        Child(turbulence, "Dust", typeof(ParticleSystem));

        var vortex = new GameObject("Vortex", typeof(VortexParticleAffectorGPU));
        vortex.GetComponent<VortexParticleAffectorGPU>().shader = new ComputeShader("VortexParticleAffectorGPU", "CSMain");
        Child(vortex, "Swirl", typeof(ParticleSystem));

        new GameObject("Panel", typeof(Panel));
    }

    static GameObject Effect(string name, bool loop, params System.Type[] types)
    {
        var go = new GameObject(name, new[] { typeof(ParticleSystem) }.Concat(types).ToArray());
        Loop(go, loop);
        return go;
    }

    static GameObject Loop(GameObject go, bool loop)
    {
        var main = go.GetComponent<ParticleSystem>().main;
        main.loop = loop;
        main.duration = 1f;
        main.startLifetime = 1f;
        return go;
    }

    static GameObject Child(GameObject parent, string name, params System.Type[] types)
    {
        var go = new GameObject(name, types);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    static string Short(string text) { return text != null && text.Length > 12 ? text.Substring(0, 8) + "…" : text; }

    public static void Screen(List<string> lines)
    {
        lines.Add("panel: " + string.Join(" | ", GUI.labels.Select(l => Short(l.text))));
        lines.Add("buttons: " + string.Join(" ", GUI.buttons.Select((b, i) => "[" + i + "] " + Short(b.text))));
        var ground = GameObject.Find("Ground");
        lines.Add(string.Format("ground: {0}, material {1}; time scale {2}; orbit {3}", ground.GetComponent<Renderer>().enabled ? "shown" : "hidden",
            ground.GetComponent<Renderer>().sharedMaterial.name, Time.timeScale, CFX_Demo_RotateCamera.OrbitEnabled ? "on" : "off"));
        lines.Add("camera at " + Camera.main.transform.position);
        foreach (GameObject root in Host.Roots().Where(r => r.name.StartsWith("CFX_") && r.activeInHierarchy))
        {
            string light = root.GetComponent<Light>() is Light l ? string.Format(", light {0} intensity {1:0.00}", l.enabled ? "on" : "off", l.intensity) : "";
            lines.Add(string.Format("effect {0} at {1}, {2} children{3}", root.name, root.transform.position, root.transform.childCount, light));
        }
        foreach (ParticleSystems group in Object.FindObjectsOfType<ParticleSystems>())
            lines.Add(string.Format("{0}: {1}, {2} particles, time {3:0.00}, speed {4}", group.name, group.IsPlaying() ? "playing" : group.AnyAlive() ? "paused" : "dead",
                group.GetParticleCount(), group.particleSystems[0].time, group.particleSystems[0].main.simulationSpeed));
        foreach (string name in new[] { "Smoke", "Trails" })
            lines.Add(name + (GameObject.Find(name) != null ? " is there" : " is gone"));
        lines.Add("Glow sorting order " + GameObject.Find("Glow").GetComponent<Renderer>().sortingOrder);
        foreach (ParticleAffectorGPU affector in Object.FindObjectsOfType<ParticleAffectorGPU>())
            lines.Add(string.Format("{0}: {1} dispatches, {2} particles bound", affector.name, affector.shader.dispatchCount, affector.shader.GetBuffer("particles")?.count ?? 0));
        lines.Add("image effect: " + (Graphics.lastBlit.material != null ? "blit through " + Short(Graphics.lastBlit.material.name) : "none"));
    }

    /// <summary>The player's clicks on CFX_Demo's on-screen panel: presses the N-th button drawn
    /// last frame (0 previous, 1 next, 2 orbit, 3 random spawns, 4 ground, 5 slow motion).</summary>
    public class Panel : MonoBehaviour
    {
        public void Press(int index) { GUI.Press(GUI.buttons[index].text); }
    }

    /// <summary>A script using the spawn pool: spawns or drops the pool of the N-th preloaded prefab.</summary>
    public class Spawner : MonoBehaviour
    {
        public void Spawn(int index)
        {
            GameObject go = CFX_SpawnSystem.Spawn(GetComponent<CFX_SpawnSystem>().PreloadPrefabs[index]);
            if (go != null) go.transform.position = new Vector3(Random.Range(-5f, 5f), 0f, Random.Range(-5f, 5f));
        }
        public void DestroyPool(int index) { CFX_SpawnSystem.DestroyPool(GetComponent<CFX_SpawnSystem>().PreloadPrefabs[index]); }
    }
}
