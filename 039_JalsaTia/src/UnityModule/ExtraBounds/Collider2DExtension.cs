/*
 * Measures how much two 2D colliders overlap using their world-space axis-aligned bounding boxes,
 * so a circle counts as its box.
 */
#region Namespace
using UnityEngine;
#endregion

namespace UnityModule.ExtraBounds
{
    public static class Collider2DExtension
    {
        /// <summary>
        /// 2つのCollider2Dの重なり面積を計算する
        /// </summary>
        public static float CalcOverlapArea(this Collider2D collider1, Collider2D collider2)
        {
            // A missing or destroyed collider, which Unity's == treats as null, yields 0.
            if (collider1 == null || collider2 == null)
            {
                return 0f;
            }
            return collider1.bounds.CalcOverlapArea(collider2.bounds);
        }
    }
}
