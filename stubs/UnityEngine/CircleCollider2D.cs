// Stand-in for Unity's UnityEngine.CircleCollider2D: a radius, no physics.
namespace UnityEngine
{
    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
    }
}
