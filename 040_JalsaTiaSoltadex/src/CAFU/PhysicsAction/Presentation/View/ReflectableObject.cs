/*
 * Empty marker component: ReflectCollision2D bounces only off colliders whose GameObject has it.
 */
using UnityEngine;

namespace CAFU.PhysicsAction.Presentation.View
{
    public class ReflectableObject : MonoBehaviour
    {

    }
}
