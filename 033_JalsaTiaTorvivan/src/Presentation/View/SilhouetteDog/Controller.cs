/*
 * Runs the silhouette dog scene. On start it logs a show event, plays the main music and plays the
 * current timeline, then replays whenever the presenter advances. Each timeline's stop is reported
 * to the presenter as a finished animation. The stop of the last director logs a result and moves
 * to the next scene.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Torvivan.Utility;
using System;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Torvivan.Presentation.View.SilhouetteDog
{
    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, Presentation.Presenter.SilhouetteDogPresenter, Presentation.Presenter.SilhouetteDogPresenter.Factory>
    {
        /// <summary>
        /// Stop subscription for the timeline now playing; it is replaced on every PlayAnimation.
        /// </summary>
        private IDisposable FinishAnimationDisposable { get; set; }

        protected override void OnStart()
        {
            base.OnStart();
            FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow("silhouette_dog");
            this.GetPresenter().PlayMusic(Domain.Enumerates.MusicName.Main, true);

            PlayAnimation();

            this.GetPresenter().OnNextAsObservable<Domain.Enumerates.TimelineName.SilhouetteDog>()
                .Select(presenter => this.GetPresenter())
                .Subscribe(presenter => PlayAnimation())
                .AddTo(this);

            this.GetPresenter().GetLastPlayableDirector().OnBehaviourStopAsObservable()
                .Subscribe(_ => 
                {
                    FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventResult("silhouette_dog", true);
                    this.GetPresenter().TransitionToNextScene();
                })
                .AddTo(this);

        }

        private void PlayAnimation()
        {
            this.GetPresenter().GetCurrentPlayableDirector().Play();
            // Disposing the old subscription means only the current director reports
            // FinishAnimation. The timeline name is read when it stops.
            FinishAnimationDisposable?.Dispose();

            FinishAnimationDisposable = this.GetPresenter().GetCurrentPlayableDirector().OnBehaviourStopAsObservable()
                .Select(_ => this.GetPresenter().GetCurrentTimelineName<Domain.Enumerates.TimelineName.SilhouetteDog>())
                .Subscribe(timelineName => this.GetPresenter().FinishAnimation(timelineName))
                .AddTo(this);
        }
    }
}
