// Stand-in for Unity's ParticleSystem (no Unity here): no particles are drawn or simulated one by
// one (GetParticles hands out particleCount of them, which carry no data, so SetParticles has
// nothing to keep); the system keeps Unity's playing state (playing, emitting, stopping while its particles
// live out their lifetime, paused, stopped), its time and an estimated particle count, and logs
// "[Particles] play/stop <name>". The modules (main, emission, shape) are views on the system as
// in Unity: `var m = ps.main; m.loop = false;` changes the system.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Each constructed system joins a static list that Host ticks after every update. TickAll
    /// skips paused systems and those on inactive objects, and advances the rest by scaled or
    /// unscaled delta time multiplied by simulationSpeed. Advance ends a Stopping system once one
    /// lifetime has passed since emission stopped, and a non-looping Playing system after delay
    /// plus duration plus lifetime, then runs the stop action if no Emit particles remain. Play,
    /// Pause, Stop, Clear and Simulate act on this system alone, or with children on every
    /// ParticleSystem below its object, inactive ones included.
    /// </summary>
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }
    public enum ParticleSystemSimulationSpace { Local, World, Custom }
    public enum ParticleSystemStopAction { None, Disable, Destroy, Callback }
    public enum ParticleSystemCurveMode { Constant, Curve, TwoCurves, TwoConstants }

    public partial class ParticleSystemRenderer : Renderer
    {
    }

    [RequireComponent(typeof(ParticleSystemRenderer))]
    public partial class ParticleSystem : Behaviour
    {
        // ---- module settings (copied by Instantiate, as Unity serializes them) ----
        internal float m_duration = 5f;
        internal bool m_loop = true;
        internal MinMaxCurve m_startLifetime = 5f, m_startDelay = 0f;
        internal float m_simulationSpeed = 1f;
        internal bool m_playOnAwake = true;
        internal int m_maxParticles = 1000;
        internal bool m_useUnscaledTime;
        internal ParticleSystemStopAction m_stopAction;
        internal ParticleSystemSimulationSpace m_simulationSpace;
        internal bool m_emissionEnabled = true;
        internal MinMaxCurve m_rateOverTime = 10f;
        internal Burst[] m_bursts = new Burst[0];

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
                if (!(emitted?.Count > 0)) Finished();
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

        public partial struct Particle
        {
        }

        public int GetParticles(Particle[] particles) { return Math.Min(particles.Length, particleCount); }
        public void SetParticles(Particle[] particles, int size) { }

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
        public void Pause(bool withChildren) { foreach (ParticleSystem p in Targets(withChildren)) p.paused = true; }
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
        public void Clear(bool withChildren)
        {
            foreach (ParticleSystem p in Targets(withChildren))
            {
                p.emitted = null;
                // While a system is playing, Clear here drops only Emit's particles, so its
                // estimated particleCount keeps the rate-based part; Unity's Clear removes every
                // live particle at once.
                if (p.state == State.Stopping) { p.state = State.Stopped; p.elapsed = 0f; }
                else if (p.state == State.Playing) p.emitStoppedAt = p.elapsed;
            }
        }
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

        // ---- obsolete accessors the scripts still use ----
        public bool enableEmission { get { return m_emissionEnabled; } set { m_emissionEnabled = value; } }

        // ---- modules ----
        public MainModule main { get { return new MainModule(this); } }

        public partial struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public float duration { get { return ps.m_duration; } set { ps.m_duration = value; } }
            public bool loop { get { return ps.m_loop; } set { ps.m_loop = value; } }
            public MinMaxCurve startLifetime { get { return ps.m_startLifetime; } set { ps.m_startLifetime = value; } }
            public float simulationSpeed { get { return ps.m_simulationSpeed; } set { ps.m_simulationSpeed = value; } }
            public bool playOnAwake { get { return ps.m_playOnAwake; } set { ps.m_playOnAwake = value; } }
            public ParticleSystemStopAction stopAction { get { return ps.m_stopAction; } set { ps.m_stopAction = value; } }
            public ParticleSystemSimulationSpace simulationSpace { get { return ps.m_simulationSpace; } set { ps.m_simulationSpace = value; } }
        }

        [Serializable]
        public partial struct Burst
        {
            public MinMaxCurve count { get; set; }
        }

        [Serializable]
        public partial struct MinMaxCurve
        {
            public MinMaxCurve(float constant) { mode = ParticleSystemCurveMode.Constant; constantMin = constant; constantMax = constant; curveMultiplier = constant; curve = null; }
            public ParticleSystemCurveMode mode { get; set; }
            public float constantMin { get; set; }
            public float constantMax { get; set; }
            public float curveMultiplier { get; set; }
            public AnimationCurve curve { get; set; }
            internal float Max { get { return Math.Max(constantMin, constantMax); } }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }
    }
}
