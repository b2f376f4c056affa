// Stand-in for Unity's UnityEngine.ParticleSystem: no particles; it keeps whether it plays and
// whether its emission is on.
namespace UnityEngine
{
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }

    public partial class ParticleSystem : Component
    {
        private bool emissionEnabled = true;

        public bool isPlaying { get; private set; }

        public void Play(bool withChildren = true) => isPlaying = true;

        /// <summary>
        /// withChildren and stopBehavior are ignored here; Unity applies them to child systems and
        /// to the particles already emitted.
        /// </summary>
        public void Stop(bool withChildren = true, ParticleSystemStopBehavior stopBehavior = ParticleSystemStopBehavior.StopEmitting) => isPlaying = false;

        public EmissionModule emission => new EmissionModule(this);

        public struct EmissionModule
        {
            private readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system) { this.system = system; }

            public bool enabled { get => system.emissionEnabled; set => system.emissionEnabled = value; }
        }
    }
}
