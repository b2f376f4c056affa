/*
 * Presenter for the classroom game scene: it forwards calls to use cases that its nested Factory
 * creates, and hands their observables to the view. StartScene resets the timer, score and
 * balloons, gives the selected word to TeacherUseCase, plays the Start timeline and starts the
 * timer once that timeline stops. Answers go from Answer into TeacherUseCase.AnswerSubject, and
 * results come back through the Correct and Incorrect observables. FinishGame pauses the timer,
 * plays the Finish timeline, and when it stops logs the score, counts the play and moves to the
 * GameReview scene. Word voice playback uses a recording when one exists for the selected word
 * type, otherwise its sample voice.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using static JalsaTia.Brinenex.Data.Entity.TimelineEntity;
using JalsaTia.Brinenex.Domain.Enumerates;
using TimelineName = JalsaTia.Brinenex.Domain.Enumerates.TimelineName;
using JalsaTia.Brinenex.Domain.UseCase;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using WordType = JalsaTia.Brinenex.Domain.Enumerates.WordType;

namespace JalsaTia.Brinenex.Presentation.Presenter
{
    /// <summary>
    /// MusicUseCase, TimelineUseCase and RoutingUseCase have private setters, so only this class
    /// and its nested Factory can assign them.
    /// </summary>
    public class GameClassroomPresenter
        : ITimelinePresenter<TimelineName.GameClassroom, GameClassroom>,
         IMusicPresenter<MusicName>,
         JalsaTia.Common.Dialog.Presentation.Presenter.IDialogControllablePresenter
    {
        public IMusicUseCase<MusicName> MusicUseCase { get; private set;}

        private DigitUseCase DigitUseCase { get; set; }

        private PlayCountUseCase PlayCountUseCase { get; set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        private ScoreUseCase ScoreUseCase { get; set; }

        private IPackUseCase PackUseCase { get; set; }

        private IWordUseCase WordUseCase { get; set; }

        private BalloonUseCase BalloonUseCase { get; set; }

        private CAFU.VoiceRecorder.Domain.UseCase.IVoiceRecorderUseCase VoiceRecorderUseCase { get; set; }

        private CAFU.VoiceRecorder.Domain.UseCase.IRecordedVoiceUseCase RecordedVoiceUseCase { get; set; }

        private SampleVoiceUseCase SampleVoiceUseCase { get; set; }

        private CAFU.Generics.Domain.UseCase.IGenericStateUseCase<bool> VoicePlayerUseCase { get; set; }

        public ITimelineUseCase<TimelineName.GameClassroom, GameClassroom> TimelineUseCase { get; private set;}

        private TimerUseCase TimerUseCase { get; set; }

        public CAFU.Routing.Domain.UseCase.IRoutingUseCase RoutingUseCase { get; private set;}

        public TeacherUseCase TeacherUseCase { get; set; }

        public AvatarUseCase AvatarUseCase { get; set; }

        public IObservable<float> OnChangeTimerAsObservable()
        {
            return this.TimerUseCase.OnChangeTimerAsObservable();
        }

        public IObservable<float> OnTimerOverAsObservable()
        {
            return this.TimerUseCase.OnTimerOverAsObservable();
        }

        public PackType GetSelectedPackType()
        {
            return this.WordUseCase.GetSelectedPackType();
        }

        public Domain.Model.IWordModel GetSelectedWordModel()
        {
            return this.WordUseCase.GetSelectedWordModel();
        }

        /// <summary>
        /// The pack type comes from PackUseCase's selected pack model, while GetSelectedPackType
        /// reads it from WordUseCase; the two are separate sources.
        /// </summary>
        public List<Domain.Model.IWordModel> GetWordList()
        {
            return this.WordUseCase.GetWordList(this.PackUseCase.GetSelectedPackModel().Type);
        }

        public void IncrementScore()
        {
            // Score is a reactive value, so this increment is what OnChangeScoreAsObservable
            // subscribers receive.
            this.ScoreUseCase.GetScoreModel().Score.Value++;
        }

        public void IncrementIncorrectCount()
        {
            // IncorrectCount is raised directly with no notification; FinishGame reads it back
            // only for the analytics log.
            this.ScoreUseCase.GetScoreModel().IncorrectCount++;
        }

        public IObservable<int> OnChangeScoreAsObservable()
        {
            return this.ScoreUseCase.GetScoreModel().Score.AsObservable();
        }

        public Data.Entity.Digit GetDigit(int digit)
        {
            return this.DigitUseCase.GetDigit(digit);
        }

        /// <summary>
        /// Fires on the same Start timeline stop that StartScene uses to start the timer.
        /// </summary>
        public IObservable<Unit> OnStartAsObservable()
        {
            return this.GetPlayableDirector(TimelineName.GameClassroom.Start)
                .OnBehaviourStopAsObservable()
                .AsUnitObservable();
        }

        public void PauseGame()
        {
            this.TimerUseCase.Pause();
        }

        public void ResumeGame()
        {
            this.TimerUseCase.Resume();
        }

        public bool GetPauseGameState()
        {
            return this.TimerUseCase.GetPauseState();
        }

        public IObservable<Unit> OnUnloadCommonDialogSceneAsObservable()
        {
            return this.RoutingUseCase.OnUnloadSceneAsObservable("Common_Dialog").AsUnitObservable();
        }

        public void MoveToMenu()
        {
            this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        public void StartScene()
        {
            // The timer, score and balloons are cleared before the Start timeline plays, so a new
            // round never carries values over from the last one.
            this.TimerUseCase.Clear();
            this.ScoreUseCase.Clear();
            this.BalloonUseCase.Clear();
            // TeacherUseCase gets the selected word here, before any Answer call reaches it.
            this.TeacherUseCase.SelectedWordModel = this.GetSelectedWordModel();

            this.GetPlayableDirector(TimelineName.GameClassroom.Start).Play();

            // The timer starts only when the Start timeline stops, so the countdown does not run
            // during the opening sequence.
            this.GetPlayableDirector(TimelineName.GameClassroom.Start)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                    {
                        this.TimerUseCase.Start();
                    });
        }

        public void FinishGame()
        {
            // Pausing first freezes the timer, so the values logged later match the moment the
            // game ended.
            this.PauseGame();

            // The stop handler is subscribed before Play is called further down, so the stop of
            // this run is observed.
            this.GetPlayableDirector(TimelineName.GameClassroom.Finish)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                    {
                        // Logs the pack type, word type, final score and incorrect count under the
                        // name "game_score".
                        Utility.FirebaseAnalytics.Instance.LogEventScore(
                            "game_classroom",
                            this.GetSelectedPackType(),
                            this.GetSelectedWordModel().Type,
                            this.ScoreUseCase.GetScore(),
                            this.ScoreUseCase.GetScoreModel().IncorrectCount
                        );
                        // This saved count is what GameScorePresenter compares against 100 when it
                        // picks its next scene.
                        this.PlayCountUseCase.IncrementAndSave();
                        this.TransitionUseCase.Transition(SceneName.GameReview.GetFullQualifiedSceneName());
                    });

            this.GetPlayableDirector(TimelineName.GameClassroom.Finish).Play();
        }

        public void SetupRecording()
        {
            // The recorder is keyed by the word type's enum name, the same key
            // OnReadyWordVoiceAsObservable checks with Exists. Setup is called before Load.
            this.VoiceRecorderUseCase.Setup(this.GetSelectedWordModel().Type.ToString(), 44100);
            this.VoiceRecorderUseCase.Load();
        }

        public IObservable<AudioClip> OnReadyWordVoiceAsObservable()
        {
            // If a recording exists for the word, the recorder's ready observable supplies the
            // clip.
            if (this.RecordedVoiceUseCase.Exists(this.GetSelectedWordModel().Type.ToString()))
            {
                return this.VoiceRecorderUseCase.OnReadyRecordedVoiceAsObservable();
            }
            // Without a recording, the sample clip is wrapped in Observable.Return, which emits it
            // once and completes.
            return Observable.Return(this.SampleVoiceUseCase.GetSampleVoice(this.GetSelectedWordModel().Type).Value);
        }

        public Data.Entity.SampleVoice GetSampleVoice(Domain.Enumerates.WordType wordType)
        {
            return this.SampleVoiceUseCase.GetSampleVoice(wordType);
        }

        public IObservable<Unit> OnPlayWordVoiceAsObservable()
        {
            // VoicePlayerUseCase holds one bool state, and this emits when that state changes to
            // true.
            return this.VoicePlayerUseCase.OnChangeAsObservable(true);
        }

        public void PlayWordVoice()
        {
            // Sets the voice player state to true, which fires OnPlayWordVoiceAsObservable.
            this.VoicePlayerUseCase.Change(true, true);
        }

        public void Answer(Domain.Model.IBalloonModel balloonModel)
        {
            // The balloon is marked Inactive before TeacherUseCase receives it. TeacherUseCase
            // then reports the result through CorrectSubject or IncorrectSubject.
            balloonModel.State.Value = Domain.Enumerates.BalloonState.Inactive;
            this.TeacherUseCase.AnswerSubject.OnNext(balloonModel);
        }

        public IObservable<Domain.Model.IBalloonModel> CorrectAsObservable()
        {
            return this.TeacherUseCase.CorrectSubject;
        }

        public IObservable<Domain.Model.IBalloonModel> IncorrectAsObservable()
        {
            return this.TeacherUseCase.IncorrectSubject;
        }

        public IObservable<Domain.Model.IBalloonModel> InitializeBalloonAsObservable()
        {
            // The balloon subjects are returned typed as IObservable, so the view subscribes to
            // them without being handed OnNext.
            return this.BalloonUseCase.InitializeBalloonSubject;
        }

        public IObservable<Domain.Model.IBalloonModel> OpenBalloonAsObservable()
        {
            return this.BalloonUseCase.OpenBalloonSubject;
        }

        public IObservable<Domain.Model.IBalloonModel> CloseBalloonAsObservable()
        {
            return this.BalloonUseCase.CloseBalloonSubject;
        }
        public IObservable<Domain.Model.IAvatarModel> OnMakeoverAvatarAsObservable()
        {
            return this.AvatarUseCase.MakeoverSubject;
        }
        public void ApplyAvatar(int index)
        {
            // Pushes the chosen index to AvatarUseCase, whose MakeoverSubject is exposed through
            // OnMakeoverAvatarAsObservable.
            this.AvatarUseCase.ApplySubject.OnNext(index);
        }

        public void ActionBalloon(Domain.Model.IBalloonModel balloonModel)
        {
            // SelectAnswerWord runs on every call, so each actioned balloon gets a new answer
            // word, together with the current timer value.
            this.BalloonUseCase.ActionBalloon(balloonModel, this.WordUseCase.SelectAnswerWord(), this.TimerUseCase.GetTimerValue());
        }

        public IObservable<long> RequestIntervalAsObservable()
        {
            return this.BalloonUseCase.RequestIntervalAsObservable();
        }

        public class Factory : DefaultPresenterFactory<GameClassroomPresenter>
        {

            /// <summary>
            /// Every use case the presenter calls is assigned here. Any member left unassigned
            /// would throw a NullReferenceException the first time it is used.
            /// </summary>
            protected override void Initialize(GameClassroomPresenter instance)
            {
                base.Initialize(instance);

                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RoutingUseCase = new CAFU.Routing.Domain.UseCase.RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.GameClassroom, GameClassroom>.Factory().Create();

                instance.WordUseCase = new WordUseCase.Factory().Create();
                instance.PackUseCase = new PackUseCase.Factory().Create();
                instance.TimerUseCase = new TimerUseCase.Factory().Create();
                instance.BalloonUseCase = new BalloonUseCase.Factory().Create();
                instance.ScoreUseCase = new ScoreUseCase.Factory().Create();
                
                instance.DigitUseCase = new DigitUseCase.Factory().Create();
                instance.PlayCountUseCase = new PlayCountUseCase.Factory().Create();
                instance.VoiceRecorderUseCase = new CAFU.VoiceRecorder.Domain.UseCase.VoiceRecorderUseCase.Factory().Create();
                instance.RecordedVoiceUseCase = new CAFU.VoiceRecorder.Domain.UseCase.RecordedVoiceUseCase.Factory().Create();
                instance.SampleVoiceUseCase = new SampleVoiceUseCase.Factory().Create();
                instance.VoicePlayerUseCase = new CAFU.Generics.Domain.UseCase.GenericStateUseCase<bool>.Factory().Create();
                instance.TeacherUseCase = new TeacherUseCase.Factory().Create();
                instance.AvatarUseCase = new AvatarUseCase.Factory().Create();
            }
        }
    }
}
