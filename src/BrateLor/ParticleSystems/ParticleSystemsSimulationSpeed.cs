/*
 * Drives every particle system under the object at a chosen simulation speed. Awake finds the
 * systems, and LateUpdate runs the base dead check. Update writes speed to each system every
 * frame, so a change to the field takes effect on the next frame.
 */
using System;
using UnityEngine;

namespace BrateLor.ParticleSystems
{
    [Serializable]
    public class ParticleSystemsSimulationSpeed : ParticleSystems
    {
        /// <summary>
        /// 1 is the normal rate, 2 is double and 0.5 is half.
        /// </summary>
        public float speed = 1.0f;

        public void InitializeSystems()
        {
            FindParticleSystems();
        }

        public void OnStartSpeed()
        {
            HandleStart();
        }

        public void ApplySpeedUpdate()
        {
            HandleUpdate();

            SetSimulationSpeed(speed);
        }

        public void OnLateUpdateSpeed()
        {
            CheckDeadAndInvoke();
        }

        protected override void Awake()
        {
            InitializeSystems();
        }
        protected override void Start()
        {
            OnStartSpeed();
        }
        protected override void Update()
        {
            ApplySpeedUpdate();
        }
        protected override void LateUpdate()
        {
            OnLateUpdateSpeed();
        }
    }
}
