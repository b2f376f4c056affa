/*
 * Runs a timed cleaning round. StartScene disables the event activator and loads the tutorial
 * scene additively. When that scene first unloads, the music and the Show timeline start, and when
 * Show stops, events are re-enabled and the timer begins. A timer subscription fires once the
 * elapsed value reaches FinishTime: it logs time and score, disables events and plays the Clear
 * timeline, whose stop transitions to the SeeOff scene. The factory must assign every use case
 * before calling Initialize, which builds these subscriptions.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Domain.UseCase;
using JalsaTia.Evreto.Presentation.Presenter.Common;
using JalsaTia.Evreto.Utility;
using UnityEngine;
using UnityEngine.SceneManagement;
using UniRx;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.Presenter
{
    public class CleaningPresenter
    : ITimelinePresenter<TimelineName.Cleaning, TimelineEntity.Cleaning>
    , ITimerPresenter
    , ITimerGaugePresenter
    , IPauseButtonPresenter
    , IMusicPresenter<MusicName>
    , IFirebaseAnalyticsPresenter
    {
        public float ScrollSpeed = 1.5f;

        #region ITimelinePresenter
        public ITimelineUseCase<TimelineName.Cleaning, TimelineEntity.Cleaning> TimelineUseCase { get; set; }
        #endregion

        #region IMenuController
        public IRoutingUseCase RoutingUseCase { get; set; }
        private TransitionUseCase TransitionUseCase { get; set; }
        #endregion

        #region Fields
        private CollectItemUseCase CollectItemUseCase { get; set; }
        public ITimerUseCase TimerUseCase { get; set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        private BlackDigitUseCase BlackDigitUseCase { get; set; }
        private ScoreUseCase ScoreUseCase { get; set; }
        #endregion

        #region Constants
        public float FinishTime
        {
            // Length of a round in timer units; a timer value of 60.0 or more ends the round.
            get { return 60.0f; }
        }
        public string AnalyticsSceneName
        {
            get { return "cleaning"; }
        }
        #endregion

        #region Private fields
        /// <summary>
        /// Kept so that leaving the scene can cancel the time-over watch. It is the only
        /// subscription this presenter stores.
        /// </summary>
        private IDisposable TimeOverSubscriber { get; set; }
        #endregion

        #region Methods
        void Initialize()
        {
            // The timer is cleared before the subscriptions are attached, and it is started only
            // later, after the Show timeline stops.
            TimerUseCase.Clear();

            // Take(1) means only the first unload of the tutorial scene starts the music and the
            // Show timeline; later unloads are ignored.
            OnUnloadTutorialSceneAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    this.PlayMusic(MusicName.GroundHandling, true, true);
                    this.GetPlayableDirector(TimelineName.Cleaning.Show).Play();
                });

            // Events stay disabled from StartScene until Show finishes, so event activation and
            // the timer start at the same moment.
            this.GetPlayableDirector(TimelineName.Cleaning.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Activate();
                    TimerUseCase.Start();
                });

            // First(FinishTime <= time) fires on the first value at or above 60 (for example,
            // exactly 60.0 counts) and then completes, so this source calls OnFinishGame at most
            // once.
            TimeOverSubscriber = TimerUseCase.OnChangeTimerAsObservable()
                .First(time => (FinishTime <= time))
                .Subscribe(_ =>
                {
                    // time is over
                    OnFinishGame();
                })
                ;
        }

        public void StartScene()
        {
            // Deactivated here and reactivated only when the Show timeline stops, which comes
            // after the tutorial scene has unloaded.
            Singleton<EventActivator>.Instance.Deactivate();

            OpenTutorial();
        }

        private void OnFinishGame()
        {
            // Time and score are both logged under the "cleaning" name before the Clear timeline
            // plays.
            FirebaseAnalytics.Instance.LogEventTime(
                AnalyticsSceneName,
                TimerUseCase.GetTimerValue()
            );
            FirebaseAnalytics.Instance.LogEventScore(
                AnalyticsSceneName,
                ScoreUseCase.GetScore()
            );

            // Events are disabled again while Clear plays, and the stop of Clear leads to
            // MoveToNextScene.
            Singleton<EventActivator>.Instance.Deactivate();
            this.GetPlayableDirector(TimelineName.Cleaning.Clear).Play();
            this.GetPlayableDirector(TimelineName.Cleaning.Clear)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    // finish the game
                    MoveToNextScene();
                });
        }

        private void OpenTutorial()
        {
            // Loaded additively, so the cleaning scene stays loaded underneath.
            // CleaningTutorialPresenter later unloads this scene, which fires
            // OnUnloadTutorialSceneAsObservable.
            RoutingUseCase.LoadScene(SceneName.Cleaning_Tutorial.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
        }

        public IObservable<Unit> OnUnloadTutorialSceneAsObservable()
        {
            return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Cleaning_Tutorial).AsUnitObservable();
        }

        public ICollectItemModel GetCollectItemModelRandomly()
        {
            return CollectItemUseCase.GetCollectItemModelRandomly();
        }

        public float GetTimer()
        {
            return TimerUseCase.GetTimerValue();
        }

        public void AddScore()
        {
            // Each call adds exactly one point.
            ScoreUseCase.AddScore(1);
        }

        public int GetScore()
        {
            return ScoreUseCase.GetScore();
        }

        public void PauseGame()
        {
            TimerUseCase.Pause();
        }

        public void ResumeGame()
        {
            TimerUseCase.Resume();
        }

        private void MoveToNextScene()
        {
            // The ?. allows for a subscription that was never created.
            TimeOverSubscriber?.Dispose();

            TransitionUseCase.Transition(SceneName.SeeOff.GetFullQualifiedSceneName());
        }

        public BlackDigitEntity GetBlackDigitEntity(int digit)
        {
            return BlackDigitUseCase.GetBlackDigit(digit);
        }

        public void MoveToMenu()
        {
            // Leaving mid-round disposes the time-over watch first, so OnFinishGame cannot fire,
            // log analytics or start the Clear timeline after the move to the title scene has
            // begun.
            TimeOverSubscriber?.Dispose();
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }
        #endregion

        #region DefaultPresenterFactory
        public new class Factory : DefaultPresenterFactory<CleaningPresenter>
        {
            protected override void Initialize(CleaningPresenter instance)
            {
                base.Initialize(instance);

                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Cleaning, TimelineEntity.Cleaning>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.CollectItemUseCase = new CollectItemUseCase.Factory().Create();
                instance.TimerUseCase = new TimerUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.BlackDigitUseCase = new BlackDigitUseCase.Factory().Create();
                instance.ScoreUseCase = new ScoreUseCase.Factory().Create();

                // Runs last because Initialize immediately uses TimerUseCase and RoutingUseCase,
                // which must already be assigned above.
                instance.Initialize();
            }
        }
        #endregion
    }
}
