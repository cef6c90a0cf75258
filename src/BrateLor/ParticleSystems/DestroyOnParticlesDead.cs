/*
 * Removes its GameObject once every particle system under it has died. Awake gathers the systems.
 * Start attaches a handler to the base class's dead event, and that handler destroys the object.
 * LateUpdate tests each frame whether any system is still alive. The base check fires only when a
 * handler is attached, so nothing can happen before Start has subscribed.
 */
using System;
using UnityEngine;

namespace BrateLor.ParticleSystems
{
    [Serializable]
    public class DestroyOnParticlesDead : ParticleSystems
    {
        public void CollectParticleSystems()
        {
            FindParticleSystems();
        }

        public void UpdateParticles()
        {
            HandleUpdate();
        }

        public void SubscribeToDeath()
        {
            HandleStart();

            // Each call adds the handler once more, so calling this twice makes Destroy run twice.
            onParticleSystemsDeadEvent += OnParticleSystemsDead;
        }

        private void OnParticleSystemsDead()
        {
            Destroy(gameObject);
        }

        public void CheckParticlesDead()
        {
            CheckDeadAndInvoke();
        }

        protected override void Awake()
        {
            CollectParticleSystems();
        }
        protected override void Start()
        {
            SubscribeToDeath();
        }
        protected override void Update()
        {
            UpdateParticles();
        }

        protected override void LateUpdate()
        {
            CheckParticlesDead();
        }
    }
}
