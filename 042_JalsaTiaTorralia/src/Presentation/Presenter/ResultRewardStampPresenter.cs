/*
 * Runs the result screen where a stamp is awarded: it logs the player's total stamp count, then
 * watches the Stamp timeline and, when it stops, emits a signal that subscribers receive through
 * OnGetStampAsObservable. Stamp count and sprites are looked up from the current stage, game level
 * and difficulty level. When the stamp animation reports it has finished, OnStampAnimationFinished
 * picks the next scene from the stamp index and the total stamp count. The nested Factory must
 * assign every use case and create the subject before StartScene runs, because StartScene
 * dereferences them.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using UniRx.Triggers;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Application.Enumerate;
using static JalsaTia.Torralia.Data.Entity.TimelineEntity;
using JalsaTia.Torralia.Domain.UseCase;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using System;
using UniRx;
using UnityEngine;

namespace JalsaTia.Torralia.Presentation.Presenter
{
    /// <summary>
    /// リザルトでのスタンプを獲得シーンのPresenter
    /// </summary>
    public class ResultRewardStampPresenter : IFirebaseAnalyticsPresenter, IStampListPresenter, ITimelinePresenter<TimelineName.ResultRewardStamp, ResultRewardStamp>
    {
        /// <summary>
        /// Used as the scene name for both the score event here and analytics calls made through
        /// the analytics presenter interface.
        /// </summary>
        public string AnalyticsSceneName => "result_reward_stamp";

        /// <summary>
        /// Model
        /// </summary>
        private IGameUseCase GameUseCase { get; set; }
        /// <summary>
        /// Stays null until Initialize runs, so OnGetStampAsObservable and the timeline callback
        /// depend on the Factory having initialized the instance.
        /// </summary>
        private ISubject<Unit> GetStampSubject { get; set; }
        public IStageUseCase StageUseCase { get; private set; }
        private IStampUseCase StampUseCase { get; set; }
        public ITimelineUseCase<TimelineName.ResultRewardStamp, ResultRewardStamp> TimelineUseCase { get; private set; }
        private ITransitionUseCase TransitionUseCase { get; set; }

        /// <summary>
        /// These three are read afresh from the use cases on every access, so the stamp queries
        /// always reflect the current stage and level settings.
        /// </summary>
        private int CurrentStage => StageUseCase.CurrentStage;
        private GameLevel GameLevel => GameUseCase.GameLevel;
        private int DifficultyLevel => GameUseCase.DifficultyLevel;


        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            GetStampSubject = new Subject<Unit>();
        }


        /// <summary>
        /// シーン開始時の処理
        /// </summary>
        public void StartScene()
        {
            // Reports the total stamp count across all stages, not the count for the current
            // stage.
            LogEventScore();

            // The subscription is made at scene start, so it is in place before the Stamp timeline
            // can stop.
            StartObservingStampTimelineFinished();
        }


        private void LogEventScore()
        {
            FirebaseAnalytics.Instance.LogEventScore(AnalyticsSceneName, StampUseCase.TotalStampCount);
        }


        /// <summary>
        /// Stampタイムライン再生終了時に、取得したスタンプを新しいものにする命令を飛ばす
        /// </summary>
        private void StartObservingStampTimelineFinished()
        {
            // Take(1) keeps only the first stop of the Stamp director, so subscribers get one
            // signal per scene even if the timeline is stopped again.
            this.GetPlayableDirector(TimelineName.ResultRewardStamp.Stamp)
                .OnBehaviourStopAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    // Carries no data; subscribers only learn that the Stamp timeline has stopped.
                    GetStampSubject.OnNext(Unit.Default);
                });
        }


        /// <summary>
        /// プレートの画像を取得
        /// </summary>
        /// <returns></returns>
        public Sprite GetPlateLevelSprite()
        {
            return GameUseCase.GetPlateSprite();
        }


        /// <summary>
        /// スタンプの数を取得
        /// </summary>
        /// <returns></returns>
        public int GetStampCount()
        {
            // The same stage, level and difficulty key is used here and in GetStampSprite, so the
            // count and the sprites describe the same stamp set.
            return StampUseCase.GetStampCount(CurrentStage, GameLevel, DifficultyLevel);
        }


        /// <summary>
        /// スタンプの画像を取得
        /// </summary>
        /// <returns></returns>
        public Sprite GetStampSprite(int index)
        {
            return StampUseCase.GetStampSprite(CurrentStage, GameLevel, DifficultyLevel, index);
        }


        /// <summary>
        /// スタンプ獲得時の処理
        /// </summary>
        /// <returns></returns>
        public IObservable<Unit> OnGetStampAsObservable()
        {
            // AsObservable hides the subject, so subscribers can listen but cannot push values
            // into it.
            return GetStampSubject.AsObservable();
        }


        /// <summary>
        /// スタンプの演出終了時の処理
        /// </summary>
        public void OnStampAnimationFinished(int index)
        {
            // Any index below the last slot of an area goes straight to Finish; only the last slot
            // can lead to Clear, UnlockStage or UnlockMenu.
            if (index < Constants.AREA_STAMP_COUNT - 1)
            {
                TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());
            }
            else if (StampUseCase.TotalStampCount == Constants.TOTAL_STAMP_COUNT)
            {
                // When every stamp has been collected, the all-clear flag decides whether the
                // Clear scene has already been shown once.
                if (StampUseCase.IsAllClear())
                {
                    TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());
                }
                else
                {
                    TransitionUseCase.Transition(SceneName.Clear.GetFullQualifiedSceneName());
                    // The flag is set right after Clear is requested, so a later completion with a
                    // full stamp count goes to Finish instead of Clear again.
                    StampUseCase.MarkAllClear();
                }
            }
            else if (StampUseCase.TotalStampCount == (CurrentStage + 1) * Constants.STAGE_STAMP_COUNT)
            {
                // Reached when the total equals the stamp count of all stages up to the current
                // one. For example, with CurrentStage 1 this needs a total of 2 ×
                // STAGE_STAMP_COUNT.
                TransitionUseCase.Transition(SceneName.UnlockStage.GetFullQualifiedSceneName());
            }
            else
            {
                // Any other total on the last slot goes to UnlockMenu.
                TransitionUseCase.Transition(SceneName.UnlockMenu.GetFullQualifiedSceneName());
            }
        }


        public class Factory : DefaultPresenterFactory<ResultRewardStampPresenter>
        {
            /// <summary>
            /// 初期化
            /// </summary>
            protected override void Initialize(ResultRewardStampPresenter instance)
            {
                base.Initialize(instance);

                // Every use case is assigned here, before Initialize and before any scene method
                // is called.
                instance.GameUseCase = (new GameUseCase.Factory()).Create();
                instance.StageUseCase = (new StageUseCase.Factory()).Create();
                instance.StampUseCase = (new StampUseCase.Factory()).Create();
                instance.TimelineUseCase = (new TimelineUseCase<TimelineName.ResultRewardStamp, ResultRewardStamp>.Factory()).Create();
                instance.TransitionUseCase = (new TransitionUseCase.Factory()).Create();

                // Runs last so the stamp subject exists before StartScene subscribes to the
                // timeline.
                instance.Initialize();
            }
        }
    }
}
