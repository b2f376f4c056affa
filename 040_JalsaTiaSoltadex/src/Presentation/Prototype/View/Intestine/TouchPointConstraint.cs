/*
 * While enabled, keeps this RectTransform at the mouse-button position, converted with the main
 * camera into CanvasRectTransform space and applied as localPosition.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using JalsaTia.Soltadex.Util;
using UniRx;

namespace JalsaTia.Soltadex.Presentation.Prototype.View.Intestine
{
    public class TouchPointConstraint : MonoBehaviour
    {
        public RectTransform CanvasRectTransform;

        private void OnEnable()
        {
            this.GetComponent<RectTransform>()
                .OnMouseButtonPositionOnScreenSpaceCamera(
                    this.CanvasRectTransform,
                    Camera.main)
                .TakeUntilDisable(this) // Observeableが停止し、Injectなどの方法でSubscribeしていると重複するため
                .Subscribe(it =>
                    this.GetComponent<RectTransform>().localPosition = (Vector3)it)
                .AddTo(this);
        }
    }
}
