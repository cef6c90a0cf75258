/*
 * Implements a vortex affector that gives the shader a rotation axis taken from the object's up
 * direction, tilted by an Inspector Euler offset. Its Unity lifecycle methods forward to public
 * wrappers around the base steps, and it adds the axis computation, one extra shader vector and a
 * red scene-view line when selected.
 */
namespace BrateLor.Scripting.Effects
{
    [System.Serializable]
    public class VortexParticleAffectorGPU : ParticleAffectorGPU
    {
        [UnityEngine.Header("Affector Controls")]
        public UnityEngine.Vector3 axisOfRotationOffset = UnityEngine.Vector3.zero;

        /// <summary>
        /// Written by UpdateAxisOfRotation, in world space or in the particle system's local space
        /// to match its simulation space.
        /// </summary>
        private UnityEngine.Vector3 axisOfRotation;

        public void InitializeVortex()
        {
            InitializeBase();
        }

        public void BeginVortex()
        {
            StartBase();
        }

        public void UpdateVortex()
        {
            UpdateBase();
        }

        public void RefreshShader()
        {
            LateUpdateBase();
        }

        protected override void Awake()
        {
            InitializeVortex();
        }

        protected override void Start()
        {
            BeginVortex();
        }

        protected override void Update()
        {
            UpdateVortex();
        }

        protected override void LateUpdate()
        {
            RefreshShader();
        }

        protected override void UpdateAxisOfRotation()
        {
            UnityEngine.Vector3 up = UnityEngine.Quaternion.Euler(axisOfRotationOffset) * transform.up;

            // World-space particles use the tilted up vector as it is.
            if (currentParticleSystem.main.simulationSpace == UnityEngine.ParticleSystemSimulationSpace.World)
            {
                axisOfRotation = up;
            }
            else
            {
                UnityEngine.Quaternion parentRotation = transform.rotation;
                UnityEngine.Quaternion offsetParentRotation = UnityEngine.Quaternion.Euler(axisOfRotationOffset) * parentRotation;

                UnityEngine.Quaternion systemRotation = currentParticleSystem.transform.rotation;
                // Removing the system's own rotation expresses the tilted up axis in the system's
                // local frame; if both rotations match and the offset is zero, difference is
                // identity and the axis is (0, 1, 0).
                UnityEngine.Quaternion difference = UnityEngine.Quaternion.Inverse(systemRotation) * offsetParentRotation;

                axisOfRotation = difference * UnityEngine.Vector3.up;
            }
        }

        protected override void SetShaderParameters()
        {
            base.SetShaderParameters();

            // The conversion to Vector4 sets w to 0.
            shader.SetVector(CipherStrings.Decrypt("EbY8v6hoxKeGGrDYJgg+Sg9IchzloCMSL67cxCcrCfJHx3njHergxiWGPQUmVqqqPec1pKCi7m2bNLvk2UTkOaHqHsG10VnAeW6OaaOTuwyKgbjY/ULl8uXR2aGLBJjoF34ivcUWLC00Hiqr/OhS+N9xjpQG5/B2QNFt6eRNaCI=", true), axisOfRotation);
        }

        protected override void OnDrawGizmosSelected()
        {
            base.OnDrawGizmosSelected();

            UnityEngine.Gizmos.color = UnityEngine.Color.red;
            // The line starts at the position shifted by the base offset and runs along
            // transform.up for scaledRadius units, without the axis offset.
            UnityEngine.Gizmos.DrawLine(transform.position + offset, transform.position + offset + (transform.up * scaledRadius));
        }
    }
}
