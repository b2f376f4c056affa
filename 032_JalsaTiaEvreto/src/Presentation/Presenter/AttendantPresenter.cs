/*
 * Runs the timed attendant minigame. StartScene loads the tutorial scene additively, and once that
 * scene unloads it plays music and the Show timeline; when Show stops, events are enabled and the
 * timer starts. A separate timer subscription waits for FinishTime, then logs time and score and
 * plays the Clear timeline. When Clear stops, the local score is added to the global score and the
 * game moves to the Arrival scene. The Factory must assign every use case before StartScene runs,
 * because the methods read them directly. The request helpers return random start and end times
 * measured from the current timer value.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.Avatar.Domain.Usecase;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Domain.UseCase;
using JalsaTia.Evreto.Presentation.Presenter.Common;
using JalsaTia.Evreto.Presentation.Presenter.View.Attendant;
using JalsaTia.Evreto.Utility;
using UnityEngine.SceneManagement;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.Evreto.Presentation.Presenter
{
    public class AttendantPresenter :
        ITimelinePresenter<TimelineName.Attendant, TimelineEntity.Attendant>,
        ITimerPresenter,
        IPauseButtonPresenter,
        IMusicPresenter<MusicName>,
        IAvatarPartsPresenter,
        ITimerGaugePresenter,
        IDialogControllablePresenter,
        IFirebaseAnalyticsPresenter
    {
        /// <summary>
        /// Divides the 7.5-second term of both request start bounds. A speed of 2 gives bounds of
        /// 3.75 and 8.75 seconds instead of 7.5 and 12.5.
        /// </summary>
        public float ScrollSpeed = 1f;

        public ITimelineUseCase<TimelineName.Attendant, TimelineEntity.Attendant> TimelineUseCase { get; set; }

        public IRoutingUseCase RoutingUseCase { get; set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        public ITimerUseCase TimerUseCase { get; private set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        private IServiceRequestUseCase ServiceRequestUseCase { get; set; }

        private IScoreUseCase GlobalScoreUseCase { get; set; }
        
        private ILocalScoreUseCase LocalScoreUseCase { get; set; }

        private BlackDigitUseCase BlackDigitUseCase { get; set; }
        
        public IAvatarPartsUseCase AvatarPartsUseCase { get; private set; }

        /// <summary>
        /// Holds the time-over subscription so that leaving the scene, through the menu or by
        /// finishing, can dispose it and stop further finish handling.
        /// </summary>
        private IDisposable TimeOverSubscriber { get; set; }

        /// <summary>
        /// Timer value at which the game ends, in the timer's own units; the finish subscription
        /// ignores smaller values.
        /// </summary>
        public float FinishTime => 60.0f;

        public string AnalyticsSceneName => "attendant";

        public class Factory : DefaultPresenterFactory<AttendantPresenter>
        {
            /// <summary>
            /// Assigns every use case the presenter reads. The private setters are reachable here
            /// only because Factory is nested inside AttendantPresenter.
            /// </summary>
            protected override void Initialize(AttendantPresenter instance)
            {
                base.Initialize(instance);

                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Attendant, TimelineEntity.Attendant>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimerUseCase = new TimerUseCase.Factory().Create();
                instance.ServiceRequestUseCase = new ServiceRequestUseCase.Factory().Create();
                instance.GlobalScoreUseCase = new ScoreUseCase.Factory().Create();
                instance.LocalScoreUseCase = new LocalScoreUseCase.Factory().Create();
                instance.BlackDigitUseCase = new BlackDigitUseCase.Factory().Create();
                instance.AvatarPartsUseCase = new AvatarPartsUseCase.Factory().Create();
            }
        }

        /// <summary>
        /// Events stay deactivated and the timer stays cleared until the Show timeline ends, so
        /// nothing is tappable or timed during the tutorial and the intro.
        /// </summary>
        public void StartScene()
        {
            Singleton<EventActivator>.Instance.Deactivate();
            TimerUseCase.Clear();
            OpenTutorial();
            // Take(1) runs the music and intro once, on the first unload of the tutorial scene,
            // and then ends the subscription.
            OnUnloadTutorialSceneAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    this.PlayMusic(MusicName.GroundHandling, true, true);
                    this.GetPlayableDirector(TimelineName.Attendant.Show).Play();
                });
            
            // Both observers are set up immediately, so they are already listening when the Show
            // timeline plays later and when the timer later runs.
            StartObservingShowTimelineFinished();
            StartObservingFinishGame();
        }

        private void OpenTutorial()
        {
            RoutingUseCase.LoadScene(SceneName.Attendant_Tutorial.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
        }

        public IObservable<Unit> OnUnloadTutorialSceneAsObservable()
        {
            return RoutingUseCase
                .OnUnloadSceneAsObservable(SceneName.Attendant_Tutorial)
                .AsUnitObservable();
        }

        private void StartObservingShowTimelineFinished()
        {
            this
                .GetPlayableDirector(TimelineName.Attendant.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Activate();
                    TimerUseCase.Start();
                });
        }

        private void StartObservingFinishGame()
        {
            // Timer values under FinishTime pass through with no effect. A value at or above it,
            // such as 60.0 or 60.3, logs analytics, disables events and plays Clear.
            TimeOverSubscriber = this
                .OnTimerOverAsObservable()
                .Where(time => time >= FinishTime)
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTime(
                        AnalyticsSceneName, TimerUseCase.GetTimerValue());
                    FirebaseAnalytics.Instance.LogEventScore(
                        AnalyticsSceneName, LocalScoreUseCase.GetScore());

                    Singleton<EventActivator>.Instance.Deactivate();
                    
                    this.GetPlayableDirector(TimelineName.Attendant.Clear).Play();
                    
                    // The score moves to the global total and the scene changes only after the
                    // Clear timeline stops, so the transition waits for the clear animation to
                    // finish.
                    this
                        .GetPlayableDirector(TimelineName.Attendant.Clear)
                        .OnBehaviourStopAsObservable()
                        .Subscribe(___ =>
                        {
                            GlobalScoreUseCase.AddScore(LocalScoreUseCase.GetScore());
                            MoveToNextScene();
                        });
                });
        }

        public void PauseGame()
        {
            TimerUseCase.Pause();
        }

        public void ResumeGame()
        {
            TimerUseCase.Resume();
        }

        public void MoveToMenu()
        {
            // Disposing first stops the finish handler from starting the Clear sequence while the
            // Title transition runs.
            TimeOverSubscriber?.Dispose();
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        private void MoveToNextScene()
        {
            TimeOverSubscriber?.Dispose();
            TransitionUseCase.Transition(SceneName.Arrival.GetFullQualifiedSceneName());
        }

        public IServiceRequestModel GetServiceRequestModelRandomly()
        {
            return ServiceRequestUseCase.GetServiceRequestModelRandomly();
        }

        public void AddScore(int score)
        {
            LocalScoreUseCase.AddScore(score);
        }

        public IObservable<int> OnChangeScoreAsObservable()
        {
            return LocalScoreUseCase.OnChangeScoreAsObservable();
        }

        public BlackDigitEntity GetBlackDigitEntity(int digit)
        {
            return BlackDigitUseCase.GetBlackDigit(digit);
        }
        
        /// <summary>
        /// With ScrollSpeed 1, the next request normally starts 7.5 to 12.5 seconds after the
        /// current timer value. At timer 20 the result falls between 27.5 and 32.5.
        /// </summary>
        public float MinRequestStartTime => 7.5f / ScrollSpeed;
        public float MaxRequestStartTime => 5.0f + 7.5f / ScrollSpeed;
        public float GetRequestStartTime()
        {
            var timerValue = this.GetTimerValue();

            var diff = UnityEngine.Random.Range(MinRequestStartTime, MaxRequestStartTime);
            // At timer 0 the spread becomes 0 to twice the window width instead, which is 0 to 10
            // seconds at speed 1. This lets the first request appear almost at once.
            if (timerValue == 0f) diff = UnityEngine.Random.Range(0, ((MaxRequestStartTime - MinRequestStartTime) * 2));

            return timerValue + diff;
        }

        public float MinRequestTime => 3.0f;
        public float MaxRequestTime => 4.0f;
        /// <summary>
        /// Adds a random 3 to 4 seconds to the given start, so a start of 30 gives an end between
        /// 33 and 34.
        /// </summary>
        public float GetRequestTime(float requestStartTime)
        {
            var diff = UnityEngine.Random.Range(MinRequestTime, MaxRequestTime);
            return requestStartTime + diff;
        }
    }
}
