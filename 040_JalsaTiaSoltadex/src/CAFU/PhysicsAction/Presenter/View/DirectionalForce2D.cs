/*
 * Each physics step pulls this body toward ConnectionObject with an inverse-square force,
 * multiplies its velocity by 0.99 as drag and zeroes its spin.
 */
using UnityEngine;

namespace CAFU.PhysicsAction.Presenter.View
{
    public class DirectionalForce2D : MonoBehaviour
    {
        public Transform ConnectionObject;

        public float offset = 0.1f;

        public float PowerFactor = 1f;

        void FixedUpdate()
        {
            // 引力しかないバージョン
            Vector3 direction = ConnectionObject.position - transform.position;
            var distance = direction.magnitude;
            // offset keeps the force finite when positions coincide: at distance 0, offset 0.1 and
            // PowerFactor 1, magnitude is 1 / 0.01 × fixedDeltaTime = 100 × fixedDeltaTime.
            var distanceFromSurface = distance + offset;
            var sqrDistance = distanceFromSurface * distanceFromSurface;
            var gravityMage = PowerFactor / sqrDistance * Time.fixedDeltaTime;
            Vector3 forceVector = direction.normalized * gravityMage;

            // Ground用の空気抵抗
            GetComponent<Rigidbody2D>().velocity *= 0.99f;

            // 回転抑制
            GetComponent<Rigidbody2D>().angularVelocity *= 0;

            // 引力を加える
            GetComponent<Rigidbody2D>().AddForce(forceVector);
        }
    }
}
