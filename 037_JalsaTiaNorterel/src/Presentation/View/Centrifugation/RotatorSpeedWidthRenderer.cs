using CAFU.Core.Presentation.View;
using CAFU.Rotator.Presentation.Presenter;
using CAFU.Timer.Presentation.Presenter;
using JalsaTia.Norterel.Utility;
using System;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Norterel.Presentation.View.Centrifugation
{
    [RequireComponent(typeof(RectTransform))]
    public class RotatorSpeedWidthRenderer : UIBehaviour, IView
    {
        public float MaxSpeed = 18.8495559f;

        private float OriginalWidth;

        private RectTransform rectTransform => GetComponent<RectTransform>();

        /// <summary>
        /// This function is called when the script instance is being loaded.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            // The width set in the editor is the full-speed width; the bar starts collapsed at
            // zero.
            this.OriginalWidth = this.rectTransform.sizeDelta.x;
            this.rectTransform.SetWidth(0);
        }

        /// <summary>
        /// Start is called on the frame when a script is enabled just before 
        /// any of the Update methods is called the first time.
        /// </summary>
        protected override void Start()
        {
            this.RotationRatioAsObservable()
                .Subscribe(ratio => this.rectTransform.SetWidth(this.OriginalWidth * ratio))
                .AddTo(this);

            this.GetPresenter<ITimerPresenter>()
                .GetTimerFinishedObservable()
                .Subscribe(_ => this.rectTransform.SetWidth(0))
                .AddTo(this);
        }

        private IObservable<float> RotationRatioAsObservable()
        {
            return this.GetPresenter<IRotatorPresenter>()
                .GetRotationSpeedAsObservable()
                .Buffer(5, 1)
                .Select(tuple => tuple.Aggregate((sum, it) => sum + it) / tuple.Count)
                .Select(speed => -speed / this.MaxSpeed)
                .Select(ratio => ratio >= 1 ? 1 : ratio)
                .Select(ratio => ratio <= 0 ? 0 : ratio);
        }
    }
}
