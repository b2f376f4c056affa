/*
 * Slides the paddle horizontally toward the pointer while the primary mouse button or touch is
 * held and the time scale is above zero. Each frame, the screen point is mapped into PaddleArea's
 * local space. The X value is clamped so the whole paddle width stays inside the area, and the
 * paddle then moves a fraction of the way there.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using UniRx.Toolkit;
using CAFU.Core.Presentation.View;
using CAFU.Domain.Repository;
using CAFU.Flow.Domain.Model;
using CAFU.Flow.Domain.Repository;
using CAFU.Flow.Presentation.Presenter;
using JalsaTia.Norterel.Domain.Model;
using JalsaTia.Norterel.Utility;
using JalsaTia.Norterel.Presentation.Prototype.Presenter.MaltCatch;

namespace JalsaTia.Norterel.Presentation.Prototype.View.MaltCatch
{
    /// <summary>
    /// パドル
    /// </summary>
    public class Paddle : UIBehaviour
    {
        public RectTransform PaddleArea;

        private RectTransform rectTransform => GetComponent<RectTransform>();

        protected override void Start()
        {
            this.UpdateAsObservable()
                .Where(_ => Time.timeScale > 0)
                .Where(_ => Input.GetMouseButton(0))
                .Select(_ => Input.mousePosition)
                .Subscribe(UpdatePosition)
                .AddTo(this);
        }

        private void UpdatePosition(Vector3 position)
        {
            Vector2 localPoint = Vector2.zero;
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(PaddleArea, position, Camera.main, out localPoint))
            {
                // Half the paddle width. For example, an area from -500 to 500 with a 200-wide
                // paddle gives a clamp range of -400 to 400.
                float xLimit = rectTransform.sizeDelta.x / 2f;
                localPoint.x = localPoint.x < PaddleArea.rect.xMin + xLimit ? PaddleArea.rect.xMin + xLimit : localPoint.x;
                localPoint.x = localPoint.x > PaddleArea.rect.xMax - xLimit ? PaddleArea.rect.xMax - xLimit : localPoint.x;

                var temp = rectTransform.localPosition;
                // A Lerp factor of 0.2 covers a fifth of the remaining gap each frame: heading
                // from x 0 to 100, the paddle reaches 20, then 36, and so on. Y keeps its current
                // value.
                rectTransform.localPosition = Vector2.Lerp(temp, new Vector2(localPoint.x, temp.y), 0.2f);
            }
        }
    }
}
