/*
 * Runs one timed quiz game scene. The nested factory wires up the use cases, and StartScene either
 * loads the tutorial scene additively or plays the Show2 timeline. When the Show or Show2 timeline
 * stops, the timer starts and a quiz loop begins. Each quiz waits for one answer, plays a correct,
 * special or incorrect timeline, and starts the next quiz when that timeline stops. When the timer
 * finishes, a result event is logged, the Clear timeline plays, and the scene moves to the result
 * scene, while subjects pass the current quiz, quiz-shown events and praise clips on to views.
 */
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Routing.Domain.Model;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timer.Domain.UseCase;
using CAFU.Timer.Presentation.Presenter;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Data.Entity;
using JalsaTia.Torralia.Domain.Model;
using JalsaTia.Torralia.Domain.UseCase;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityModule;

namespace JalsaTia.Torralia.Presentation.Presenter
{
	public class GamePresenter :
		IFirebaseAnalyticsPresenter,
		IMusicPresenter<MusicName>,
		ITimelinePresenter<TimelineName.Game, TimelineEntity.Game>,
		ITimerPresenter
	{
		public class Factory : CAFU.Core.Presentation.Presenter.DefaultPresenterFactory<GamePresenter>
		{
			/// <summary>
			/// Order matters here: GameUseCase is built before BalloonUseCase and QuizUseCase
			/// because both read its GameLevel or DifficultyLevel, and StageUseCase must already
			/// exist for the preselected answer count.
			/// </summary>
			protected override void Initialize(GamePresenter instance)
			{
				base.Initialize(instance);

				instance.CharacterUseCase = new CharacterUseCase.Factory().Create();
				instance.GameBackgroundUseCase = new GameBackgroundUseCase.Factory().Create();
				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
				instance.PraiseVoiceUseCase = new PraiseVoiceUseCase.Factory().Create();
				instance.QuizAnswerUseCase = new QuizAnswerUseCase.Factory().Create();
				instance.RoutingUseCase = new CAFU.Routing.Domain.UseCase.RoutingUseCase.Factory().Create();
				instance.ScoreUseCase = new ScoreUseCase.Factory().Create();
				instance.StageUseCase = new StageUseCase.Factory().Create();
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.Game, TimelineEntity.Game>.Factory().Create();
				instance.TimerUseCase = new TimerUseCase.Factory().Create();
				instance.TransitionUseCase = new JalsaTia.Common.Transition.Domain.UseCase.TransitionUseCase.Factory().Create();

				instance.GameUseCase = new GameUseCase.Factory().Create();

				instance.BalloonUseCase = new BalloonUseCase.Factory().Create(instance.GameUseCase.GameLevel, instance.StageUseCase.GetPreselectedAnswerCount());
				instance.QuizUseCase = new QuizUseCase.Factory().Create(instance.GameUseCase.DifficultyLevel);

				// Creates the subjects last; setting CurrentQuiz before this call would hit a null
				// CurrentQuizSubject.
				instance.Initialize();
			}
		}

		public string AnalyticsSceneName => "game";

		#region UseCase

		private IBalloonUseCase BalloonUseCase { get; set; }

		private ICharacterUseCase CharacterUseCase { get; set; }

		private ISubject<IQuizModel> CurrentQuizSubject { get; set; }

		private IQuizModel currentQuiz;

		public IQuizModel CurrentQuiz
		{
			get => currentQuiz;

			// The balloon use case gets the new quiz before subscribers are notified, so observers
			// that query balloon items see data for the new quiz.
			set
			{
				currentQuiz = value;

				BalloonUseCase.SetQuizModel(currentQuiz);

				CurrentQuizSubject.OnNext(currentQuiz);
			}
		}

		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

		private IGameBackgroundUseCase GameBackgroundUseCase { get; set; }

		private IGameUseCase GameUseCase { get; set; }

		private ISubject<AudioClip> PlayPraiseVoiceSubject { get; set; }

		private IPraiseVoiceUseCase PraiseVoiceUseCase { get; set; }

		private IQuizAnswerUseCase QuizAnswerUseCase { get; set; }

		private ISubject<Unit> QuizShownSubject { get; set; }

		private IQuizUseCase QuizUseCase { get; set; }

		private CAFU.Routing.Domain.UseCase.IRoutingUseCase RoutingUseCase { get; set; }

		private IScoreUseCase ScoreUseCase { get; set; }

		private IStageUseCase StageUseCase { get; set; }

		public ITimelineUseCase<TimelineName.Game, TimelineEntity.Game> TimelineUseCase { get; private set; }

		public ITimerUseCase TimerUseCase { get; private set; }

		private ITransitionUseCase TransitionUseCase { get; set; }

		#endregion

		#region GameUseCase

		private int DifficultyLevel => GameUseCase.DifficultyLevel;

		private GameLevel GameLevel => GameUseCase.GameLevel;

		#endregion

		#region Life Cycle

		private void Initialize()
		{
			CurrentQuizSubject = new Subject<IQuizModel>();
			PlayPraiseVoiceSubject = new Subject<AudioClip>();
			QuizShownSubject = new Subject<Unit>();
		}

		public void StartScene()
		{
			ScoreUseCase.Reset();

			this.PlayMusic(MusicName.bgm_2);

			// Subscribed before either timeline is played, so the stop of whichever one plays is
			// not missed; both paths end in StartGame.
			StartObservingShowTimelinesFinished();

			// The tutorial is shown only at Easy with difficulty 0; that path plays Show after the
			// tutorial scene unloads, and every other case plays Show2 at once.
			if (GameLevel == GameLevel.Easy && DifficultyLevel == 0)
			{
				ShowTutorial();
			}
			else
			{
				PlayShow2Timeline();
			}

			StartObservingOnFinish();
		}

		/// <summary>
		/// With 3, the third answer in a row plays CorrectSpecial, while the fourth and fifth play
		/// Correct but still trigger the praise voice, since that check uses &gt;=.
		/// </summary>
		private const int SPECIAL_ANIMATION_CORRECT_ANSWER_COUNT = 3;

		#endregion

		#region Start Game

		public bool CharacterTouchEnabled { get; set; } = true;

		/// <summary>
		/// Seconds handed to TimerUseCase.Start when the game begins.
		/// </summary>
		public float GameTime { get; } = 30.0f;

		private void StartObservingShowTimelinesFinished()
		{
			this.GetPlayableDirector(TimelineName.Game.Show)
				.OnBehaviourStopAsObservable()
				.Take(1)
				.Subscribe(_ => StartGame());

			this.GetPlayableDirector(TimelineName.Game.Show2)
				.OnBehaviourStopAsObservable()
				.Take(1)
				.Subscribe(_ => StartGame());
		}

		private void ShowTutorial()
		{
			// The unload subscription is made before LoadScene so the unload of the tutorial scene
			// is observed.
			RoutingUseCase
				.OnUnloadSceneAsObservable(SceneName.Game_Tutorial)
				.Take(1)
				.Subscribe(_ => this.GetPlayableDirector(TimelineName.Game.Show).Play());

			RoutingUseCase.LoadScene(SceneName.Game_Tutorial, LoadSceneMode.Additive);
		}

		private void PlayShow2Timeline()
		{
			this.GetPlayableDirector(TimelineName.Game.Show2).Play();
		}

		private void StartGame()
		{
			/* 連続タップを復活する */
			Input.multiTouchEnabled = true;

			TimerUseCase.Start(GameTime);

			StartNewQuiz();
		}

		#endregion

		/// <summary>
		/// Called once at game start and again after each answer timeline stops, so each call
		/// begins one quiz round.
		/// </summary>
		private void StartNewQuiz()
		{
			Singleton<EventActivator>.Instance.Activate();

			CharacterTouchEnabled = true;

			// Undoes the Pause done in PerformAnswerBehavior, so answer animations do not use up
			// game time.
			TimerUseCase.Resume();

			// Rewinds the Question timeline so the next ShowQuiz plays it from the start.
			this.GetPlayableDirector(TimelineName.Game.Question).time = 0.0;

			StartObservingQuestionTimelineFinished();

			// Old selections are cleared before the new quiz is set and before the answer stream
			// is observed again.
			QuizAnswerUseCase.Clear();

			CurrentQuiz = QuizUseCase.GetNewQuiz();

			StartObservingAnswers();
		}

		private void StartObservingQuestionTimelineFinished()
		{
			// A fresh single-use subscription each round makes QuizShownSubject fire once per
			// shown question.
			this.GetPlayableDirector(TimelineName.Game.Question)
				.OnBehaviourStopAsObservable()
				.Take(1)
				.Subscribe(_ => QuizShownSubject.OnNext(Unit.Default));
		}

		public IObservable<Unit> QuizShownAsObservable() => QuizShownSubject.AsObservable();

		#region Perform Answer Behavior

		private void StartObservingAnswers()
		{
			// Take(1) handles one answer per quiz; StartNewQuiz subscribes again for the next one.
			QuizAnswerUseCase
				.AnswerAsObservable()
				.Take(1)
				.Subscribe(PerformAnswerBehavior);
		}

		/// <summary>
		/// Blocks input and character touches and pauses the timer, then picks the answer timeline
		/// and updates the streak.
		/// </summary>
		private void PerformAnswerBehavior(bool correct)
		{
			Singleton<EventActivator>.Instance.Deactivate();

			CharacterTouchEnabled = false;

			TimerUseCase.Pause();

			PlayableDirector answerTimeline;

			if (correct)
			{
				// The streak counter is read after this increment, so the current answer is
				// counted.
				ScoreUseCase.IncrementCorrectAnswerCount();

				answerTimeline = this.GetPlayableDirector(
					ScoreUseCase.GetCorrectAnswersSuccessionCounter() == SPECIAL_ANIMATION_CORRECT_ANSWER_COUNT
						? TimelineName.Game.CorrectSpecial
						: TimelineName.Game.Correct);

				if (ScoreUseCase.GetCorrectAnswersSuccessionCounter() >= SPECIAL_ANIMATION_CORRECT_ANSWER_COUNT)
				{
					AudioClip praiseAudioClip = PraiseVoiceUseCase.GetVoiceAudioClip();

					// Delays the voice by the timeline duration minus the clip length, so both end
					// together; a 2.5 s timeline and a 1.0 s clip start the voice at 1.5 s.
					Observable.Timer(TimeSpan.FromSeconds(answerTimeline.duration - praiseAudioClip.length))
						.Take(1)
						.Subscribe(_ => PlayPraiseVoiceSubject.OnNext(praiseAudioClip));
				}
			}
			else if (ScoreUseCase.GetCorrectAnswersSuccessionCounter() >= SPECIAL_ANIMATION_CORRECT_ANSWER_COUNT)
			{
				this.GetPlayableDirector(TimelineName.Game.HideCorrectSpecial).Play();

				answerTimeline = this.GetPlayableDirector(TimelineName.Game.Incorrect);

				ScoreUseCase.ResetCorrectAnswersSuccessionCounter();
			}
			else
			{
				answerTimeline = this.GetPlayableDirector(TimelineName.Game.Incorrect);

				ScoreUseCase.ResetCorrectAnswersSuccessionCounter();
			}

			// Subscribed before Play so the stop that starts the next quiz is caught.
			answerTimeline.OnBehaviourStopAsObservable()
				.Take(1)
				.Subscribe(_ => StartNewQuiz());

			answerTimeline.Play();
		}

		#endregion

		#region Finish

		private void StartObservingOnFinish()
		{
			// Only the first finish is handled, and it ends the game whatever answer animation is
			// running.
			TimerUseCase.FinishedAsObservable
				.Take(1)
				.Subscribe(_ => FinishGame());
		}

		private void FinishGame()
		{
			// The result event is logged with an empty parameter array.
			var parameters = new FirebaseAnalytics<Application.FirebaseAnalytics>.Parameter[]
			{
			};

			FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventResult(AnalyticsSceneName, true, parameters);

			Singleton<EventActivator>.Instance.Deactivate();

			// The transition subscription is made before the Clear timeline plays, so the result
			// scene loads when it stops.
			this.GetPlayableDirector(TimelineName.Game.Clear)
				.OnBehaviourStopAsObservable()
				.Take(1)
				.Subscribe(_ => TransitionUseCase.Transition(SceneName.Result.GetFullQualifiedSceneName()));

			this.GetPlayableDirector(TimelineName.Game.Clear).Play();
		}

		#endregion

		#region Interface

		#region Timer

		/// <summary>
		/// Remaining time is passed straight through from the timer use case for views to show.
		/// </summary>
		public IObservable<float> OnRemainTimeAsObservable() => TimerUseCase.RemainTimeAsObservable;

		#endregion

		#region Character

		/// <summary>
		/// The sprite depends on game level, difficulty level and the given state.
		/// </summary>
		public Sprite GetCharacterSprite(CharacterState state)
			=> CharacterUseCase.GetSprite(GameLevel, DifficultyLevel, state);

		#endregion

		#region Tutorial

		/// <summary>
		/// Views can react to the same tutorial unload that starts the Show timeline.
		/// </summary>
		public IObservable<Unit> OnUnloadTutorialAsObservable()
			=> RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Game_Tutorial).AsUnitObservable();

		#endregion

		#region Score

		/// <summary>
		/// Emits the correct answer count, which is reset in StartScene.
		/// </summary>
		public IObservable<int> OnScoreChangeAsObservable()
			=> ScoreUseCase.OnCorrectAnswerCountChangeAsObservable();

		#endregion

		#region Background

		public Texture GetBackgroundTexture()
		{
			// The texture depends only on the current game level.
			return GameBackgroundUseCase.GetBackgroundTexture(GameLevel);
		}

		#endregion

		#region Quiz

		/// <summary>
		/// Emits each quiz as it is assigned in StartNewQuiz.
		/// </summary>
		public IObservable<IQuizModel> CurrentQuizChangeAsObservable() => CurrentQuizSubject.AsObservable();

		/// <summary>
		/// Plays the Question timeline whose stop, observed in
		/// StartObservingQuestionTimelineFinished, raises QuizShownAsObservable.
		/// </summary>
		public void ShowQuiz()
			=> this.GetPlayableDirector(TimelineName.Game.Question).Play();

		#endregion

		#region Balloon

		/// <summary>
		/// Balloon queries are forwarded to the balloon use case, which holds the current quiz set
		/// through CurrentQuiz.
		/// </summary>
		public IBalloonItemModel GetBalloonItemModel(int index)
			=> BalloonUseCase.GetBalloonItemModel(index);

		public GameObject GetBalloonItemPrefab()
			=> BalloonUseCase.GetBalloonItemPrefab();

		public Sprite GetBalloonColorSpriteAtRandom()
			=> BalloonUseCase.GetBalloonColorSprite();

		public IBalloonContentModel GetBalloonContentModel(IBalloonItemModel balloonItemModel)
			=> BalloonUseCase.GetBalloonContentModel(balloonItemModel);

		public GameObject GetBalloonContentPrefab(IBalloonItemModel balloonItemModel)
			=> BalloonUseCase.GetBalloonContentPrefab(balloonItemModel);

		public bool IsPreselectedBalloon(IBalloonItemModel balloonItemModel)
			=> BalloonUseCase.IsPreselectedBalloon(balloonItemModel);

		public Sprite GetBalloonContentSprite()
			=> BalloonUseCase.GetBalloonContentSprite();

		/// <summary>
		/// Selection changes go to the answer use case, which produces the answer stream.
		/// </summary>
		public void UpdateBalloonItemSelectedStatus(bool selected, IBalloonItemModel balloonItemModel)
			=> QuizAnswerUseCase.UpdateBalloonItemSelectedStatus(selected, balloonItemModel);

		/// <summary>
		/// The same answer stream the presenter observes per quiz, also exposed to views.
		/// </summary>
		public IObservable<bool> AnswerAsObservable() => QuizAnswerUseCase.AnswerAsObservable();

		#endregion

		#region Voice

		/// <summary>
		/// Emits a praise clip after the delay set in PerformAnswerBehavior, only on streaks of
		/// three or more.
		/// </summary>
		public IObservable<AudioClip> PlayPraiseVoiceAsObservable() => PlayPraiseVoiceSubject.AsObservable();

		#endregion

		#endregion
	}
}
