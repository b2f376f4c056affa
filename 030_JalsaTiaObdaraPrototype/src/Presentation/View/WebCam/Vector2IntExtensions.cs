/*
 * Divides both components by an integer and rounds each to the nearest whole number, with halves
 * going to the even value. For example, (5, 7) divided by 2 gives (2, 4).
 */
using UnityEngine;

namespace JalsaTia.Obdara.Prototype.Presentation.View.WebCam
{
    public static class Vector2IntExtensions
    {
        public static Vector2Int Divide(this Vector2Int numerator, int denominator)
        {
            return new Vector2Int(Mathf.RoundToInt((float)numerator.x / denominator), Mathf.RoundToInt((float)numerator.y / denominator));
        }
    }
}
