/*
 * Setters that change one coordinate of a RectTransform's local position, or its width in
 * sizeDelta, and keep the other values.
 */
using UnityEngine;

namespace JalsaTia.Norterel.Utility
{
    public static class RectTransformExtension
    {
        public static void SetLocalPositionX(this RectTransform rectTransform, float x)
        {
            // localPosition is a Vector3 struct, so a new vector is written back whole.
            var localPosition = rectTransform.localPosition;
            rectTransform.localPosition = new Vector3(x, localPosition.y, localPosition.z);
        }

        public static void SetLocalPositionY(this RectTransform rectTransform, float y)
        {
            var localPosition = rectTransform.localPosition;
            rectTransform.localPosition = new Vector3(localPosition.x, y, localPosition.z);
        }

        public static void SetWidth(this RectTransform rectTransform, float x)
        {
            // Width here is sizeDelta.x, which equals the shown width only when the horizontal
            // anchors coincide.
            var sizeDelta = rectTransform.sizeDelta;
            rectTransform.sizeDelta = new Vector2(x, sizeDelta.y);
        }
    }
}
