// Stand-in for Unity's UnityEngine.BoxCollider: a box of size around center, no physics.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        public Vector3 center { get; set; }
    }
}
