/*
 * Clamps this object's world position into AreaBounds on all three axes every frame.
 */
#region Namespace
using System;
using UnityEngine;
#endregion

namespace UnityModule.TransformConstraints
{
    /// <summary>
    /// 位置を指定した範囲内に制限する
    /// </summary>
    public class MoveAreaConstraint : MonoBehaviour
    {
        public Bounds AreaBounds;

        /// <summary>
        /// LateUpdate runs after Update-driven moves, so the clamp wins. Example: bounds X -5..5
        /// turn an x of 7 into 5.
        /// </summary>
        private void LateUpdate()
        {
            var x = Math.Min(AreaBounds.max.x, Math.Max(AreaBounds.min.x, transform.position.x));
            var y = Math.Min(AreaBounds.max.y, Math.Max(AreaBounds.min.y, transform.position.y));
            var z = Math.Min(AreaBounds.max.z, Math.Max(AreaBounds.min.z, transform.position.z));
            transform.position = new Vector3(x, y, z);
        }
    }
}
