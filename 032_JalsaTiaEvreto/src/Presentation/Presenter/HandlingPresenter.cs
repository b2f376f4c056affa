/*
 * Runs a timed handling game. StartScene deactivates the EventActivator singleton, clears the
 * timer and loads the tutorial scene additively. Initialize, called by the Factory, has already
 * wired the flow. The first unload of the tutorial starts the music and the Show timeline. When
 * Show stops, the EventActivator is reactivated, the timer starts and the buttons appear. When the
 * avatar use case reports that the wait line is finished, the game stops the timer, logs time and
 * score, saves the score and plays the Clear timeline, and Clear's stop moves to SeeOff. Most
 * other members pass straight through to the avatar, timer, destination, digit and button-state
 * use cases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Domain.UseCase;
using JalsaTia.Evreto.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine.SceneManagement;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.Presenter
{
    public class HandlingPresenter :
        ITimelinePresenter<TimelineName.Handling, TimelineEntity.Handling>,
        IDialogControllablePresenter,
        IMusicPresenter<MusicName>
    {
        public ITimelineUseCase<TimelineName.Handling, TimelineEntity.Handling> TimelineUseCase { get; set; }
        public CAFU.Routing.Domain.UseCase.IRoutingUseCase RoutingUseCase { get; set; }
        TransitionUseCase TransitionUseCase { get; set; }
        BagUseCase BagUseCase { get; set; }
        DestinationUseCase DestinationUseCase { get; set; }
        TimerUseCase TimerUseCase { get; set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public string AnalyticsSceneName => "handling";

        AvatarUseCase AvatarUseCase { get; set; }

        DigitUseCase DigitUseCase { get; set; }

        GenericStateUseCase<bool> ButtonsUseCase { get; set; }

        ScoreUseCase ScoreUseCase { get; set; }
        /// <summary>
        /// HeartSize is set from outside this class. At game end it is logged as the score, and
        /// five times its value is saved, so a HeartSize of 3 logs 3 and adds 15.
        /// </summary>
        public int HeartSize { get; set; }

        /// <summary>
        /// Only the Factory calls this, after every use case has been assigned, because each
        /// subscription below dereferences them.
        /// </summary>
        void Initialize()
        {
            AvatarUseCase.WaitLineSize = 20;
            // Take(1) keeps only the first unload of the tutorial, so the music and Show start a
            // single time even if the tutorial scene is unloaded again.
            OnUnloadTutorialSceneAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    this.PlayMusic(MusicName.GroundHandling, true, true);
                    this.GetPlayableDirector(TimelineName.Handling.Show).Play();
                });
            // This handler is attached during construction, before Show can be played by the
            // tutorial unload handler above.
            this.GetPlayableDirector(TimelineName.Handling.Show).OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Activate();
                    TimerUseCase.Start();
                    ShowButtons();
                });
            // Registers the end-of-game handler now, so it exists before the timer is ever
            // started.
            OnFinishGame();
        }

        public void StartScene()
        {
            // While the tutorial is open, the EventActivator stays off and the timer stays
            // cleared. Both are turned back on only when Show stops.
            Singleton<EventActivator>.Instance.Deactivate();
            TimerUseCase.Clear();
            OpenTutorial();
        }
        void OnFinishGame()
        {
            AvatarUseCase.OnFinishWaitLine().Subscribe(_ =>
            {
                // Dispose runs before GetTimerValue, so the logged time is whatever the timer
                // reports after disposal, cast to double.
                TimerUseCase.Dispose();
                FirebaseAnalytics.Instance.LogEventTime(AnalyticsSceneName, (double)TimerUseCase.GetTimerValue());
                FirebaseAnalytics.Instance.LogEventScore(AnalyticsSceneName, HeartSize);
                Singleton<EventActivator>.Instance.Deactivate();
                HideButtons();
                SaveScore();
                this.GetPlayableDirector(TimelineName.Handling.Clear).Play();
                // This subscription is created inside the finish handler, so every finish event
                // attaches one more transition to SeeOff.
                this.GetPlayableDirector(TimelineName.Handling.Clear).OnBehaviourStopAsObservable()
                    .Subscribe(__ => { MoveToNextScene(); });
            });
        }

        private void SaveScore()
        {
            // The saved score is HeartSize × 5; for example, 4 hearts add 20.
            ScoreUseCase.AddScore(HeartSize * 5);
        }
        void OpenTutorial()
        {
            // Additive loading keeps the handling scene loaded underneath the tutorial, and its
            // unload is what starts play.
            RoutingUseCase.LoadScene(SceneName.Handling_Tutorial.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
        }
        IObservable<UniRx.Unit> OnUnloadTutorialSceneAsObservable()
        {
            // Only unloads of Handling_Tutorial pass this filter, and their payload is replaced by
            // Unit.
            return RoutingUseCase.OnUnloadSceneAsObservable<SceneName>(SceneName.Handling_Tutorial)
                .AsUnitObservable();
        }

        public IDestinationModel GetDestinationModel()
        {
            return DestinationUseCase.GetSelectedDestinationModel();
        }

        public IDestinationModel GetIncorrectDestinationModel()
        {
            return DestinationUseCase.GetIncorrectDestinationModel();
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

        void MoveToNextScene()
        {
            TransitionUseCase.Transition(SceneName.SeeOff.GetFullQualifiedSceneName());
        }

        public bool IsPause()
        {
            // Only GameStateType.Pause returns true, so every other state counts as not paused.
            return TimerUseCase.GameState() == GameStateType.Pause;
        }

        public IObservable<GameStateType> OnChangeGameStateAsObservable()
        {
            return TimerUseCase.OnChangeGameStateAsObservable();
        }

        public List<IAvatarModel> GetAvatarModelList()
        {
            return AvatarUseCase.GetAvatarModelList();
        }

        public Digit GetDigit(int digit)
        {
            return DigitUseCase.GetDigit(digit);
        }

        public IObservable<bool> OnChangeButtonsObservable()
        {
            return ButtonsUseCase.OnChangeAsObservable();
        }

        public IAvatarModel GetFirstAvatarModel()
        {
            // First() throws InvalidOperationException when the avatar list is empty.
            return AvatarUseCase.GetAvatarModelList().First();
        }

        public IObservable<HandlingResultType> OnChangeHandlingResultTypeAsObservable()
        {
            return AvatarUseCase.OnChangeHandlingTypeAsObservable();
        }

        public IObservable<IAvatarModel> OnEnqueueAvatarAsObservable()
        {
            return AvatarUseCase.OnEnqueueAvatarAsObservable();
        }

        public IObservable<IAvatarModel> OnDequeueAvatarAsObservable()
        {
            return AvatarUseCase.OnDequeueAvatarAsObservable();
        }

        public void NextAvatar()
        {
            AvatarUseCase.Next();
        }

        public void SetWaitLine()
        {
            // A limit of 4 is passed on every call to the avatar use case's wait line.
            const int limitCount = 4;
            AvatarUseCase.SetWaitLine(limitCount);
        }

        public void SetHandlingResultType(HandlingResultType type)
        {
            AvatarUseCase.SetHandlingType(type);
        }

        public void HideButtons()
        {
            // Every Change call in this class passes false as the second argument.
            ButtonsUseCase.Change(false, false);
        }

        public void ShowButtons()
        {
            ButtonsUseCase.Change(true, false);
        }

        public void MoveToMenu()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        public bool IsNotFinish()
        {
            return AvatarUseCase.IsNotFinish();
        }

        public bool IsFinishWaitLiine()
        {
            return AvatarUseCase.IsFinishWaitLiine();
        }

        public IObservable<UniRx.Unit> OnUnloadCommonDialogSceneAsObservable()
        {
            // This unload is matched by the literal scene name "Common_Dialog" rather than by a
            // SceneName value.
            return RoutingUseCase.OnUnloadSceneAsObservable("Common_Dialog")
                .AsUnitObservable();
        }
        
        public class Factory : DefaultPresenterFactory<HandlingPresenter>
        {
            protected override void Initialize(HandlingPresenter instance)
            {
                base.Initialize(instance);

                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Handling, TimelineEntity.Handling>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.BagUseCase = new BagUseCase.Factory().Create();
                instance.DestinationUseCase = new DestinationUseCase.Factory().Create();
                instance.TimerUseCase = new TimerUseCase.Factory().Create();

                instance.AvatarUseCase = new AvatarUseCase.Factory().Create();
                // The avatar cap is set right after creation and before Initialize wires any
                // avatar events.
                instance.AvatarUseCase.SetMaxAvatarCount(Constants.MAX_AVATAR_COUNT_FOR_HANDLING);

                instance.DigitUseCase = new DigitUseCase.Factory().Create();

                instance.ButtonsUseCase = new GenericStateUseCase<bool>.Factory().Create();
                // The buttons start hidden and stay hidden until Show stops and ShowButtons runs.
                instance.ButtonsUseCase.Change(false, false);

                instance.ScoreUseCase = new ScoreUseCase.Factory().Create();

                // Initialize must stay last, because its subscriptions use every use case assigned
                // above.
                instance.Initialize();
            }
        }
    }
}
