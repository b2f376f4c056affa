/*
 * Runs the map tutorial screen. On start it logs a show event, then waits for the tutorial
 * presenter to report that it has started before playing the show timeline. Finishing is tied to
 * the hide timeline: when it stops, the tutorial is saved as watched and this object's own scene
 * is unloaded.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter.Shop;
using UnityEngine.Playables;
using UniRx;
using JalsaTia.Solbevio.Application.DependencyInjection;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using UniRx.Triggers;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Solbevio.Utility;

namespace JalsaTia.Solbevio.Presentation.View.MapTutorial {

    public class Controller : Controller<Controller, global::Presentation.Presenter.TutorialPresenter, global::Presentation.Presenter.TutorialPresenter.Factory> {
       protected override void OnStart() {
            base.OnStart();

            FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow("map_tutorial");

            // The subscription is made before Start is called, so OnStarted runs only once the
            // presenter signals that it has begun.
            this.GetPresenter().StartedAsObservable.Subscribe(_ => this.OnStarted()).AddTo(this);

            this.GetPresenter().Start().AddTo(this);
        }

        private void OnStarted() {
            var showTimeline = this.GetPresenter().GetPlayableDirector<TimelineName.MapTutorial, TimelineEntity.MapTutorial>(TimelineName.MapTutorial.Show);

            var hideTimeline = this.GetPresenter().GetPlayableDirector<TimelineName.MapTutorial, TimelineEntity.MapTutorial>(TimelineName.MapTutorial.Hide);

            // This method does not play the hide timeline. It only listens for it to stop, so
            // saving and unloading wait until that timeline has run.
            hideTimeline.OnBehaviourStopAsObservable().Subscribe(_ => {
                this.GetPresenter().SaveTutorialAsWatched();
                this.GetPresenter().UnloadScene(gameObject.scene);
            }).AddTo(this);

            showTimeline.Play();
        }
    }
}
