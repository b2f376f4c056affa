/*
 * Draws the rotator's speed as a bar whose width follows a moving average of recent speeds. Awake
 * stores the designed width as the maximum and collapses the bar to zero. Start scales the bar by
 * the averaged speed relative to MaxSpeed, clamped to 0..1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using CAFU.Rotator.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using System;
using System.Linq;
using JalsaTia.Norterel.Utility;
using UnityEngine.Timeline;
using UnityEngine.Playables;

namespace JalsaTia.Norterel.Presentation.Prototype.View.Centrifugation
{
    [RequireComponent(typeof(RectTransform))]
    public class RotatorSpeedWidthRenderer : UIBehaviour, IView
    {
        // Xバー最大幅
        private float OriginalWidth;

        // 最大速度
        public float MaxSpeed = 3 * 2 * Mathf.PI;

        // このコンポーネントを持つオブジェクトの RectTransform
        RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }

        protected override void Awake()
        {
            base.Awake();

            // 最大幅
            OriginalWidth = rectTransform.sizeDelta.x;
            // 幅をリセット
            rectTransform.SetWidth(0);
        }
        
        protected override void Start()
        {
            // Buffer(5, 1) gives a sliding window of the last five speeds, first emitting after
            // the fifth value. The average is negated, so only negative speeds widen the bar. With
            // MaxSpeed 6π (about 18.85), an average of -9.42 gives a ratio of 0.5 and half the
            // width; a positive average clamps to 0.
            this.GetPresenter<IRotatorPresenter>().GetRotationSpeedAsObservable()
                .Buffer(5, 1)
                .Select(tuple => tuple.Aggregate((sum, it) => sum + it) / tuple.Count) // 最大幅全体の割合を算出
                .Select(speed => -speed / MaxSpeed)
                .Select(ratio => (ratio >= 1f) ? 1f : ratio)
                .Select(ratio => (ratio <= 0f) ? 0f : ratio)
                .Subscribe(ratio => {
                    // 実際にX幅に反映する
                    rectTransform.SetWidth(OriginalWidth * ratio);
                })
                .AddTo(this);
        }
    }
}
