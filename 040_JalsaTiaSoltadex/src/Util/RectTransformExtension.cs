/*
 * Converts screen positions to local points in a RectTransform for a Screen Space - Camera canvas.
 * It does this either once or as a per-frame stream while the mouse button is held.
 */
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.Soltadex.Util
{
    public static class RectTransformExtension
    {
        /// <summary>
        ///   マウスダウン時からの2DScreenSpase-Camera
        ///   マウスポジションをViewPort座標のPosに変換して返す
        /// </summary>
        public static IObservable<Vector2> OnMouseButtonPositionOnScreenSpaceCamera(this RectTransform rectTransform,
            RectTransform canvasRectTransform,
            Camera camera)
        {
            // Emits on every Update while the left button is down, mapped into
            // canvasRectTransform. The rectTransform itself only supplies the update stream and
            // its lifetime.
            return rectTransform.UpdateAsObservable()
                .Where(_ => Input.GetMouseButton(0))
                .Select(_ =>
                    ConvertToScreenSpaceCameraPosition(canvasRectTransform, Input.mousePosition, camera));
        }

        public static Vector2 GetLocalPositionByScreenPointOnScreenSpaceCamera(this RectTransform rectTransform,
            Camera camera, Vector2 screenPoint)
        {
            return ConvertToScreenSpaceCameraPosition(rectTransform, screenPoint, camera);
        }

        private static Vector2 ConvertToScreenSpaceCameraPosition(RectTransform rectTransform,
            Vector2 screenPoint, Camera camera)
        {
            Vector2 localPoint;
            // The bool result is discarded, and localPoint is returned either way.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, screenPoint, camera,
                out localPoint);
            return localPoint;
        }
    }
}
