/*
 * Runs the result screen. On start it logs a show event for "result", turns off multi-touch, plays
 * the main music and starts the Show timeline. It then subscribes to the stop of each of the five
 * result timelines, so whichever one ends moves on to the finish scene. Customers plays only one
 * of Result1 to Result5, so in practice one subscription fires. The other result views reach their
 * presenter through this controller's static Instance.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Presentation.Presenter;
using JalsaTia.Elnotra.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using JalsaTia.Elnotra.Data.Entity;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;

namespace JalsaTia.Elnotra.Presentation.View.Result
{
    public class Controller : Controller<Controller, ResultPresenter, ResultPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow("result");

            // Input.multiTouchEnabled is a global Unity setting, so it stays off in later scenes
            // unless something turns it back on.
            Input.multiTouchEnabled = false;

            this.GetPresenter().PlayMusic(MusicName.Main);

            this.GetPresenter().GetPlayableDirector(TimelineName.Result.Show)
                .Play();

            this.GetPresenter().GetPlayableDirector(TimelineName.Result.Result1)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    TransitionToFinishScene();
                });

            this.GetPresenter().GetPlayableDirector(TimelineName.Result.Result2)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    TransitionToFinishScene();
                });

            this.GetPresenter().GetPlayableDirector(TimelineName.Result.Result3)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    TransitionToFinishScene();
                });

            this.GetPresenter().GetPlayableDirector(TimelineName.Result.Result4)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    TransitionToFinishScene();
                });

            // Result5 is the high-score ending. It calls the presenter directly, which does the
            // same as the private helper used by the four timelines above.
            this.GetPresenter().GetPlayableDirector(TimelineName.Result.Result5)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().TransitionToFinishScene();
                });
        }

        private void TransitionToFinishScene()
        { 
            this.GetPresenter().TransitionToFinishScene();   
        }
    }
}
