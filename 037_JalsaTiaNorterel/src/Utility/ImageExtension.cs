/*
 * Changes only an Image's alpha; color is a struct, so it is copied, edited and assigned back.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Norterel.Utility
{
    public static class ImageExtension
    {
        public static void SetAlpha(this Image image, float alpha)
        {
            var color = image.color;
            color.a = alpha;
            image.color = color;
        }
    }
}
