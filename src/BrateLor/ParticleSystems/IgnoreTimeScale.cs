/*
 * Keeps the sibling ParticleSystems component's particles moving in real time, ignoring
 * Time.timeScale. Start caches that component, and each Update advances every system by the
 * unscaled frame time. Effects therefore still play while the game runs at a time scale of zero.
 */
using System;
using UnityEngine;

namespace BrateLor.ParticleSystems
{
    [Serializable]
    [RequireComponent(typeof(ParticleSystems))]
    public class IgnoreTimeScale : MonoBehaviour
    {
        private ParticleSystems particleSystems;

        /// <summary>
        /// This throws if it runs before CacheParticleSystems has filled the cached reference.
        /// </summary>
        public void SimulateUnscaled()
        {
            // Simulate particles with unscaled time delta.
            particleSystems.SimulateParticles(Time.unscaledDeltaTime);
        }

        public void CacheParticleSystems()
        {
            particleSystems = GetComponent<ParticleSystems>();
        }

        public void Prepare()
        {

        }

        void Awake()
        {
            Prepare();
        }

        void Start()
        {
            CacheParticleSystems();
        }

        void Update()
        {
            SimulateUnscaled();
        }
    }
}
