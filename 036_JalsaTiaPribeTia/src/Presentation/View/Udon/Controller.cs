/*
 * Drives the Udon scene's start-up. It turns off multi-touch, starts the tutorial at once, and
 * waits until the tutorial is unloaded before logging the analytics show event and playing the
 * Udon music. Both subscriptions are tied to this component's lifetime.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Timer.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Presentation.Presenter;
using JalsaTia.PribeTia.Utilty;
using UniRx;
using UnityEngine;

namespace JalsaTia.PribeTia.Presentation.View.Udon {
    public class Controller : Controller<Controller, UdonPresenter, UdonPresenter.Factory> {
        #region Unity
        protected override void OnStart() {
            base.OnStart();
            Input.multiTouchEnabled = false;
            // First() makes this fire only once: when the remaining time reaches 30 or less, the
            // music pitch is set to 1.2 and stays there.
            this.GetPresenter<ITimerPresenter>().GetRemainTimeAsObservable()
                .Where(time => time <= 30)
                .First()
                .Subscribe(_ => { this.GetPresenter().MusicUseCase.SetPitch(1.2f); })
                .AddTo(this);

            this.GetPresenter().Tutorial();
            this.GetPresenter().OnUnloadTutorialAsObservable()
                .Take(1)
                .Subscribe(_ => {
                    FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
                    this.GetPresenter().MusicUseCase.Play(MusicName.Udon, true, true);
                })
                .AddTo(this);
        }
        #endregion
    }
}
