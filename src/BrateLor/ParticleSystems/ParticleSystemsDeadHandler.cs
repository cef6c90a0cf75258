namespace BrateLor.ParticleSystems
{
    /// <summary>
    /// Raised by ParticleSystems when none of its systems is alive.
    /// </summary>
    public delegate void ParticleSystemsDeadHandler();
}
