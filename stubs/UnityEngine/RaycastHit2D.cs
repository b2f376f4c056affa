// Stand-in for Unity's UnityEngine.RaycastHit2D: the collider a 2D ray met.
namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
    }
}
