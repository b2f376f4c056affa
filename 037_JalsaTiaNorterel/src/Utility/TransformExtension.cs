/*
 * Places a transform at a uniformly random local point inside a rect with z set to zero. For
 * example, a centre of (0,0) and a width of 4 give x in [-2, 2].
 */
using UnityEngine;

namespace JalsaTia.Norterel.Utility
{
    public static class TransformExtension
    {
        public static void SetRandomPositionByRect(this Transform transform, Rect rect)
        {
            var x = Random.Range(-0.5f, 0.5f) * rect.width + rect.center.x;
            var y = Random.Range(-0.5f, 0.5f) * rect.height + rect.center.y;
            transform.localPosition = new Vector3(x, y, 0);
        }
    }
}
