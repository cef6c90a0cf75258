using System.Runtime.InteropServices;
using UnityEngine;

namespace BrateLor.Scripting.Effects
{
    /// <summary>
    /// Base of the GPU particle affectors: each LateUpdate it runs the chosen compute kernel once for
    /// every particle system under this object, with this object's position and radius, over that
    /// system's live particles, which go to the kernel in a compute buffer and come back.
    /// Subclasses set kernelNames before StartBase and currentKernel before LateUpdateBase.
    /// </summary>
    [System.Serializable]
    public abstract class ParticleAffectorGPU : MonoBehaviour
    {
        [Header("Common Controls")]
        public ComputeShader shader;

        public float radius = 1.0f;

        /// <summary>
        /// The affected region's centre relative to this object's position.
        /// </summary>
        public Vector3 offset = Vector3.zero;

        /// <summary>
        /// A subclass with more than one kernel replaces this before StartBase; the default is the
        /// single kernel a new compute shader has.
        /// </summary>
        protected string[] kernelNames = { "CSMain" };
        protected int currentKernel;
        protected ParticleSystem currentParticleSystem;

        /// <summary>
        /// radius times this object's largest world scale, updated every Update.
        /// </summary>
        protected float scaledRadius;

        private ParticleSystem[] particleSystems;
        private int[] kernels;

        /// <summary>
        /// Each system's particles and the compute buffer that hands them to the kernel.
        /// </summary>
        private ParticleSystem.Particle[][] particles;
        private ComputeBuffer[] particleBuffers;

        protected void InitializeBase()
        {
            particleSystems = GetComponentsInChildren<ParticleSystem>();
            particles = new ParticleSystem.Particle[particleSystems.Length][];
            particleBuffers = new ComputeBuffer[particleSystems.Length];
        }

        /// <summary>
        /// Looks up the kernels by kernelNames, in order.
        /// </summary>
        protected void StartBase()
        {
            kernels = new int[kernelNames.Length];

            for (int index = 0; index < kernelNames.Length; index++)
                kernels[index] = shader.FindKernel(kernelNames[index]);
        }

        protected void UpdateBase()
        {
            Vector3 scale = transform.lossyScale;
            scaledRadius = radius * Mathf.Max(scale.x, Mathf.Max(scale.y, scale.z));
        }

        /// <summary>
        /// Sets the parameters for each system in turn, binds its particles and dispatches one thread
        /// per particle, in groups of 64; the particles the kernel wrote are set back on the system.
        /// </summary>
        protected void LateUpdateBase()
        {
            for (int index = 0; index < particleSystems.Length; index++)
            {
                currentParticleSystem = particleSystems[index];

                UpdateAxisOfRotation();
                SetShaderParameters();

                int particleCount = currentParticleSystem.particleCount;

                if (particleCount > 0)
                {
                    ComputeBuffer particleBuffer = GetParticleBuffer(index, particleCount);

                    currentParticleSystem.GetParticles(particles[index]);
                    particleBuffer.SetData(particles[index]);
                    shader.SetBuffer(kernels[currentKernel], "particles", particleBuffer);

                    shader.Dispatch(kernels[currentKernel], (particleCount + 63) / 64, 1, 1);

                    particleBuffer.GetData(particles[index]);
                    currentParticleSystem.SetParticles(particles[index], particleCount);
                }
            }
        }

        /// <summary>
        /// The buffer for system index, made anew whenever its particle count changes so that the
        /// kernel sees exactly its live particles.
        /// </summary>
        private ComputeBuffer GetParticleBuffer(int index, int particleCount)
        {
            if (particleBuffers[index] == null || particleBuffers[index].count != particleCount)
            {
                if (particleBuffers[index] != null)
                    particleBuffers[index].Release();

                particles[index] = new ParticleSystem.Particle[particleCount];
                particleBuffers[index] = new ComputeBuffer(particleCount, Marshal.SizeOf(typeof(ParticleSystem.Particle)));
            }

            return particleBuffers[index];
        }

        protected virtual void Awake()
        {
            InitializeBase();
        }

        protected virtual void Start()
        {
            StartBase();
        }

        protected virtual void Update()
        {
            UpdateBase();
        }

        protected virtual void LateUpdate()
        {
            LateUpdateBase();
        }

        protected virtual void OnDestroy()
        {
            foreach (ComputeBuffer particleBuffer in particleBuffers)
            {
                if (particleBuffer != null)
                    particleBuffer.Release();
            }
        }

        /// <summary>
        /// Pushes the parameters every kernel reads; subclasses add their own after calling this.
        /// </summary>
        protected virtual void SetShaderParameters()
        {
            shader.SetFloat("radius", scaledRadius);
            shader.SetFloat("deltaTime", Time.deltaTime);
            shader.SetInt("particleCount", currentParticleSystem.particleCount);
            shader.SetVector("position", transform.position + offset);
        }

        protected virtual void UpdateAxisOfRotation()
        {
        }

        protected virtual void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.yellow;
            Gizmos.DrawWireSphere(transform.position + offset, scaledRadius);
        }
    }
}
