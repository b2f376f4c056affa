/*
 * Computes the overlap area of two Rects given in the same coordinate space.
 */
#region Namespace
using UnityEngine;
#endregion

namespace UnityModule.ExtraBounds
{
    public static class RectExtension
    {
        /// <summary>
        /// 2つのRectの重なり面積を計算する
        /// </summary>
        public static float CalcOverlapArea(this Rect rect1, Rect rect2)
        {
            // On each axis the overlap runs from the larger min to the smaller max.
            var minX = rect1.min.x < rect2.min.x ? rect2.min.x : rect1.min.x;
            var maxX = rect1.max.x < rect2.max.x ? rect1.max.x : rect2.max.x;
            var minY = rect1.min.y < rect2.min.y ? rect2.min.y : rect1.min.y;
            var maxY = rect1.max.y < rect2.max.y ? rect1.max.y : rect2.max.y;
            // Example: Rect(0,0,4,3) and Rect(2,1,4,4) overlap on X 2..4 and Y 1..3, giving an
            // area of 4; disjoint rects give 0.
            return minX <= maxX && minY <= maxY ? (maxX - minX) * (maxY - minY) : 0f;
        }
    }
}
