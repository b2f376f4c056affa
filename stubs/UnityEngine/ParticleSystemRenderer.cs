// Stand-in for Unity's UnityEngine.ParticleSystemRenderer: a renderer of a particle system; draws nothing.
namespace UnityEngine
{
    public class ParticleSystemRenderer : Renderer
    {
    }
}
