/*
 * Computes the overlap area of two Bounds projected on the XY plane, ignoring Z.
 */
#region Namespace
using UnityEngine;
#endregion

namespace UnityModule.ExtraBounds
{
    public static class BoundsExtension
    {
        /// <summary>
        /// 2つのBoundsのXY平面上の重なり面積を計算する
        /// </summary>
        public static float CalcOverlapArea(this Bounds bounds1, Bounds bounds2)
        {
            // On each axis the overlap runs from the larger min to the smaller max.
            var minX = bounds1.min.x < bounds2.min.x ? bounds2.min.x : bounds1.min.x;
            var maxX = bounds1.max.x < bounds2.max.x ? bounds1.max.x : bounds2.max.x;
            var minY = bounds1.min.y < bounds2.min.y ? bounds2.min.y : bounds1.min.y;
            var maxY = bounds1.max.y < bounds2.max.y ? bounds1.max.y : bounds2.max.y;
            // Touching edges give width 0 and area 0, and disjoint boxes return 0. Example: X 0..4
            // against 2..6 and Y 0..3 against 1..5 gives 2 * 2 = 4.
            return minX <= maxX && minY <= maxY ? (maxX - minX) * (maxY - minY) : 0f;
        }
    }
}
