/*
 * Holds the ParticleSystem components on this GameObject and its children, and applies one
 * operation to all of them at once. The operations are play, pause, stop, clear, rewind, loop and
 * speed settings, and manual simulation, plus queries for life, playing state and particle count.
 * Awake fills the array, and every method reads it, so none of them works before Awake or a setter
 * supplies one. LateUpdate raises onParticleSystemsDeadEvent each frame in which no system is
 * alive.
 */
using System;
using UnityEngine;

namespace BrateLor.ParticleSystems
{
    [Serializable]
    public partial class ParticleSystems : MonoBehaviour
    {
        /// <summary>
        /// This is null until FindParticleSystems or a setter assigns it, and every loop reads its
        /// Length, so a call before then throws.
        /// </summary>
        private ParticleSystem[] particleSystemsArray;

        public ParticleSystem[] particleSystems {
            get => particleSystemsArray;
            set { particleSystemsArray = value; }
        }

        public void SetParticleSystems(ParticleSystem[] value)
        {
            particleSystemsArray = value;
        }

        public ParticleSystem[] GetParticleSystems()
        {
            return particleSystemsArray;
        }

        public void ClearParticles()
        {
            // Passing false limits each call to that one system. The array already holds the
            // children, so each system is handled once, not again through its parent; the same
            // holds for Play, Pause, Stop and Simulate.
            for (int index = 0; index < particleSystems.Length; index++)
                particleSystems[index].Clear(false);
        }

        public void ResetTime()
        {
            for (int index = 0; index < particleSystems.Length; index++) // For every child particle system...
                particleSystems[index].time = 0; // Reset time to 0 (play oneshot again).
        }

        public void PlayParticles()
        {
            for (int index = 0; index < particleSystems.Length; index++) // For every child particle system...
                particleSystems[index].Play(false); // Play child particle systems.
        }

        public void PauseParticles()
        {
            for (int index = 0; index < particleSystems.Length; index++) // For every child particle system...
                particleSystems[index].Pause(false); // Pause child particle systems.
        }

        public void StopParticles()
        {
            for (int index = 0; index < particleSystems.Length; index++) // For every child particle system...
                particleSystems[index].Stop(false); // Stop child particle systems.
        }

        public void SetSimulationSpeed(float speed)
        {
            for (int index = 0; index < particleSystems.Length; index++)
            {
                // main returns a struct, but writes through it reach the particle system itself,
                // so the local copy never has to be stored back.
                var mainModule = particleSystems[index].main;
                mainModule.simulationSpeed = speed;
            }
        }

        public void SetLoop(bool loop)
        {
            for (int index = 0; index < particleSystems.Length; index++)
            {
                var mainModule = particleSystems[index].main;
                mainModule.loop = loop;
            }
        }

        public void FindParticleSystems()
        {
            // This returns components on this GameObject and on its active descendants. Systems
            // added or activated later are left out until this runs again.
            particleSystems = GetComponentsInChildren<ParticleSystem>();
        }

        public void SimulateParticles(float time, bool restart = false)
        {
            for (int index = 0; index < particleSystems.Length; index++)
            {
                // This advances each system by time seconds. With restart true it rewinds first,
                // so Simulate(1, true) shows the state one second after the start.
                particleSystems[index].Simulate(time, false, restart);
            }
        }

        public bool AnyAlive()
        {
            for (int index = 0; index < particleSystems.Length; index++)
            {
                // A destroyed system converts to false, so it is skipped instead of throwing. An
                // empty array returns false.
                if (particleSystems[index] &&
                    particleSystems[index].IsAlive())
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsPlaying(bool checkAll = false)
        {
            // With no systems the result is false, even when checkAll is true.
            if (particleSystems.Length == 0)
                return false;

            // Without checkAll only the first system decides. With three systems of which only the
            // first plays, the result is true.
            if (!checkAll)
                return particleSystems[0].isPlaying;

            for (int index = 0; index < particleSystems.Length; index++)
            {
                if (!particleSystems[index].isPlaying)
                    return false;
            }

            return true;
        }

        public int GetParticleCount()
        {
            int particleCount = 0;

            for (int index = 0; index < particleSystems.Length; index++)
            {
                // Destroyed entries add nothing, so two systems holding 5 and 7 live particles
                // give 12.
                if (particleSystems[index])
                    particleCount += particleSystems[index].particleCount;
            }

            return particleCount;
        }

        /// <summary>
        /// This is raised from CheckDeadAndInvoke; subscribe with += or AddDeadHandler.
        /// </summary>
        public event ParticleSystemsDeadHandler onParticleSystemsDeadEvent;

        public void HandleStart()
        {
        }

        public void HandleUpdate()
        {
        }

        public void CheckDeadAndInvoke()
        {
            // This fires only when a handler exists and no system is alive. It runs every
            // LateUpdate, so the event repeats each frame while both stay true, and an empty array
            // counts as dead at once.
            if (onParticleSystemsDeadEvent != null &&
                !AnyAlive())
            {
                onParticleSystemsDeadEvent();
            }
        }

        public void AddDeadHandler(ParticleSystemsDeadHandler handler)
        {
            // Adding the same handler twice makes it run twice per raise, and RemoveDeadHandler
            // takes off one instance.
            onParticleSystemsDeadEvent += handler;
        }
        public void RemoveDeadHandler(ParticleSystemsDeadHandler handler)
        {
            onParticleSystemsDeadEvent -= handler;
        }


        public void SeekToFixedTime()
        {
            // This sets every system's playback position to the same fixed time instead of zero.
            for (int index = 0; index < particleSystems.Length; index++) // For every child particle system...
                particleSystems[index].time = 192;
        }

        /// <summary>
        /// PlayAll, PauseAll, StopAll, ClearAllParticles, ApplyLoop, ApplySimulationSpeed,
        /// SimulateStep, HasAliveParticles, IsStillPlaying and CountParticles repeat the bodies of
        /// the earlier methods one for one, so the notes above apply to each.
        /// </summary>
        public void PlayAll()
        {
            for (int index = 0; index < particleSystems.Length; index++) // For every child particle system...
                particleSystems[index].Play(false); // Play child particle systems.
        }

        public void PauseAll()
        {
            for (int index = 0; index < particleSystems.Length; index++) // For every child particle system...
                particleSystems[index].Pause(false); // Pause child particle systems.
        }

        public void StopAll()
        {
            for (int index = 0; index < particleSystems.Length; index++) // For every child particle system...
                particleSystems[index].Stop(false); // Stop child particle systems.
        }

        public void ClearAllParticles()
        {
            for (int index = 0; index < particleSystems.Length; index++)
                particleSystems[index].Clear(false);
        }

        public void ApplyLoop(bool loop)
        {
            for (int index = 0; index < particleSystems.Length; index++)
            {
                var mainModule = particleSystems[index].main;
                mainModule.loop = loop;
            }
        }

        public void ApplySimulationSpeed(float speed)
        {
            for (int index = 0; index < particleSystems.Length; index++)
            {
                var mainModule = particleSystems[index].main;
                mainModule.simulationSpeed = speed;
            }
        }

        public void SimulateStep(float time, bool restart = false)
        {
            for (int index = 0; index < particleSystems.Length; index++)
            {
                particleSystems[index].Simulate(time, false, restart);
            }
        }

        public bool HasAliveParticles()
        {
            for (int index = 0; index < particleSystems.Length; index++)
            {
                if (particleSystems[index] &&
                    particleSystems[index].IsAlive())
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsStillPlaying(bool checkAll = false)
        {
            if (particleSystems.Length == 0)
                return false;

            if (!checkAll)
                return particleSystems[0].isPlaying;

            for (int index = 0; index < particleSystems.Length; index++)
            {
                if (!particleSystems[index].isPlaying)
                    return false;
            }

            return true;
        }

        public int CountParticles()
        {
            int particleCount = 0;

            for (int index = 0; index < particleSystems.Length; index++)
            {
                if (particleSystems[index])
                    particleCount += particleSystems[index].particleCount;
            }

            return particleCount;
        }

        /// <summary>
        /// This runs before Start, so the array is ready when Start, Update and LateUpdate read it.
        /// A subclass overriding Awake must call FindParticleSystems itself.
        /// </summary>
        protected virtual void Awake()
        {
            FindParticleSystems();
        }
        protected virtual void Start()
        {
            HandleStart();
        }
        protected virtual void Update()
        {
            HandleUpdate();
        }
        protected virtual void LateUpdate()
        {
            CheckDeadAndInvoke();
        }
    }
}
