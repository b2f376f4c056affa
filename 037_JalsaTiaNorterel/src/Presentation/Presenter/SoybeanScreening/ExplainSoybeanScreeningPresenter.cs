/*
 * Presenter for the soybean screening explanation scene. StartScene plays the requested
 * explanation timeline and reports, through a replaying observable, whether the scene is
 * skippable. That is judged by whether the shared scene state currently equals
 * ExplainSoybeanScreening. When the timeline's behaviour stops, NextScene updates that scene state
 * and moves to the SoybeanScreening scene. The nested Factory creates every use case that these
 * steps read.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Norterel.Application;
using static JalsaTia.Norterel.Data.Entity.TimelineEntity;
using UniRx;
using UniRx.Triggers;
using UnityEngine.Playables;

namespace JalsaTia.Norterel.Presentation.Presenter.SoybeanScreening
{
    public class ExplainSoybeanScreeningPresenter : IButtonTransitionPresenter, IGameSelectionPresenter, IMusicPresenter<MusicName>, IAnalyticsPresenter,
        ITimelinePresenter<TimelineName.ExplainSoybeanScreening, ExplainSoybeanScreening>
    {
        /// <summary>
        /// Subscribers that attach after StartScene still receive the skip flag, because the
        /// backing ReplaySubject replays values already sent.
        /// </summary>
        public IObservable<bool> SkipStateAsObservable => SkippableSubject;

        /// <summary>
        /// No buffer size is given, so every value sent is replayed to each new subscriber.
        /// </summary>
        private readonly ReplaySubject<bool> SkippableSubject = new ReplaySubject<bool>();

        #region IButtonTransitionPresenter
        public TransitionUseCase TransitionUseCase { get; private set; }
        #endregion

        #region IGameSelectionPresenter
        public ISingletonGenericStateUseCase<WorkType> GameSelectionUseCase { get; set; }
        #endregion

        /// <summary>
        /// This is shared scene state: StartScene reads it to decide whether the scene is
        /// skippable, and NextScene changes it.
        /// </summary>
        private ISingletonGenericStateUseCase<SceneName> SkippableSceneUseCase { get; set; }

        #region ITimelinePresenter
        public ITimelineUseCase<TimelineName.ExplainSoybeanScreening, ExplainSoybeanScreening> TimelineUseCase { get; private set; }
        #endregion

        #region IMusicPresenter
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        #endregion

        public void StartScene(TimelineName.ExplainSoybeanScreening showTimeline)
        {
            PlayTimeline(showTimeline, NextScene);

            // This is sent after the timeline has started. It is true only when the stored scene
            // equals ExplainSoybeanScreening.
            SkippableSubject.OnNext(SkippableSceneUseCase.GetCurrent() == SceneName.ExplainSoybeanScreening);
        }

        private void NextScene()
        {
            // The shared scene state is updated before the transition call, so the change is made
            // before the next scene is requested.
            SkippableSceneUseCase.Change(SceneName.ExplainSoybeanScreening, false);
            TransitionUseCase.Transition(SceneName.SoybeanScreening.GetFullQualifiedSceneName());
        }

        private void PlayTimeline(TimelineName.ExplainSoybeanScreening timeline, Action action = null)
        {
            var playableDirector = this.GetPlayableDirector(timeline);
            // Only a non-null action runs on stop. The Stop and Play below restart the director
            // from its initial time.
            playableDirector.OnBehaviourStopAsObservable().Where(_ => action != null).Subscribe(_ => {
                action();
            });
            playableDirector.Stop();
            playableDirector.Play();
        }

        public string AnalyticsSceneName => "explain_soybean_screening";

        public class Factory : DefaultPresenterFactory<ExplainSoybeanScreeningPresenter>
        {
            protected override void Initialize(ExplainSoybeanScreeningPresenter instance)
            {
                base.Initialize(instance);

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.GameSelectionUseCase = new SingletonGenericStateUseCase<WorkType>.Factory().Create();
                instance.SkippableSceneUseCase = new SingletonGenericStateUseCase<SceneName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.ExplainSoybeanScreening, ExplainSoybeanScreening>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
            }
        }
    }
}
