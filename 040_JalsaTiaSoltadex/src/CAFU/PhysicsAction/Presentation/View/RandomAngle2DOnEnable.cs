/*
 * On each enable, stops the Rigidbody2D and sets the object's rotation to a random angle in
 * degrees between RandomStartAngle and RandomEndAngle, optionally negated.
 */
using UnityEngine;

namespace CAFU.PhysicsAction.Presentation.View
{
    public class RandomAngle2DOnEnable : MonoBehaviour
    {
        public float RandomStartAngle = 20f;

        public float RandomEndAngle = 50f;

        public bool IsRandomSign;

        private Rigidbody2D Rigid2D;

        void Awake()
        {
            Rigid2D = GetComponent<Rigidbody2D>();
        }

        void OnEnable()
        {
            // With IsRandomSign, about half the time the angle is negated, so the default 20–50
            // becomes -50 to -20.
            var sign = IsRandomSign ? (Random.value >= 0.5f ? 1 : -1) : 1;
            var randomAngle = sign * Random.Range(RandomStartAngle, RandomEndAngle);
            Rotate(randomAngle);
        }

        private void Rotate(float degree)
        {
            Rigid2D.angularVelocity = 0;

            Rigid2D.velocity = Vector2.zero;

            // Resetting to identity first makes the angle absolute instead of adding to the
            // previous rotation.
            transform.rotation = Quaternion.identity;
            transform.Rotate(Vector3.forward, degree);
        }
    }
}
