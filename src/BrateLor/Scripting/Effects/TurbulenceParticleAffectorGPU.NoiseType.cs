namespace BrateLor.Scripting.Effects
{
    public partial class TurbulenceParticleAffectorGPU
    {
        /// <summary>
        /// Each name is a kernel of the compute shader and each value its index in kernelNames, so
        /// the members keep default numbering. The octave variant reads octaves, lacunarity and
        /// persistence.
        /// </summary>
        public enum NoiseType
        {
            Simplex,
            SimplexOctave
        }

        public NoiseType noiseType;
    }
}
