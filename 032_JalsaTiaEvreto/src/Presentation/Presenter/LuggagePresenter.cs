/*
 * Runs the luggage minigame scene from start to exit. StartScene turns off the shared
 * EventActivator, clears the timer and opens the luggage tutorial as an additive scene. Music and
 * the Show timeline start only after that scene unloads, and events and the timer start when Show
 * stops. FinishGame stops the timer, logs time and score, saves the score and plays Hide, whose
 * stop moves the game to the SeeOff scene; that subscription is made in StartScene, so StartScene
 * must run first. The remaining methods forward timer, pause and random bag, cargo and destination
 * requests to the use cases the Factory assigns.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Evreto.Application.Enumerate;
using static JalsaTia.Evreto.Data.Entity.TimelineEntity;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Domain.UseCase;
using JalsaTia.Evreto.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.Presenter
{
    public partial class LuggagePresenter : ITimelinePresenter<TimelineName.Luggage, Luggage>, IDialogControllablePresenter, IMusicPresenter<MusicName>
    {
        public ITimelineUseCase<TimelineName.Luggage, Luggage> TimelineUseCase { get; set; }
        public IRoutingUseCase RoutingUseCase { get; set; }
        /// <summary>
        /// Hearts earned in the current round, set from outside. FinishGame logs it as the score,
        /// and SaveScore scales it into points.
        /// </summary>
        public int HeartSize { get; set; }
        public string AnalyticsSceneName => "luggage";

        TransitionUseCase TransitionUseCase { get; set; }
        BagUseCase BagUseCase { get; set; }
        LuggageSetUseCase LuggagesetUseCase { get; set; }
        DestinationUseCase DestinationUseCase { get; set; }
        /// <summary>
        /// Cache filled by the first GetDestinationModel call and never reset in this class.
        /// </summary>
        IDestinationModel DestinationModel { get; set; }
        TimerUseCase TimerUseCase { get; set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        ScoreUseCase ScoreUseCase { get; set; }
    }

    public partial class LuggagePresenter
    {
        public void StartScene()
        {
            // Events stay off through the tutorial and the Show timeline, and are turned back on
            // only when Show stops.
            Singleton<EventActivator>.Instance.Deactivate();
            TimerUseCase.Clear();

            OpenTutorial();

            // Take(1) lets only the first unload of the tutorial start the music and Show.
            // LuggageTutorialPresenter.OnClickButtonClose is what unloads that scene.
            OnUnloadTutorialSceneAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    this.PlayMusic(MusicName.GroundHandling, true, true);
                    this.GetPlayableDirector(TimelineName.Luggage.Show).Play();
                });

            this.GetPlayableDirector(TimelineName.Luggage.Show).OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Activate();
                    TimerUseCase.Start();
                });
            // The SeeOff transition is subscribed here, well before FinishGame can play Hide.
            StartObservingHideTimelineFinished();
        }

        void OpenTutorial()
        {
            RoutingUseCase.LoadScene(SceneName.Luggage_Tutorial.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
        }

        public IObservable<Unit> OnUnloadTutorialSceneAsObservable()
        {
            return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Luggage_Tutorial)
                .AsUnitObservable();
        }

        public IBagModel GetBagModelRandomly()
        {
            return BagUseCase.GetBagModelRandomly();
        }

        public ICargoSetModel GetCargoSetModelRandomly()
        {
            return LuggagesetUseCase.GetCargoSetModelRandomly();
        }

        public void FinishGame()
        {
            TimerUseCase.Dispose();
            FirebaseAnalytics.Instance.LogEventTime(AnalyticsSceneName, TimerUseCase.GetTimerValue());
            FirebaseAnalytics.Instance.LogEventScore(AnalyticsSceneName, HeartSize);
            Singleton<EventActivator>.Instance.Deactivate();
            SaveScore();
            // Playing Hide is the last step, and its stop notification, observed since StartScene,
            // triggers the move to SeeOff.
            this.GetPlayableDirector(TimelineName.Luggage.Hide).Play();
        }

        void SaveScore()
        {
            // Each heart is worth five points, so a HeartSize of 4 adds 20.
            ScoreUseCase.AddScore(HeartSize * 5);
        }

        public IDestinationModel GetDestinationModelRandomly()
        {
            // Returns the use case's currently selected destination on every call, with no
            // caching, unlike GetDestinationModel.
            return DestinationUseCase.GetSelectedDestinationModel();
        }

        public IDestinationModel GetDestinationModel()
        {
            // Only the first call reaches the use case. Later calls return the cached model even
            // if the selection has changed.
            if (DestinationModel == null)
            {
                DestinationModel = DestinationUseCase.GetSelectedDestinationModel();
            }
            return DestinationModel;
        }

        public IObservable<float> OnChangeTimerAsObservable()
        {
            return TimerUseCase.OnChangeTimerAsObservable();
        }

        public IObservable<float> OnTimerStartAsObservable()
        {
            return TimerUseCase.OnTimerStartAsObservable();
        }

        public IObservable<float> OnTimerOverAsObservable()
        {
            return TimerUseCase.OnTimerOverAsObservable();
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
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        public bool IsPause()
        {
            // Returns true only for the Pause state; every other GameStateType counts as not
            // paused.
            return TimerUseCase.GameState() == GameStateType.Pause;
        }

        public IObservable<GameStateType> OnChangeGameStateAsObservable()
        {
            return TimerUseCase.OnChangeGameStateAsObservable();
        }

        void StartObservingHideTimelineFinished()
        {
            this.GetPlayableDirector(TimelineName.Luggage.Hide).OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    TransitionUseCase.Transition(SceneName.SeeOff.GetFullQualifiedSceneName());
                });
        }

        public System.IObservable<Unit> OnUnloadCommonDialogSceneAsObservable()
        {
            // The dialog scene is matched by the literal name "Common_Dialog" rather than by a
            // SceneName value.
            return RoutingUseCase.OnUnloadSceneAsObservable("Common_Dialog")
                .AsUnitObservable();
        }
    }

    public partial class LuggagePresenter
    {
        public class Factory : DefaultPresenterFactory<LuggagePresenter>
        {
            protected override void Initialize(LuggagePresenter instance)
            {
                // base.Initialize runs before the use cases are assigned. Every public method
                // depends on these being set, while DestinationModel is left for the lazy cache.
                base.Initialize(instance);

                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Luggage, Luggage>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.BagUseCase = new BagUseCase.Factory().Create();
                instance.LuggagesetUseCase = new LuggageSetUseCase.Factory().Create();
                instance.DestinationUseCase = new DestinationUseCase.Factory().Create();
                instance.TimerUseCase = new TimerUseCase.Factory().Create();
                instance.ScoreUseCase = new ScoreUseCase.Factory().Create();
            }
        }
    }
}
