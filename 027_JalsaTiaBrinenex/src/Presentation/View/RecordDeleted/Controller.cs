/*
 * Runs the deletion notice: after Setup it plays the Show timeline. When Show stops, it deletes
 * through the presenter and, 3 seconds later, plays Hide. When Hide stops, the scene is unloaded.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Presentation.View;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.Brinenex.Presentation.View.RecordDeleted {
    public class Controller : Controller<Controller, RecordDeletedPresenter, RecordDeletedPresenter.Factory> {
        /// <summary>
        /// Delay from Show stopping to Hide starting; for example, Show stopping at 2 s starts Hide
        /// at 5 s.
        /// </summary>
        const float AUTO_HIDE_DURATION = 3f;

		protected override void OnStart() {
            base.OnStart();

            this.GetPresenter().Setup();

            this.GetPresenter().GetPlayableDirector(TimelineName.Record_Deleted.Show)
                .Play();

            // There are two separate subscriptions to Show's stop: this one calls Delete at once,
            // and the next starts the auto-hide timer. Both fire on each stop.
            this.GetPresenter().GetPlayableDirector(TimelineName.Record_Deleted.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
				{
					this.GetPresenter().Delete();
				});

            this.GetPresenter().GetPlayableDirector(TimelineName.Record_Deleted.Show)
                .OnBehaviourStopAsObservable()
                .SelectMany(_ =>
                {
                    return Observable.Timer(TimeSpan.FromSeconds(AUTO_HIDE_DURATION));
                })
                .Subscribe(_ =>
                {
                    this.GetPresenter().GetPlayableDirector(TimelineName.Record_Deleted.Hide)
                    .Play();
                });

            this.GetPresenter().GetPlayableDirector(TimelineName.Record_Deleted.Hide)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().UnloadScene();
                });
        }
    }
}
