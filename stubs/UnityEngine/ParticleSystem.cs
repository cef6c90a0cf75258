// Stand-in for Unity's ParticleSystem (no Unity here): no particles are drawn or simulated one by
// one; the system keeps Unity's playing state (playing, emitting, stopping while its particles
// live out their lifetime, paused, stopped), its time and an estimated particle count, and logs
// "[Particles] play/stop <name>". The modules (main, emission, shape) are views on the system as
// in Unity: `var m = ps.main; m.loop = false;` changes the system.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }
    public enum ParticleSystemSimulationSpace { Local, World, Custom }
    public enum ParticleSystemScalingMode { Hierarchy, Local, Shape }
    public enum ParticleSystemStopAction { None, Disable, Destroy, Callback }
    public enum ParticleSystemCurveMode { Constant, Curve, TwoCurves, TwoConstants }
    public enum ParticleSystemGradientMode { Color, Gradient, TwoColors, TwoGradients, RandomColor }
    public enum ParticleSystemShapeType { Sphere = 0, Hemisphere = 2, Cone = 4, Box = 5, Mesh = 6, Circle = 10, Edge = 12, Rectangle = 18 }
    public enum ParticleSystemRenderMode { Billboard, Stretch, HorizontalBillboard, VerticalBillboard, Mesh, None }

    public partial class ParticleSystemRenderer : Renderer
    {
        public ParticleSystemRenderMode renderMode { get; set; }
        public float lengthScale { get; set; } = 2f;
        public float velocityScale { get; set; }
        public float maxParticleSize { get; set; } = 0.5f;
        public float minParticleSize { get; set; }
        public Mesh mesh { get; set; }
        public Material trailMaterial { get; set; }
    }

    [RequireComponent(typeof(ParticleSystemRenderer))]
    public partial class ParticleSystem : Behaviour
    {
        // ---- module settings (copied by Instantiate, as Unity serializes them) ----
        internal float m_duration = 5f;
        internal bool m_loop = true;
        internal bool m_prewarm;
        internal MinMaxCurve m_startLifetime = 5f, m_startSpeed = 5f, m_startSize = 1f, m_startRotation = 0f, m_startDelay = 0f, m_gravityModifier = 0f;
        internal MinMaxGradient m_startColor = Color.white;
        internal float m_simulationSpeed = 1f;
        internal bool m_playOnAwake = true;
        internal int m_maxParticles = 1000;
        internal bool m_useUnscaledTime;
        internal ParticleSystemStopAction m_stopAction;
        internal ParticleSystemSimulationSpace m_simulationSpace;
        internal ParticleSystemScalingMode m_scalingMode = ParticleSystemScalingMode.Local;
        internal Transform m_customSimulationSpace;
        internal bool m_emissionEnabled = true;
        internal MinMaxCurve m_rateOverTime = 10f, m_rateOverDistance = 0f;
        internal Burst[] m_bursts = new Burst[0];
        internal bool m_shapeEnabled = true;
        internal ParticleSystemShapeType m_shapeType = ParticleSystemShapeType.Cone;
        internal float m_shapeRadius = 1f, m_shapeAngle = 25f, m_shapeArc = 360f;
        internal Vector3 m_shapeScale = Vector3.one, m_shapePosition, m_shapeRotation;
        public uint randomSeed { get; set; }
        public bool useAutoRandomSeed { get; set; } = true;

        // ---- runtime state (not copied) ----
        enum State { Stopped, Playing, Stopping }
        [NonSerialized] State state;
        [NonSerialized] bool paused;
        [NonSerialized] float elapsed;        // simulated seconds since the last (re)start
        [NonSerialized] float emitStoppedAt;  // elapsed when Stop(StopEmitting) was called
        [NonSerialized] List<float> emitted;  // remaining lifetimes of particles made by Emit

        static readonly List<ParticleSystem> all = new List<ParticleSystem>();
        static ParticleSystem()
        {
            Host.AfterUpdate += TickAll;
            Host.ResetHooks += () => { lock (all) all.Clear(); Host.AfterUpdate += TickAll; };
        }
        public ParticleSystem() { lock (all) all.Add(this); }

        internal override void OnEnableInternal() { if (m_playOnAwake) Play(false); }
        internal override void OnDisableInternal() { state = State.Stopped; paused = false; elapsed = 0f; emitted = null; }

        static void TickAll()
        {
            ParticleSystem[] list;
            lock (all) { all.RemoveAll(p => p.destroyed); list = all.ToArray(); }
            foreach (ParticleSystem p in list)
            {
                if (p.go == null || !p.go.activeInHierarchy || p.paused) continue;
                float dt = (p.m_useUnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime) * p.m_simulationSpeed;
                p.Advance(dt);
            }
        }

        float Lifetime { get { return m_startLifetime.Max; } }

        void Advance(float dt)
        {
            if (dt <= 0f) return;
            if (emitted != null)
            {
                for (int i = 0; i < emitted.Count; i++) emitted[i] -= dt;
                emitted.RemoveAll(x => x <= 0f);
            }
            if (state == State.Stopped) return;
            elapsed += dt;
            bool over = state == State.Stopping ? elapsed - emitStoppedAt >= Lifetime
                : !m_loop && elapsed >= m_startDelay.Max + m_duration + Lifetime;
            if (over)
            {
                state = State.Stopped;
                if (state == State.Stopped && !(emitted?.Count > 0)) Finished();
            }
        }

        void Finished()
        {
            switch (m_stopAction)
            {
                case ParticleSystemStopAction.Disable: if (go != null) go.SetActive(false); break;
                case ParticleSystemStopAction.Destroy: if (go != null) Destroy(go); break;
                case ParticleSystemStopAction.Callback: if (go != null) go.SendMessage("OnParticleSystemStopped", SendMessageOptions.DontRequireReceiver); break;
            }
        }

        IEnumerable<ParticleSystem> Targets(bool withChildren)
        {
            if (!withChildren || go == null) return new[] { this };
            return go.GetComponentsInChildren<ParticleSystem>(true);
        }

        // ---- state ----
        public bool isPlaying { get { return !paused && state != State.Stopped; } }
        public bool isPaused { get { return paused; } }
        public bool isStopped { get { return !paused && state == State.Stopped; } }
        public bool isEmitting
        {
            get { return !paused && state == State.Playing && m_emissionEnabled && elapsed >= m_startDelay.Max && (m_loop || elapsed < m_startDelay.Max + m_duration); }
        }
        /// <summary>Playback position within the duration.</summary>
        public float time
        {
            get { float t = Math.Max(0f, elapsed - m_startDelay.Max); return m_loop && m_duration > 0f ? t % m_duration : Math.Min(t, m_duration); }
            set { elapsed = m_startDelay.Max + Math.Max(0f, value); }
        }
        public float totalTime { get { return elapsed; } }

        /// <summary>Estimated: particles emitted at rateOverTime over the last startLifetime seconds of emission, plus Emit's.</summary>
        public int particleCount
        {
            get
            {
                int extra = emitted?.Count ?? 0;
                if (state == State.Stopped) return Math.Min(extra, m_maxParticles);
                float delay = m_startDelay.Max;
                float emitEnd = state == State.Stopping ? emitStoppedAt : (m_loop ? elapsed : Math.Min(elapsed, delay + m_duration));
                float from = Math.Max(delay, elapsed - Lifetime);
                float n = m_emissionEnabled ? m_rateOverTime.Max * Math.Max(0f, emitEnd - from) : 0f;
                int count = (int)Math.Round(n);
                if (count == 0 && m_emissionEnabled && m_bursts.Length > 0 && elapsed >= delay && elapsed - delay < Lifetime) count = (int)m_bursts.Sum(b => b.count.Max);
                return Math.Min(count + extra, m_maxParticles);
            }
        }

        public bool IsAlive() { return IsAlive(true); }
        public bool IsAlive(bool withChildren) { return Targets(withChildren).Any(p => p.AliveSelf); }
        bool AliveSelf { get { return state != State.Stopped || emitted?.Count > 0; } }

        // ---- control ----
        public void Play() { Play(true); }
        public void Play(bool withChildren) { foreach (ParticleSystem p in Targets(withChildren)) p.PlaySelf(); }
        void PlaySelf()
        {
            if (paused) { paused = false; if (state == State.Stopped) { state = State.Playing; elapsed = 0f; } return; }
            if (state == State.Playing) return;
            state = State.Playing; elapsed = 0f;
            Debug.Log("[Particles] play " + name);
        }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { foreach (ParticleSystem p in Targets(withChildren)) p.paused = true; }
        public void Stop() { Stop(true, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior) { foreach (ParticleSystem p in Targets(withChildren)) p.StopSelf(stopBehavior); }
        void StopSelf(ParticleSystemStopBehavior how)
        {
            bool was = state != State.Stopped || paused;
            paused = false;
            if (how == ParticleSystemStopBehavior.StopEmittingAndClear || state == State.Stopped || elapsed <= 0f)
            {
                state = State.Stopped; elapsed = 0f;
                if (how == ParticleSystemStopBehavior.StopEmittingAndClear) emitted = null;
            }
            else if (state == State.Playing)
            {
                state = State.Stopping;
                emitStoppedAt = m_loop ? elapsed : Math.Min(elapsed, m_startDelay.Max + m_duration);
            }
            if (was) Debug.Log("[Particles] stop " + name);
        }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren)
        {
            foreach (ParticleSystem p in Targets(withChildren))
            {
                p.emitted = null;
                if (p.state == State.Stopping) { p.state = State.Stopped; p.elapsed = 0f; }
                else if (p.state == State.Playing) p.emitStoppedAt = p.elapsed;
            }
        }
        /// <summary>As Unity: fast-forwards by t seconds and leaves the system paused.</summary>
        public void Simulate(float t) { Simulate(t, true, true, true); }
        public void Simulate(float t, bool withChildren) { Simulate(t, withChildren, true, true); }
        public void Simulate(float t, bool withChildren, bool restart) { Simulate(t, withChildren, restart, true); }
        public void Simulate(float t, bool withChildren, bool restart, bool fixedTimeStep)
        {
            foreach (ParticleSystem p in Targets(withChildren))
            {
                if (restart || p.state == State.Stopped) { p.state = State.Playing; p.elapsed = 0f; p.emitted = null; }
                p.paused = true;
                p.Advance(t);
            }
        }
        public void Emit(int count)
        {
            if (emitted == null) emitted = new List<float>();
            for (int i = 0; i < count && emitted.Count < m_maxParticles; i++) emitted.Add(Lifetime);
        }
        public void Emit(EmitParams emitParams, int count) { Emit(count); }
        public int GetParticles(Particle[] particles) { return 0; }
        public int GetParticles(Particle[] particles, int size) { return 0; }
        public void SetParticles(Particle[] particles) { }
        public void SetParticles(Particle[] particles, int size) { }
        public void SetParticles(Particle[] particles, int size, int offset) { }

        // ---- obsolete accessors the scripts still use ----
        public bool enableEmission { get { return m_emissionEnabled; } set { m_emissionEnabled = value; } }
        public float emissionRate { get { return m_rateOverTime.Max; } set { m_rateOverTime = value; } }
        public bool loop { get { return m_loop; } set { m_loop = value; } }
        public float duration { get { return m_duration; } }
        public float playbackSpeed { get { return m_simulationSpeed; } set { m_simulationSpeed = value; } }
        public float startLifetime { get { return m_startLifetime.constant; } set { m_startLifetime = value; } }
        public float startSpeed { get { return m_startSpeed.constant; } set { m_startSpeed = value; } }
        public float startSize { get { return m_startSize.constant; } set { m_startSize = value; } }
        public Color startColor { get { return m_startColor.color; } set { m_startColor = value; } }
        public int maxParticles { get { return m_maxParticles; } set { m_maxParticles = value; } }
        public ParticleSystemSimulationSpace simulationSpace { get { return m_simulationSpace; } set { m_simulationSpace = value; } }

        // ---- modules ----
        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }
        public ShapeModule shape { get { return new ShapeModule(this); } }

        public partial struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public float duration { get { return ps.m_duration; } set { ps.m_duration = value; } }
            public bool loop { get { return ps.m_loop; } set { ps.m_loop = value; } }
            public bool prewarm { get { return ps.m_prewarm; } set { ps.m_prewarm = value; } }
            public MinMaxCurve startLifetime { get { return ps.m_startLifetime; } set { ps.m_startLifetime = value; } }
            public float startLifetimeMultiplier { get { return ps.m_startLifetime.constantMax; } set { ps.m_startLifetime = value; } }
            public MinMaxCurve startSpeed { get { return ps.m_startSpeed; } set { ps.m_startSpeed = value; } }
            public float startSpeedMultiplier { get { return ps.m_startSpeed.constantMax; } set { ps.m_startSpeed = value; } }
            public MinMaxCurve startSize { get { return ps.m_startSize; } set { ps.m_startSize = value; } }
            public float startSizeMultiplier { get { return ps.m_startSize.constantMax; } set { ps.m_startSize = value; } }
            public MinMaxCurve startRotation { get { return ps.m_startRotation; } set { ps.m_startRotation = value; } }
            public MinMaxCurve startDelay { get { return ps.m_startDelay; } set { ps.m_startDelay = value; } }
            public MinMaxCurve gravityModifier { get { return ps.m_gravityModifier; } set { ps.m_gravityModifier = value; } }
            public MinMaxGradient startColor { get { return ps.m_startColor; } set { ps.m_startColor = value; } }
            public float simulationSpeed { get { return ps.m_simulationSpeed; } set { ps.m_simulationSpeed = value; } }
            public bool playOnAwake { get { return ps.m_playOnAwake; } set { ps.m_playOnAwake = value; } }
            public int maxParticles { get { return ps.m_maxParticles; } set { ps.m_maxParticles = value; } }
            public bool useUnscaledTime { get { return ps.m_useUnscaledTime; } set { ps.m_useUnscaledTime = value; } }
            public ParticleSystemStopAction stopAction { get { return ps.m_stopAction; } set { ps.m_stopAction = value; } }
            public ParticleSystemSimulationSpace simulationSpace { get { return ps.m_simulationSpace; } set { ps.m_simulationSpace = value; } }
            public Transform customSimulationSpace { get { return ps.m_customSimulationSpace; } set { ps.m_customSimulationSpace = value; } }
            public ParticleSystemScalingMode scalingMode { get { return ps.m_scalingMode; } set { ps.m_scalingMode = value; } }
        }

        public partial struct EmissionModule
        {
            readonly ParticleSystem ps;
            internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
            public bool enabled { get { return ps.m_emissionEnabled; } set { ps.m_emissionEnabled = value; } }
            public MinMaxCurve rateOverTime { get { return ps.m_rateOverTime; } set { ps.m_rateOverTime = value; } }
            public float rateOverTimeMultiplier { get { return ps.m_rateOverTime.constantMax; } set { ps.m_rateOverTime = value; } }
            public MinMaxCurve rateOverDistance { get { return ps.m_rateOverDistance; } set { ps.m_rateOverDistance = value; } }
            public int burstCount { get { return ps.m_bursts.Length; } set { Array.Resize(ref ps.m_bursts, value); } }
            public void SetBursts(Burst[] bursts) { ps.m_bursts = (Burst[])bursts.Clone(); }
            public void SetBursts(Burst[] bursts, int size) { ps.m_bursts = bursts.Take(size).ToArray(); }
            public int GetBursts(Burst[] bursts) { int n = Math.Min(bursts.Length, ps.m_bursts.Length); Array.Copy(ps.m_bursts, bursts, n); return n; }
            public Burst GetBurst(int index) { return ps.m_bursts[index]; }
            public void SetBurst(int index, Burst burst) { ps.m_bursts[index] = burst; }
        }

        public partial struct ShapeModule
        {
            readonly ParticleSystem ps;
            internal ShapeModule(ParticleSystem ps) { this.ps = ps; }
            public bool enabled { get { return ps.m_shapeEnabled; } set { ps.m_shapeEnabled = value; } }
            public ParticleSystemShapeType shapeType { get { return ps.m_shapeType; } set { ps.m_shapeType = value; } }
            public float radius { get { return ps.m_shapeRadius; } set { ps.m_shapeRadius = value; } }
            public float angle { get { return ps.m_shapeAngle; } set { ps.m_shapeAngle = value; } }
            public float arc { get { return ps.m_shapeArc; } set { ps.m_shapeArc = value; } }
            public Vector3 scale { get { return ps.m_shapeScale; } set { ps.m_shapeScale = value; } }
            public Vector3 position { get { return ps.m_shapePosition; } set { ps.m_shapePosition = value; } }
            public Vector3 rotation { get { return ps.m_shapeRotation; } set { ps.m_shapeRotation = value; } }
        }

        [Serializable]
        public partial struct Burst
        {
            public Burst(float time, short count) { this.time = time; this.count = count; cycleCount = 1; repeatInterval = 0.01f; probability = 1f; }
            public Burst(float time, MinMaxCurve count) { this.time = time; this.count = count; cycleCount = 1; repeatInterval = 0.01f; probability = 1f; }
            public float time { get; set; }
            public MinMaxCurve count { get; set; }
            public int cycleCount { get; set; }
            public float repeatInterval { get; set; }
            public float probability { get; set; }
        }

        [Serializable]
        public partial struct MinMaxCurve
        {
            public MinMaxCurve(float constant) { mode = ParticleSystemCurveMode.Constant; constantMin = constant; constantMax = constant; curveMultiplier = constant; curve = null; }
            public MinMaxCurve(float min, float max) { mode = ParticleSystemCurveMode.TwoConstants; constantMin = min; constantMax = max; curveMultiplier = max; curve = null; }
            public MinMaxCurve(float multiplier, AnimationCurve curve) { mode = ParticleSystemCurveMode.Curve; constantMin = 0f; constantMax = multiplier; curveMultiplier = multiplier; this.curve = curve; }
            public ParticleSystemCurveMode mode { get; set; }
            public float constant { get { return constantMax; } set { constantMax = value; constantMin = value; } }
            public float constantMin { get; set; }
            public float constantMax { get; set; }
            public float curveMultiplier { get; set; }
            public AnimationCurve curve { get; set; }
            internal float Max { get { return Math.Max(constantMin, constantMax); } }
            public float Evaluate(float time) { return mode == ParticleSystemCurveMode.Curve && curve != null ? curve.Evaluate(time) * curveMultiplier : constantMax; }
            public float Evaluate(float time, float lerpFactor) { return mode == ParticleSystemCurveMode.TwoConstants ? Mathf.Lerp(constantMin, constantMax, lerpFactor) : Evaluate(time); }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        [Serializable]
        public partial struct MinMaxGradient
        {
            public MinMaxGradient(Color color) { mode = ParticleSystemGradientMode.Color; colorMin = color; colorMax = color; gradient = null; gradientMin = null; gradientMax = null; }
            public MinMaxGradient(Color min, Color max) { mode = ParticleSystemGradientMode.TwoColors; colorMin = min; colorMax = max; gradient = null; gradientMin = null; gradientMax = null; }
            public MinMaxGradient(Gradient gradient) { mode = ParticleSystemGradientMode.Gradient; colorMin = Color.white; colorMax = Color.white; this.gradient = gradient; gradientMin = null; gradientMax = null; }
            public ParticleSystemGradientMode mode { get; set; }
            public Color color { get { return colorMax; } set { colorMax = value; colorMin = value; } }
            public Color colorMin { get; set; }
            public Color colorMax { get; set; }
            public Gradient gradient { get; set; }
            public Gradient gradientMin { get; set; }
            public Gradient gradientMax { get; set; }
            public Color Evaluate(float time) { return mode == ParticleSystemGradientMode.Gradient && gradient != null ? gradient.Evaluate(time) : colorMax; }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
            public static implicit operator MinMaxGradient(Gradient gradient) { return new MinMaxGradient(gradient); }
        }

        public partial struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public Vector3 angularVelocity3D { get; set; }
            public float angularVelocity { get; set; }
            public float rotation { get; set; }
            public Vector3 rotation3D { get; set; }
            public float startLifetime { get; set; }
            public float remainingLifetime { get; set; }
            public float startSize { get; set; }
            public Vector3 startSize3D { get; set; }
            public Color32 startColor { get; set; }
            public uint randomSeed { get; set; }
            public float GetCurrentSize(ParticleSystem system) { return startSize; }
            public Color32 GetCurrentColor(ParticleSystem system) { return startColor; }
        }

        public partial struct EmitParams
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public float startLifetime { get; set; }
            public float startSize { get; set; }
            public Color32 startColor { get; set; }
        }
    }
}
