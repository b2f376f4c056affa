// Stand-in for Unity's UnityEngine.ContactFilter2D: an empty filter (no layer or depth limit).
namespace UnityEngine
{
    public struct ContactFilter2D
    {
    }
}
