/*
 * Slides this UI element linearly from its starting anchored position to the fixed point (-3700,
 * 0) over six seconds, then destroys it. The tween emits progress from 0 to 1, and Lerp maps that
 * progress onto the anchored position. The completion callback disposes the stream and schedules
 * destruction.
 */
using System;
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;

namespace JalsaTia.PribeTia.Presentation.View.CutNegiResult
{
    /// <summary>
    /// ネギストックビュー
    /// </summary>
    public class NegiStock : MonoBehaviour, IView
    {
        /// <summary>
        /// 移動先の座標
        /// </summary>
        private readonly Vector2 TO_POS = new Vector2(-3700, 0);

        /// <summary>
        /// 移動時間
        /// </summary>
        private readonly float MOVER_TIME = 6.0f;

        /// <summary>
        /// 移動ストリーム
        /// </summary>
        private IDisposable MoveTweenStream { get; set; }

        private void Start()
        {
            var rect = this.GetComponent<RectTransform>();
            // The start point is captured once, so the slide begins wherever the element sits when
            // Start runs.
            Vector2 fromPos = rect.anchoredPosition;

            MoveTweenStream = ObservableTween.Tween(
                    () => 0f,
                    () => 1f,
                    () => MOVER_TIME,
                    ObservableTween.EaseType.Linear,
                    ObservableTween.LoopType.None,
                    () =>
                    {
                        MoveTweenStream?.Dispose();
                        Destroy(gameObject, Time.deltaTime);
                    })
                .Subscribe(v => rect.anchoredPosition = Vector2.Lerp(fromPos, TO_POS, v))
                .AddTo(gameObject);
        }
    }
}
