// Stand-in for Unity's UnityEngine.CapsuleCollider2D: a capsule's box of size around the collider's position, no physics.
namespace UnityEngine
{
    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        public override Bounds bounds => new Bounds(transform.position + (Vector3)offset, size);
    }
}
