// Stand-in for Unity's UnityEngine.BoxCollider: a 3D box collider, no physics.
namespace UnityEngine
{
    public class BoxCollider : Collider { }
}
