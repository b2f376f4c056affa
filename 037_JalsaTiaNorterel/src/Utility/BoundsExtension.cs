/*
 * Measures how much area two bounds share in the XY plane.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Norterel.Utility
{
    public static class BoundsExtension
    {
        public static float CalcIntersectArea2D(this Bounds bounds, Bounds other)
        {
            var boundsMin = bounds.min;
            var otherMin = other.min;
            var boundsMax = bounds.max;
            var otherMax = other.max;
 
            // The overlap box takes the larger minimum and the smaller maximum on each axis. For
            // example, x[0,2] y[0,2] against x[1,3] y[1,4] gives min (1,1), max (2,2) and area 1.
            // Z is computed but not used in the area.
            var intersectMin = new Vector3(Mathf.Max(boundsMin.x, otherMin.x), Mathf.Max(boundsMin.y, otherMin.y), Mathf.Max(boundsMin.z, otherMin.z));
            var intersectMax = new Vector3(Mathf.Min(boundsMax.x, otherMax.x), Mathf.Min(boundsMax.y, otherMax.y), Mathf.Min(boundsMax.z, otherMax.z));
 
            // No overlap gives zero, e.g. x ranges [0,1] and [2,3] give 0 times the y span.
            return Mathf.Max(0f, intersectMax.x - intersectMin.x) * Mathf.Max(0f, intersectMax.y - intersectMin.y);
        }
    }
}
