// Stand-in for Unity's UnityEngine.ContactPoint2D: where two colliders touch, as the caller sets it.
namespace UnityEngine
{
    public struct ContactPoint2D
    {
        public Vector2 point { get; set; }
    }
}
