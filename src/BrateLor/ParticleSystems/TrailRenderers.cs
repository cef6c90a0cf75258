/*
 * Collects the TrailRenderer components on this GameObject and its children in Start, and lets
 * callers switch autodestruct on or off for all of them. Awake and Update call methods with empty
 * bodies, so Start is the only lifecycle step with an effect. Subclasses override these steps and
 * reuse FindTrails.
 */
using System;
using UnityEngine;

namespace BrateLor.ParticleSystems
{
    [Serializable]
    public class TrailRenderers : MonoBehaviour
    {
        [HideInInspector]
        public TrailRenderer[] trailRenderers;

        public void InitTrails()
        {
        }

        public void FindTrails()
        {
            trailRenderers = GetComponentsInChildren<TrailRenderer>();
        }

        public void ResetTrails()
        {
        }

        public void SetAutodestruct(bool autodestruct)
        {
            // This needs FindTrails to have run first. SetAutodestruct and EnableAutodestruct
            // apply the value in the same way.
            for (int index = 0; index < trailRenderers.Length; index++)
                trailRenderers[index].autodestruct = autodestruct;
        }

        public void EnableAutodestruct(bool autodestruct)
        {
            for (int index = 0; index < trailRenderers.Length; index++)
                trailRenderers[index].autodestruct = autodestruct;
        }
        protected virtual void Awake()
        {
            InitTrails();
        }
        protected virtual void Start()
        {
            FindTrails();
        }
        protected virtual void Update()
        {
            ResetTrails();
        }
    }
}
