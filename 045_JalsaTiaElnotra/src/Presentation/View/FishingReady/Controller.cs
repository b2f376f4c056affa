/*
 * Controls the fishing-ready scene. OnStart logs a show event, turns off multi-touch and event
 * activation, and plays the Show timeline. When Show stops, activation comes back on so the
 * buttons respond again. When Hide stops, the scene is unloaded.
 */
using System;
using AccessorUtility;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using UnityEngine;

namespace JalsaTia.Elnotra.Presentation.View.FishingReady {

    public class Controller : Controller<Controller, FishingReadyPresenter, FishingReadyPresenter.Factory> {

        protected override void OnStart() {
            base.OnStart();

            FirebaseAnalytics<Elnotra.Utility.FirebaseAnalytics>.Instance.LogEventShow(
                "fishing_ready" );

            Input.multiTouchEnabled = false;

            // Activation stays off for the whole opening animation, so the start button cannot be
            // pressed before Show finishes; the Show stop handler below turns it back on.
            EventActivator.Instance.Deactivate();

            // オープン演出を再生する
            this.GetPresenter().GetPlayableDirector(
                TimelineName.FishingReady.Show)
                .Play();

            // オープン演出再生終了時の制御
            this.GetPresenter().GetPlayableDirector(
                    TimelineName.FishingReady.Show)
                .OnGraphStopAsObservable()
                .Subscribe(_ => {
                    // Fires when the Show director's graph stops; the Show director is fetched
                    // once to play it and again here to watch it end.
                    EventActivator.Instance.Activate();
                });

            // Hide演出再生終了時の制御
            this.GetPresenter().GetPlayableDirector(
                    TimelineName.FishingReady.Hide)
                .OnGraphStopAsObservable()
                .Subscribe(_ => {
                    // シーンをアンロードする
                    this.GetPresenter().UnloadScene();
                });
        }
    }

}
