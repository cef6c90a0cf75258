/*
 * Destroys its own GameObject a set number of seconds after Start, two by default; each further
 * DestroyAfterDelay call schedules another destroy.
 */
using System;
using UnityEngine;

namespace BrateLor.ParticleSystems
{
    [Serializable]
    public class DestroyAfterTime : MonoBehaviour
    {
        public float time = 2;

        public void DestroyAfterDelay()
        {
            Destroy(gameObject, time);

        }

        private void Start()
        {
            DestroyAfterDelay();

        }
    }
}
