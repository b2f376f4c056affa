/*
 * Runs the malt catch game scene from tutorial to result. StartScene loads and resets points,
 * loads the tutorial scene additively and waits for it to unload. The Show timeline then plays,
 * and when it stops, Start loads the model flow, starts the timer for
 * Constants.MaltCatch.StageTime and starts the flow. Finish stops timer and flow, saves the point
 * and plays the Hide timeline; NextScene then logs the score and moves to the result scene. Pause
 * and Resume toggle timer, flow and Unity's time scale together and announce the new state on
 * PauseSubject.
 */
using CAFU.Core.Utility;
using CAFU.Core.Presentation.Presenter;
using CAFU.Flow.Presentation.Presenter;
using CAFU.Timer.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using CAFU.Point.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.ViewModel;
using JalsaTia.Common.Transition.Domain.UseCase;
using CAFU.Flow.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Point.Domain.UseCase;
using CAFU.Timer.Domain.UseCase;
using JalsaTia.Common.ButtonTransition.Presentation.View;
using JalsaTia.Norterel.Domain.Model;
using JalsaTia.Norterel.Domain.Translator;
using JalsaTia.Norterel.Data.Entity;
using JalsaTia.Norterel.Application;
using UnityEngine;
using JalsaTia.Common.Dialog.Presentation.View;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.ResumePause.Presentation.Presenter;
using UnityEngine.SceneManagement;
using CAFU.Routing.Domain.UseCase;
using CAFU.Routing.Presentation.ViewModel;
using CAFU.Routing.Presentation.View;
using UniRx;
using System;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Norterel.Utility;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;

namespace JalsaTia.Norterel.Presentation.Presenter.MaltCatch
{
    /// <summary>
    /// Presenter
    /// </summary>
    public class MaltCatchPresenter : IModelFlowPresenter<MaltModel>, IPointPresenter, IMusicPresenter<MusicName>, IButtonTransitionPresenter, IPausablePresenter, IAnalyticsPresenter, ITimelinePresenter<TimelineName.MaltCatch, TimelineEntity.MaltCatch>
    {
        /// <summary>
        /// Emits true on Pause and false on Resume, after the timer, flow and time scale have
        /// already changed.
        /// </summary>
        public Subject<bool> PauseSubject { get; } = new Subject<bool>();

        /// <summary>
        /// TransitionUseCase用意
        /// </summary>
        public TransitionUseCase TransitionUseCase { get; private set; }
        /// <summary>
        /// RoutingUseCase用意
        /// </summary>
        public IRoutingUseCase RoutingUseCase { get; set; }
        /// <summary>
        /// TimerUseCase用意
        /// </summary>
        public ITimerUseCase TimerUseCase { get; private set; }
        /// <summary>
        /// MusicUseCase用意
        /// </summary>
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        /// <summary>
        /// ModelFlowUseCase用意
        /// </summary>
        public IModelFlowUseCase<MaltModel> ModelFlowUseCase { get; private set; }
        /// <summary>
        /// PointUseCase用意
        /// </summary>
        public IPointUseCase PointUseCase { get; private set; }

        public ITimelineUseCase<TimelineName.MaltCatch, TimelineEntity.MaltCatch> TimelineUseCase { get; private set; }

        /// <summary>
        /// Playing state, both as a value and as a stream, comes from the timer use case, not from
        /// the flow.
        /// </summary>
        public bool IsPlaying => TimerUseCase.IsPlaying;

        public IObservable<bool> IsPlayingAsObservable => TimerUseCase.IsPlayingAsObservable;

        /// <summary>
        /// Start is called only as the Show timeline's stop callback. The flow is loaded before the
        /// timer starts and is started after it.
        /// </summary>
        private void Start()
        {
            this.LoadFlow();
            this.StartTimer(Constants.MaltCatch.StageTime);
            this.StartFlow();
        }

        public void Finish()
        {
            // Timer and flow stop before the point is saved, and the scene change waits until the
            // Hide timeline stops.
            Stop();
            this.SavePoint();
            PlayTimeline(TimelineName.MaltCatch.Hide, NextScene);
        }

        private void Stop()
        {
            this.StopTimer();
            this.StopFlow();
        }

        public void Resume()
        {
            this.ResumeTimer();
            this.ResumeFlow();
            // Setting the time scale back to 1 resumes the scaled time (Time.deltaTime) that Pause
            // froze by setting it to 0.
            Time.timeScale = 1;
            PauseSubject.OnNext(false);
        }
        public void Pause()
        {
            this.PauseTimer();
            this.PauseFlow();
            Time.timeScale = 0;
            PauseSubject.OnNext(true);
        }

        public void StartScene()
        {
            // Points are loaded and then reset before the tutorial is shown; the reset value comes
            // from the point use case.
            this.LoadPoint();
            this.ResetPoint();
            var tutorialScene = SceneName.MaltCatch_Tutorial;
            // The tutorial is loaded additively on top of this scene. Take(1) reacts only to its
            // first unload, after which the Show timeline plays with Start as its stop callback.
            // The tutorial presenter's NextScene passes this same SceneName to CloseTutorial.
            RoutingUseCase.LoadScene(tutorialScene.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
            RoutingUseCase.OnUnloadSceneAsObservable<SceneName>(tutorialScene)
                .Take(1)
                .Subscribe(_ =>
                {
                    PlayTimeline(TimelineName.MaltCatch.Show, Start);
                });
        }


        /// <summary>
        /// 次のシーンに遷移します
        /// </summary>
        private void NextScene()
        {
            //スコアのログを飛ばす
            FirebaseAnalytics.Instance.LogEventScore(AnalyticsSceneName, PointUseCase.Point);
            // NextScene is reached only through Finish, after the Hide timeline stops, so the
            // logged score is the one already saved there.
            TransitionUseCase.Transition(SceneName.ResultMaltCatch.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// The director handling matches the explain and tutorial presenters: subscribe to the stop
        /// event first, skip it when action is null, then restart playback from the beginning.
        /// </summary>
        private void PlayTimeline(TimelineName.MaltCatch timeline, System.Action action = null)
        {
            var director = this.GetPlayableDirector(timeline);
            director.OnBehaviourStopAsObservable()
                .Where(_ => action != null)
                .Subscribe(_ =>
                {
                    action();
                });
            director.Stop();
            director.Play();
        }

        public string AnalyticsSceneName => "malt_catch";

        public class Factory : DefaultPresenterFactory<MaltCatchPresenter>
        {
            protected override void Initialize(MaltCatchPresenter instance)
            {
                base.Initialize(instance);
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimerUseCase = new TimerUseCase.Factory().Create();
                instance.ModelFlowUseCase = new ModelFlowUseCase<MaltModel, MaltEntity, MaltEntityList, MaltTranslator>.Factory().Create();
                // Unlike the other use cases, the point use case takes a save path and a name,
                // here Constants.KeyValueSavePath and MaltResult.
                instance.PointUseCase = new PointUseCase.Factory().Create(Constants.KeyValueSavePath, "MaltResult");
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.MaltCatch, TimelineEntity.MaltCatch>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
            }
        }
    }
}
