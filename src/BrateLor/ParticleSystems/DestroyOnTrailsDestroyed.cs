/*
 * Destroys its GameObject once every trail renderer found under it has been destroyed. Start
 * collects the trails, and Update scans them each frame. Start runs before the first Update, so
 * the array is filled by the time it is read.
 */
using System;
using UnityEngine;

namespace BrateLor.ParticleSystems
{
    [Serializable]
    public class DestroyOnTrailsDestroyed : TrailRenderers
    {
        public void InitializeTrails()
        {
            InitTrails();
        }

        public void StartTrailWatch()
        {
            FindTrails();
        }

        public void DestroyWhenTrailsGone()
        {
            ResetTrails();

            bool allTrailsDestroyed = true;

            for (int index = 0; index < trailRenderers.Length; index++)
            {
                // A destroyed UnityEngine.Object compares equal to null, so this finds any trail
                // still present. If no trails were found, the object is destroyed on the first
                // Update.
                if (trailRenderers[index] != null)
                {
                    allTrailsDestroyed = false;
                    break;
                }
            }

            if (allTrailsDestroyed)
                Destroy(gameObject);
        }

        protected override void Awake()
        {
            InitializeTrails();
        }
        protected override void Start()
        {
            StartTrailWatch();
        }
        protected override void Update()
        {
            DestroyWhenTrailsGone();
        }
    }
}
