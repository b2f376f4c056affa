// Stand-in for Unity's UnityEngine.PolygonCollider2D: keeps its outline points.
namespace UnityEngine
{
    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points { get; set; } = new Vector2[0];
    }
}
