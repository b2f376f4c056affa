/*
 * Runs the soybean screening game scene. StartScene loads and resets the point and starts a demo
 * of the model flow. The demo restarts every ten seconds while the timer is idle. StartScene also
 * loads the tutorial scene on top, and when that scene unloads, the Show timeline plays and its
 * end calls Start, which ends the demo and runs the timed stage. Finish stops the timer and plays
 * the Hide timeline, whose end saves and logs the score and moves to the next scene. Views
 * subscribe to hide and incorrect events for each tray position, and Pause/Resume switch the
 * timer, flow and Unity time scale together.
 */
using CAFU.Routing.Domain.Model;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timer.Domain.UseCase;
using CAFU.Timer.Presentation.Presenter;
using System;
using System.Collections.Generic;
using CAFU.Flow.Domain.UseCase;
using CAFU.Core.Presentation.Presenter;
using CAFU.Flow.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using CAFU.Point.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.FirebaseAnalytics.Domain.UseCase;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Norterel.Domain.Model;
using JalsaTia.Norterel.Domain.Translator;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Data.Entity;
using JalsaTia.Norterel.Utility;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using CAFU.Timeline.Domain.Model;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using CAFU.ResumePause.Presentation.Presenter;
using CAFU.Generics.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using FirebaseAnalytics = JalsaTia.Norterel.Utility.FirebaseAnalytics;

namespace JalsaTia.Norterel.Presentation.Presenter.SoybeanScreening
{
    public class SoybeanScreeningPresenter : IModelFlowPresenter<SoybeanModel>,
                                             IPointPresenter,
                                             IMusicPresenter<MusicName>,
                                             IButtonTransitionPresenter,
                                             IGameSelectionPresenter,
                                             IPausablePresenter,
                                             IAnalyticsPresenter,
                                             ITimelinePresenter<TimelineName.SoybeanScreening, TimelineEntity.SoybeanScreening>,
                                             ITimerPresenter,
                                             IDialogControllablePresenter,
                                             IResumePausePresenter
    {
        /// <summary>
        /// Set by StartDemo and disposed by StopDemo; it is null until StartDemo first runs, which
        /// is why StopDemo uses the null-conditional call.
        /// </summary>
        IDisposable DemoSubscription;
        IGameSelectionPresenter gameSelectionPresenterImplementation;
        public List<IDisposable> PitchDisposables { get; set; } = new List<IDisposable>();
        /// <summary>
        /// One subject serves every tray position; OnHideTrayAsObsevable filters it, so HideTray(p)
        /// reaches only subscribers that asked for position p.
        /// </summary>
        Subject<SoybeanScreeningPosition> OnHideTraySubject = new Subject<SoybeanScreeningPosition>();
        Subject<SoybeanScreeningPosition> OnIncorrectSubject = new Subject<SoybeanScreeningPosition>();
        /// <summary>
        /// Emits true at the end of Pause and false at the end of Resume, after the timer, flow and
        /// time scale have already changed.
        /// </summary>
        public Subject<bool> PauseSubject { get; } = new Subject<bool>();

        public class Factory : DefaultPresenterFactory<SoybeanScreeningPresenter>
        {
            /// <summary>
            /// A nested class can assign the private setters below, so these use cases can only be
            /// replaced here; every method of the presenter assumes they are set before StartScene.
            /// </summary>
            protected override void Initialize(SoybeanScreeningPresenter instance)
            {
                base.Initialize(instance);

                // UseCase
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimerUseCase = new TimerUseCase.Factory().Create();
                instance.ModelFlowUseCase = new ModelFlowUseCase<SoybeanModel, SoybeanEntity, SoybeanEntityList, SoybeanTranslator>.Factory().Create();
                // Point data lives under the shared key-value save path with this key name;
                // LoadPoint and SavePoint in this scene read and write through this use case.
                instance.PointUseCase = new PointUseCase.Factory().Create(Constants.KeyValueSavePath, "SoybeanScreeningResult");
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.SoybeanScreening, TimelineEntity.SoybeanScreening>.Factory().Create();
                instance.GameSelectionUseCase = new SingletonGenericStateUseCase<WorkType>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
            }
        }

        public IRoutingUseCase RoutingUseCase { get; set; }
        public TransitionUseCase TransitionUseCase { get; private set; }
        public ITimerUseCase TimerUseCase { get; private set; }
        public IModelFlowUseCase<SoybeanModel> ModelFlowUseCase { get; private set; }
        public IPointUseCase PointUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.SoybeanScreening, TimelineEntity.SoybeanScreening> TimelineUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ISingletonGenericStateUseCase<WorkType> GameSelectionUseCase { get; set; }
        /// <summary>
        /// The demo loop reads this, so it restarts the flow only while the stage timer is not
        /// running.
        /// </summary>
        public bool IsPlaying { get { return TimerUseCase.IsPlaying; } }
        public IObservable<bool> IsPlayingAsObservable { get { return TimerUseCase.IsPlayingAsObservable; } }

        /// <summary>
        /// Each call builds a new filtered view of the shared subject; for example, a subscriber
        /// for one position ignores HideTray calls made with any other position.
        /// </summary>
        public IObservable<SoybeanScreeningPosition> OnHideTrayAsObsevable(SoybeanScreeningPosition screeningPosition)
        {
            return OnHideTraySubject.Where(x => x == screeningPosition);
        }

        public IObservable<SoybeanScreeningPosition> OnIncorrectAsObsevable(SoybeanScreeningPosition screeningPosition)
        {
            return OnIncorrectSubject.Where(x => x == screeningPosition);
        }

        public void HideTray(SoybeanScreeningPosition screeningPosition)
        {
            OnHideTraySubject.OnNext(screeningPosition);
        }

        public void Incorrect(SoybeanScreeningPosition screeningPosition)
        {
            OnIncorrectSubject.OnNext(screeningPosition);
        }

        public void StartScene()
        {
            // LoadPoint runs before ResetPoint, so the reset is applied after the stored point has
            // been read in.
            this.LoadPoint();
            this.ResetPoint();

            this.StartDemo();
            var soybeanScreeningTutorial = SceneName.SoybeanScreening_Tutorial;

            // チュートリアル
            RoutingUseCase.LoadScene(soybeanScreeningTutorial.GetFullQualifiedSceneName(), UnityEngine.SceneManagement.LoadSceneMode.Additive);
            // Take(1) makes the Show timeline, and so the stage, start only on the first unload of
            // the tutorial scene, after which the subscription ends.
            RoutingUseCase.OnUnloadSceneAsObservable(soybeanScreeningTutorial)
                          .Take(1)
                          .Subscribe(_ =>
            {
                this.PlayTimeline(TimelineName.SoybeanScreening.Show, Start);
            });
        }

        public void Finish()
        {
            // The timer is stopped before the Hide timeline plays, so IsPlaying is false while the
            // scene closes.
            Stop();
            PlayTimeline(TimelineName.SoybeanScreening.Hide, NextScene);
        }

        /// <summary>
        /// Runs when the Hide timeline stops. SetPoint writes the final score before SavePoint
        /// persists it, and the same value is logged to analytics under AnalyticsSceneName before
        /// the transition.
        /// </summary>
        void NextScene()
        {
            StopDemo();
            this.SetPoint(PointUseCase.Point);
            this.SavePoint();
            JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Norterel.Utility.FirebaseAnalytics>.Instance.LogEventScore(AnalyticsSceneName, PointUseCase.Point);
            TransitionUseCase.Transition(this.GetNextScene().GetFullQualifiedSceneName());
        }

        /// <summary>
        /// The stop subscription is made before Stop and Play so the end of this run is observed; a
        /// null action is filtered out, so the timeline still plays with nothing run afterwards.
        /// </summary>
        void PlayTimeline(TimelineName.SoybeanScreening timeline, Action action = null)
        {
            var timelineEntity = this.GetPlayableDirector(timeline);
            timelineEntity.OnBehaviourStopAsObservable()
                          .Where(_ => action != null)
                          .Subscribe(_ =>
            {
                action();
            });
            timelineEntity.Stop();
            timelineEntity.Play();
        }

        /// <summary>
        /// Demo runs once at once, then Observable.Interval ticks every 10 seconds (first tick at
        /// 10 s, then 20 s, …), and ticks while the timer is playing are skipped.
        /// </summary>
        void StartDemo()
        {
            this.Demo();
            DemoSubscription = Observable.Interval(TimeSpan.FromSeconds(10.0))
                                       .Where(_ => !this.IsPlaying)
                                       .Subscribe(x => this.Demo());
        }

        void StopDemo()
        {
            DemoSubscription?.Dispose();
        }

        /// <summary>
        /// The flow is stopped before it is reloaded, so each demo round starts from a fresh load
        /// instead of stacking on a running one.
        /// </summary>
        void Demo()
        {
            this.StopFlow();
            this.LoadFlow();
            this.StartFlow();
        }

        /// <summary>
        /// The demo interval is disposed before the flow reloads so no demo tick can restart the
        /// flow mid-stage; the timer starts before the flow, so IsPlaying is already true when play
        /// begins.
        /// </summary>
        void Start()
        {
            this.StopFlow();
            this.StopDemo();
            this.LoadFlow();

            this.StartTimer(Constants.SoybeanScreening.StageTime);
            this.StartFlow();
        }

        void Stop()
        {
            this.StopTimer();
        }

        public void Resume()
        {
            this.ResumeTimer();
            this.ResumeFlow();
            // Time.timeScale 1 restores normal scaled time after Pause set it to 0.
            Time.timeScale = 1.0f;
            PauseSubject.OnNext(false);
        }
        public void Pause()
        {
            this.PauseTimer();
            this.PauseFlow();
            Time.timeScale = 0.0f;
            PauseSubject.OnNext(true);
        }

        /// <summary>
        /// Passed to the score event in NextScene.
        /// </summary>
        public string AnalyticsSceneName
        {
            get { return "soybean_screening"; }
        }
    }
}
