/*
 * Computes the overlap area of two RectTransforms from their rect values.
 */
#region Namespace
using UnityEngine;
#endregion

namespace UnityModule.ExtraBounds
{
    public static class RectTransformExtension
    {
        /// <summary>
        /// 2つのRectTransformの重なり面積を計算する
        /// </summary>
        public static float CalcOverlapArea(this RectTransform rectTransform1, RectTransform rectTransform2)
        {
            // A missing or destroyed transform yields 0.
            if (rectTransform1 == null || rectTransform2 == null)
            {
                return 0f;
            }
            // Each rect is in its transform's local space, without position or scale, so the
            // result means something only when both share one space.
            return rectTransform1.rect.CalcOverlapArea(rectTransform2.rect);
        }
    }
}
