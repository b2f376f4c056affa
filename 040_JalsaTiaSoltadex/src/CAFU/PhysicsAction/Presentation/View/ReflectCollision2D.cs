/*
 * Bounces a 2D body off colliders whose GameObject carries ReflectableObject. On each such hit it
 * reflects the object's facing direction about the wall's normal, turns the object to face the
 * result and keeps its current speed. Both directions are derived from Z rotations, not from
 * contact points.
 */
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace CAFU.PhysicsAction.Presentation.View
{
    [RequireComponent(typeof(Rigidbody2D))]
    public class ReflectCollision2D : MonoBehaviour
    {
        private Rigidbody2D Rigid2D;

        private void Awake()
        {
            Rigid2D = GetComponent<Rigidbody2D>();
        }

        private void OnEnable()
        {
            // The subscription ends on disable and is rebuilt on the next enable; collisions with
            // objects lacking ReflectableObject are ignored.
            this.OnCollisionEnter2DAsObservable()
                .Where(it => it.collider.gameObject.GetComponent<ReflectableObject>() != null)
                .TakeUntilDisable(this)
                .Subscribe(it =>
                {
                    Reflect(it);
                })
                .AddTo(this);
        }


        private void Reflect(Collision2D collision)
        {
            // The normal is the direction at the wall's Z angle minus 90°, in radians; a wall at
            // 90° gives normal (1, 0).
            var normalDegree = (collision.collider.transform.rotation.eulerAngles.z - 90) * (float)Math.PI / 180;
            var normal = new Vector2(Mathf.Cos(normalDegree), Mathf.Sin(normalDegree));

            // Forward is the object's local +X direction, so the object must face along its X
            // axis.
            var forwardDegree = transform.rotation.eulerAngles.z * (float)Math.PI / 180;
            var forward = new Vector2(Mathf.Cos(forwardDegree), Mathf.Sin(forwardDegree));

            // Example: forward at 0° is (1, 0); with normal (1, 0) the reflection is (-1, 0),
            // giving 180°.
            var reflect = Vector2.Reflect(forward, normal);
            var reflectDegree = Mathf.Atan2(reflect.y, reflect.x) * Mathf.Rad2Deg;

            Rotate(reflectDegree, reflect);
        }

        private void Rotate(float degree, Vector2 reflect)
        {
            Rigid2D.angularVelocity = 0;

            // Speed magnitude is kept and only the direction becomes the reflected unit vector.
            Rigid2D.velocity = Rigid2D.velocity.magnitude * reflect;

            transform.rotation = Quaternion.identity;
            transform.Rotate(Vector3.forward, degree);
        }
    }
}
