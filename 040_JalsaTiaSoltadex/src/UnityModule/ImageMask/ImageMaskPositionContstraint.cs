/*
 * Each frame, maps TrackTransform's local position to a 0–1 coordinate across this image's rect
 * and writes it to the material's _MaskPosition. Start first gives the image its own material
 * copy, so updates affect only this image.
 */
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using UnityEngine.UI;

namespace UnityModule.ImageMask
{
    [RequireComponent(typeof(Image))]
    public class ImageMaskPositionContstraint : MonoBehaviour
    {
        public RectTransform TrackTransform;

        [SuppressMessage("ReSharper", "NotAccessedField.Local")]
        private Material Material;

        private RectTransform RectTransform;

        private void Start()
        {
            var image = GetComponent<Image>();
            Material = new Material(image.material);
            image.material = Material;

            RectTransform = GetComponent<RectTransform>();
        }

        void Update()
        {
            // While the tracked object is inactive, the last written position stays in the
            // material.
            if (TrackTransform.gameObject.activeSelf)
            {
                var x = TrackTransform.localPosition.x;
                var y = TrackTransform.localPosition.y;

                // Example: xMin -100, width 200, tracked x 50 gives (50 + 100) / 200 = 0.75;
                // points outside the rect fall outside 0–1.
                var ux = (x - RectTransform.rect.xMin) / RectTransform.rect.width;
                var uy = (y - RectTransform.rect.yMin) / RectTransform.rect.height;
                var uvPos = new Vector2(ux, uy);

                Material.SetVector("_MaskPosition", uvPos);
            }
        }
    }
}
