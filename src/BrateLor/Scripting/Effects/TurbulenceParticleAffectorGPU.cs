/*
 * Drives a GPU noise affector whose noise field scrolls over time. Awake, Start, Update and
 * LateUpdate each forward to a public method that calls the matching base step, so the same
 * sequence can also be run by hand. Start draws three random per-axis offsets once, each
 * LateUpdate adds time times speed to them and picks the kernel from noiseType, and
 * SetShaderParameters sends the Inspector values and offsets to the shader.
 */
namespace BrateLor.Scripting.Effects
{
    [System.Serializable]
    public partial class TurbulenceParticleAffectorGPU : ParticleAffectorGPU
    {
        [UnityEngine.Header("Affector Controls")]
        public float speed;

        [UnityEngine.Range(0, 8)]
        public float frequency;

        // Octave variant controls.
        [UnityEngine.Header("Octave Variant-Only Controls")]

        [UnityEngine.Range(1, 8)]
        public int octaves;

        [UnityEngine.Range(0, 4)]
        public float lacunarity; // Rate of change between octaves.

        [UnityEngine.Range(0, 1)]
        public float persistence; // How much strength successive octaves have over the final value.

        /// <summary>
        /// Per-axis seeds drawn once in InitializeNoise, so separate instances usually sample
        /// different regions of the noise.
        /// </summary>
        private float randomX;
        private float randomY;
        private float randomZ;

        /// <summary>
        /// Current scroll position per axis, rewritten each LateUpdate and sent to the shader
        /// together as one vector.
        /// </summary>
        private float offsetX;
        private float offsetY;
        private float offsetZ;

        public TurbulenceParticleAffectorGPU()
        {
            speed = 1.0f;
            frequency = 1.0f;

            noiseType = NoiseType.Simplex;

            octaves = 1;
            lacunarity = 2.0f;
            persistence = 0.5f;
        }

        public void UpdateNoiseOffsets()
        {
            float time = UnityEngine.Time.time;

            // All three axes advance by the same time * speed; for example time 10, speed 1 and
            // randomX 5 give offsetX 15, and speed 0 holds the field at its random seeds.
            offsetX = time * speed + randomX;
            offsetY = time * speed + randomY;
            offsetZ = time * speed + randomZ;

            // The enum's integer value is the kernel index, and kernelNames holds the enum's names
            // sorted by value, so the two line up when the values run 0, 1, 2 in order.
            currentKernel = (int)noiseType;

            // Offsets and kernel are set before LateUpdateBase runs, so they are current for
            // anything it does this frame.
            LateUpdateBase();
        }

        public void InitializeAffector()
        {
            InitializeBase();
        }

        public void InitializeNoise()
        {
            // Filled before StartBase so the names are already in place when the base start step
            // runs.
            kernelNames = System.Enum.GetNames(typeof(NoiseType));

            StartBase();

            // Drawn only after StartBase; the float overload of Random.Range can return either
            // bound.
            randomX = UnityEngine.Random.Range(-32.0f, 32.0f);
            randomY = UnityEngine.Random.Range(-32.0f, 32.0f);
            randomZ = UnityEngine.Random.Range(-32.0f, 32.0f);
        }

        public void UpdateAffector()
        {
            UpdateBase();
        }

        protected override void Awake()
        {
            InitializeAffector();
        }

        protected override void Start()
        {
            InitializeNoise();
        }

        protected override void Update()
        {
            UpdateAffector();
        }

        protected override void LateUpdate()
        {
            UpdateNoiseOffsets();
        }

        protected override void SetShaderParameters()
        {
            base.SetShaderParameters();

            shader.SetFloat(CipherStrings.Decrypt("DDRhJLbCLMlQ5gUFyzGuOhw4/pWk12ptdZlX4qszUvN8IfTDa/boKUcP6ui79plXUG0ZuPZS9gg57+WBfqc3sXUt09WuMYzRpz/CkxWSSMtCOjm21hG8uB0TGhr9ZiTdHBs7ZyVMXhERFOr2gPc2uXLET6m8eHR3skNa6GkPWlk=", true), frequency);

            shader.SetInt(CipherStrings.Decrypt("jeYyOp8Q/lT48XdAB/KjCeo5zlq6jpRlYmyFRly6kTXZVvhq4Ocb2UXAQgzKcJkmJSO8j6WYaXmMjv6HFBwysj5XzsYo6/+rTp4Hfb+52l+FmBcsh2BGvBaRj9SBrSLxstMACv/VuSwrToG/xvhridD2PJW8oI4CLnT4UjRIAOg=", true), octaves);
            shader.SetFloat(CipherStrings.Decrypt("CLJjmVoWDWcfW/f2iiZhbppbVOHBKqLNbMSgHL7k5FKrABA/pYxYgKQhbQ3hb942PgkqRAx3R6M80bpFQsm8fSgRpvvXX7BuT0g24pKdC0/nkAQDGz5xy1HZXeGyAynNbHdvMKp2RLD1UK5PjxMU8gmYqcWOkR6WYG+3/IFL0kA=", true), lacunarity);
            shader.SetFloat(CipherStrings.Decrypt("MIFRPsLm2UGjaqeLHsDkJoO5ek1O7VBYwxXnhoKWx4NC6yP3A7e6TQ/8s7HE8LOok1iImvcXvAdLSW9JZTDV/PaMIpeXZRZX5dVC30P/hRtOxuPe6AxesuoqfPuqpv4PVU/crqU+qtBfoQSSCxlJQLDoCBNkEChjxSWc/40M/0Y=", true), persistence);

            shader.SetVector(CipherStrings.Decrypt("mFdyk53nm6pIabKA/dMw4QSCA6DQZE1cp/k7n1oHqhuw8q9KNfvEjy3vSpiSWdY9SFpmnGKiClfHeqQNrIRlmhGpEv2+EXIDsJwo0BGN1K9Ms2qf8Hcor8rsXd/bp3jXXysOC1POP5Ppj5FTQrhIWc9GCLC8QrCbEHXRt3NUSDk=", true), new UnityEngine.Vector3(offsetX, offsetY, offsetZ));
        }

        protected override void OnDrawGizmosSelected()
        {
            base.OnDrawGizmosSelected();
        }
    }
}
