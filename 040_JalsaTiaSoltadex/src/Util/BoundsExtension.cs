/*
 * Two-dimensional helpers on Unity Bounds that compare only the x and y extents.
 */
using UnityEngine;

namespace JalsaTia.Soltadex.Util
{
    public static class BoundsExtension
    {
        /// <summary>
        ///   2Dの為Z軸は無視で算出
        /// </summary>
        public static float CalcIntersectArea2D(this Bounds bounds, Bounds other)
        {
            var min = bounds.min;
            var otherMin = other.min;
            var max = bounds.max;
            var otherMax = other.max;
            var intersectMin = new Vector3(Mathf.Max(min.x, otherMin.x),
                Mathf.Max(min.y, otherMin.y),
                Mathf.Max(min.z, otherMin.z)
            );
            var interseceMax = new Vector3(Mathf.Min(max.x, otherMax.x),
                Mathf.Min(max.y, otherMax.y),
                Mathf.Min(max.z, otherMax.z)
            );

            // The overlap on each axis is clamped at zero, so bounds that are separated or only
            // touch at an edge give 0, and z is computed above but not used. For (0,0)-(2,2) and
            // (1,1)-(3,4), the overlap is (1,1)-(2,2), which gives an area of 1.
            return Mathf.Max(0f, interseceMax.x - intersectMin.x) * Mathf.Max(0f, interseceMax.y - intersectMin.y);
        }

        public static bool IncludesBounds2D(this Bounds bounds, Bounds innerBounds)
        {
            // The comparisons are inclusive, so equal bounds count as included.
            return bounds.min.x <= innerBounds.min.x && bounds.min.y <= innerBounds.min.y &&
                   bounds.max.x >= innerBounds.max.x &&
                   bounds.max.y >= innerBounds.max.y;
        }
    }
}
