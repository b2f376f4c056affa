/*
 * Gives the dispensing scene a play button that reacts only after the presenter signals that
 * folding is being prepared. Start registers event activation handling and subscribes to that
 * signal. Each signal calls Wait and then wires a pointer-down-then-tap pipeline, bound to this
 * object's lifetime, that logs a "next" tap and calls the presenter's OnTapButtonPlay.
 */
using CAFU.Core.Presentation.View.Extensions;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using UnityEngine;
using UnityEngine.EventSystems;
using JalsaTia.SolraRio.Utility;
using System;
using CAFU.Core.Presentation.View;

namespace JalsaTia.SolraRio.Presentation.View.DispenseTablet
{
    public class ButtonPlay : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();
            StartObservingOnPrepareFolding();
        }

        private void StartObservingOnPrepareFolding()
        {
            this.GetPresenter()
                .OnPrepareFoldingObservable()
                .Subscribe(_ => OnPrepareFolding());
        }

        private void OnPrepareFolding()
        {
            this.Wait();
            // A press waits for just one following tap because of Take(1), so each press can
            // forward at most one tap.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    SolraRio.Utility.FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "next");
                    this.GetPresenter().OnTapButtonPlay();
                })
                .AddTo(this);
        }
    }
}
