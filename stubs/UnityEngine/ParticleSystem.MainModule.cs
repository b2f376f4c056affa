// Stand-in for Unity's UnityEngine.ParticleSystem.MainModule: keeps the start colour set on it.
namespace UnityEngine
{
    public partial class ParticleSystem
    {
        private Color mainStartColor = Color.white;

        public MainModule main => new MainModule(this);

        public struct MainModule
        {
            private readonly ParticleSystem system;

            internal MainModule(ParticleSystem system) { this.system = system; }

            public Color startColor { get => system.mainStartColor; set => system.mainStartColor = value; }
        }
    }
}
