// Stand-in for Unity's UnityEngine.BoxCollider2D: a box of size around the collider's position, no physics.
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        public override Bounds bounds => new Bounds(transform.position + (Vector3)offset, size);
    }
}
