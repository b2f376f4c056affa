/*
 * Runs the frying round and serves the skewer, subject and digit data its views ask for, mostly by
 * passing calls straight to the matching use case. StartScene loads a tutorial scene additively,
 * and which one depends on the practice flag. When that tutorial scene unloads, the presenter
 * plays the music and the Show timeline. When Show stops, the stopwatch starts. Once the elapsed
 * time reaches Constants.FryTime, the Clear timeline plays, and when it stops the round ends by
 * one of two paths. In practice mode the score is logged to analytics and the scene moves to
 * Finish. Otherwise the point is saved and the scene moves to Result.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.View.Ui.GenericInput;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Presentation.View;
using CAFU.Point.Domain.UseCase;
using CAFU.Point.Presentation.Presenter;
using CAFU.Point.Presentation.View;
using CAFU.Routing.Domain.Dto;
using CAFU.Routing.Domain.Model;
using CAFU.Routing.Domain.UseCase;
using CAFU.Routing.Presentation.Dto;
using CAFU.Stopwatch.Domain.Model;
using CAFU.Stopwatch.Domain.UseCase;
using CAFU.Stopwatch.Presentation.Presenter;
using CAFU.Stopwatch.Presentation.View;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Presentation.View;
using Domain.Model;
using Domain.UseCase;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Dalrevel.Data.Entity;
using System;
using System.Collections.Generic;
using UniRx;
using UniRx.Triggers;
using UnityEngine.SceneManagement;

namespace JalsaTia.Dalrevel.Presentation.Presenter
{
    /// <summary>
    /// Each interface lets shared extension methods such as PlayMusic, GetPlayableDirector,
    /// StartStopwatch and GetTimeAsObservable reach the use case properties below.
    /// </summary>
    public class FryPresenter
        : IMusicPresenter<MusicName>
        , ITimelinePresenter<TimelineName.Fry, TimelineEntity.Fry>
        , IStopwatchPresenter
        , IPointPresenter
    {
        public IRoutingUseCase RoutingUseCase { get; set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Fry, TimelineEntity.Fry> TimelineUseCase { get; private set; }
        public IStopwatchUseCase StopwatchUseCase { get; set; }
        TransitionUseCase TransitionUseCase { get; set; }
        BreadCrumbsUseCase BreadCrumbsUseCase { get; set; }
        SubjectUseCase SubjectUseCase { get; set; }
        /// <summary>
        /// Created with the "Point" key under Constants.KVSPath, the same storage that
        /// MenuPresenter's PointUseCase reads.
        /// </summary>
        public IPointUseCase PointUseCase { get; private set; }
        DigitUseCase DigitUseCase { get; set; }
        PracticeUseCase PracticeUseCase { get; set; }

        /// <summary>
        /// Practice rounds report under a separate analytics name so they stay apart from
        /// certification rounds.
        /// </summary>
        static string AnalyticsSceneName => "fry";
        static string AnalyticsSceneNameForPractice => "fry_practice";

        /// <summary>
        /// Called by the Factory only after every use case is assigned, because it uses
        /// PointUseCase.
        /// </summary>
        void Initialize()
        {
            PointUseCase.Load();
            // Reset follows Load so that each round starts from the reset value instead of the
            // last saved score.
            PointUseCase.Reset();
        }

        public string GetAnalyticsSceneName()
        {
            return IsPractice() ? AnalyticsSceneNameForPractice : AnalyticsSceneName;
        }

        /// <summary>
        /// The order of work is tutorial, then music and Show, then stopwatch, then time-up, then
        /// Clear. Each step is started by the previous step's event, and all the subscriptions are
        /// made here at the start.
        /// </summary>
        public void StartScene()
        {
            OpenTutorial();
            if (IsPractice())
            {
                // Take(1) makes FinishUnloadTutorial run only for the first unload of the tutorial
                // scene, so music and Show start exactly once.
                OnUnloadPracticeTutorialSceneAsObservable()
                    .Take(1)
                    .Subscribe(_ => FinishUnloadTutorial());
            }
            else
            {
                OnUnloadFryTutorialSceneAsObservable()
                    .Take(1)
                    .Subscribe(_ => FinishUnloadTutorial());
            }
            // This subscription has no Take, so every stop of the Show director calls StartGame
            // again.
            this.GetPlayableDirector(TimelineName.Fry.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => StartGame());
            // OnTimeUpAsObservable already completes after one value, so FinishScene runs at most
            // once per round.
            OnTimeUpAsObservable()
                .Subscribe(_ => FinishScene());
        }

        void FinishUnloadTutorial()
        {
            this.PlayMusic(MusicName.BgmFry);
            this.GetPlayableDirector(TimelineName.Fry.Show)
                .Play();
        }

        /// <summary>
        /// Additive loading stacks the tutorial on top of this scene rather than replacing it, so
        /// this presenter stays alive to watch for the tutorial's unload.
        /// </summary>
        void OpenTutorial()
        {
            var sceneName = IsPractice() ? SceneName.Practice_Tutorial : SceneName.Fry_Tutorial;
            RoutingUseCase.LoadScene(sceneName.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
        }

        void StartGame()
        {
            this.StartStopwatch();
        }

        void FinishScene()
        {
            // Play is started before the stop subscription is attached; the callback still runs
            // because the stop happens later, when the Clear director finishes.
            this.GetPlayableDirector(TimelineName.Fry.Clear)
                .Play();
            this.GetPlayableDirector(TimelineName.Fry.Clear)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    if (IsPractice())
                    {
                        // A practice score is only reported to analytics; Point is never saved on
                        // this path.
                        FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventScore(GetAnalyticsSceneName(), PointUseCase.Point);
                        MoveFinishScene();
                    }
                    else
                    {
                        // Only certification rounds persist Point, and the Result scene is the
                        // next scene after that.
                        PointUseCase.Save();
                        MoveNextScene();
                    }
                });
        }

        void MoveFinishScene()
        {
            TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());
        }

        void MoveNextScene()
        {
            TransitionUseCase.Transition(SceneName.Result.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Filters stopwatch times against the limit and keeps the first match. With a limit of 30,
        /// values 29.8 and 29.9 are dropped, and 30.1 is emitted and ends the stream.
        /// </summary>
        IObservable<float> OnTimeUpAsObservable()
        {
            return this.GetTimeAsObservable()
                       .Where(time => time >= Constants.FryTime)
                       .Take(1);
        }

        public IEnumerable<ISkewerModel> GetFullRangeSkewerModelList()
        {
            return BreadCrumbsUseCase.GetFullRangeSkewerModelList();
        }

        public ISkewerModel GetSkewerModel(SkewerType type)
        {
            return BreadCrumbsUseCase.GetSkewerModel(type);
        }

        public IObservable<DictionaryReplaceEvent<SubjectPosition, ISkewerModel>> OnSubjectReplaceAsObservable()
        {
            return SubjectUseCase.OnReplaceAsObservable();
        }

        public IObservable<DictionaryAddEvent<SubjectPosition, ISkewerModel>> OnSubjectAddAsObservable()
        {
            return SubjectUseCase.OnAddAsObservable();
        }

        public ISkewerModel GetSkewerModel(SubjectPosition position)
        {
            return SubjectUseCase.GetSkewerModel(position);
        }

        public bool IsCorrect(SkewerType type)
        {
            if (IsPractice())
            {
                // 練習モードの場合は無条件で正解
                return true;
            }
            // Certification mode checks the answer against the current subject.
            return SubjectUseCase.IsCorrect(type);
        }

        public void IncrementPoint()
        {
            // This changes only the in-memory value. It reaches storage only through Save in
            // FinishScene, and only when not in practice mode.
            PointUseCase.Point++;
        }

        public IDigitModel GetDigitModel(int digit)
        {
            return DigitUseCase.GetDigitModel(digit);
        }

        public void Answer(SkewerType type)
        {
            SubjectUseCase.Answer(type);
        }

        public void TooEarly()
        {
            SubjectUseCase.TooEarly();
        }

        public void TooLate()
        {
            SubjectUseCase.TooLate();
        }

        public IObservable<ResultType> OnChangeResultAsObservable()
        {
            return SubjectUseCase.OnChangeResultAsObservable();
        }
        public IObservable<SkewerType> OnChangeAnswerSkewerType()
        {
            return SubjectUseCase.OnChangeAnswerSkewerType();
        }

        public void ReplaceRandomSkewer(SubjectPosition position)
        {
            SubjectUseCase.ReplaceRandomSkewer(position);
        }

        /// <summary>
        /// Both tutorial unload streams are mapped to Unit so that StartScene can treat either
        /// tutorial the same way.
        /// </summary>
        IObservable<Unit> OnUnloadFryTutorialSceneAsObservable()
        {
            return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Fry_Tutorial)
                .AsUnitObservable();
        }

        IObservable<Unit> OnUnloadPracticeTutorialSceneAsObservable()
        {
            return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Practice_Tutorial)
                .AsUnitObservable();
        }

        /// <summary>
        /// MenuPresenter sets this flag on its PracticeUseCase before moving to this scene. The
        /// flag is read again on every call, not cached.
        /// </summary>
        public bool IsPractice()
        {
            return PracticeUseCase.PracticeMode;
        }

        /// <summary>
        /// Creates every use case and then calls Initialize, because Initialize needs PointUseCase
        /// to be assigned.
        /// </summary>
        public class Factory : DefaultPresenterFactory<FryPresenter>
        {
            protected override void Initialize(FryPresenter instance)
            {
                base.Initialize(instance);
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Fry, TimelineEntity.Fry>.Factory().Create();
                instance.StopwatchUseCase = new StopwatchUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.BreadCrumbsUseCase = new BreadCrumbsUseCase.Factory().Create();
                instance.SubjectUseCase = new SubjectUseCase.Factory().Create();
                instance.PointUseCase = new PointUseCase.Factory().Create(Constants.KVSPath, "Point");
                instance.DigitUseCase = new DigitUseCase.Factory().Create();
                instance.PracticeUseCase = new PracticeUseCase.Factory().Create();
                instance.Initialize();
            }
        }
    }
}
