using UnityEngine;

namespace CAFU.PhysicsAction.Presentation.View
{
    [RequireComponent(typeof(Rigidbody2D))]
    public class ConstantSpeed2D : MonoBehaviour
    {
        /// <summary>
        /// units per second.
        /// </summary>
        public float Speed;
        public Vector2 Direction;

        void FixedUpdate()
        {
            // Speed is set as velocity directly, so the body moves Speed units per
            // second.
            var currentSpeed = Speed;
            // The velocity is overwritten on every physics step, so forces and collisions cannot
            // change the speed or heading for longer than one step.
            GetComponent<Rigidbody2D>().velocity = Direction.normalized * currentSpeed;
        }
    }
}
