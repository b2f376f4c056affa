/*
 * Runs the jump circle tutorial as a chain of timelines owned by the presenter. On start it logs a
 * show event and plays the presenter's current timeline. Each time the presenter emits OnNext, it
 * plays the timeline that is current at that moment. When the Up, Down or Skip timeline's
 * behaviour stops, the presenter advances with Next. When the current director's behaviour stops,
 * the presenter is told which timeline finished. When the Hide timeline's graph stops, the
 * tutorial is marked as watched and the scene is unloaded.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Torvivan.Data.Entity;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Torvivan.Utility;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Torvivan.Presentation.View.JumpCircleTutorial
{
    public class Controller : Controller<Controller, JumpCircleTutorialPresenter, JumpCircleTutorialPresenter.Factory>
    {
        /// <summary>
        /// Subscription to the most recently played director's behaviour stop; PlayAnimation
        /// replaces it on each play.
        /// </summary>
        private IDisposable FinishAnimationDisposable { get; set; }

        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow(
                "jump_circle_tutorial"
            );

            // The Hide timeline ends the tutorial: WatchTutorial runs before UnLoadScene so the
            // watched state is recorded before the scene goes away.
            this.GetPlayableDirector<TimelineName.JumpCircleTutorial, TimelineEntity.JumpCircleTutorial>(TimelineName.JumpCircleTutorial.Hide)
                .OnGraphStopAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().WatchTutorial();
                    this.GetPresenter().UnLoadScene();
                })
                .AddTo(this);

            // The first step is played here directly, because the OnNext subscription below only
            // reacts to later advances.
            PlayAnimation();

            this.GetPresenter()
                .OnNextAsObservable()
                .Select(_ => this.GetPresenter())
                .Subscribe(presenter =>
                {
                    PlayAnimation();
                })
                .AddTo(this);

            // Up, Down and Skip each advance the presenter as soon as their behaviour stops,
            // without waiting for a gesture.
            this.GetPlayableDirector<TimelineName.JumpCircleTutorial, TimelineEntity.JumpCircleTutorial>(TimelineName.JumpCircleTutorial.Up)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().Next();
                })
                .AddTo(this);

            this.GetPlayableDirector<TimelineName.JumpCircleTutorial, TimelineEntity.JumpCircleTutorial>(TimelineName.JumpCircleTutorial.Down)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().Next();
                })
                .AddTo(this);

            this.GetPlayableDirector<TimelineName.JumpCircleTutorial, TimelineEntity.JumpCircleTutorial>(TimelineName.JumpCircleTutorial.Skip)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().Next();
                })
                .AddTo(this);
        }

        private void PlayAnimation()
        {
            this.GetPresenter().GetCurrentPlayableDirector().Play();

            // The name is captured at play time, so the callback reports the timeline that was
            // actually played even if the presenter's current timeline has changed by then.
            var timelineName = this.GetPresenter().GetCurrentTimelineName();

            // The previous subscription is dropped first, so only the latest director reports
            // FinishAnimation.
            FinishAnimationDisposable?.Dispose();
            FinishAnimationDisposable = this.GetPresenter().GetCurrentPlayableDirector()
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().FinishAnimation(timelineName);
                })
                .AddTo(this);
        }
    }
}
