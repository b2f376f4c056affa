/*
 * Runs the stamp list overlay. It answers the same plate, stamp count and stamp sprite queries as
 * the result screen, keyed by the current stage, game level and difficulty level. It closes by
 * playing the Close timeline and unloading the Stamp_List scene once that timeline stops.
 */
using System;
using UniRx;
using CAFU.Core.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using UniRx.Triggers;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using UnityEngine;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Timeline.Domain.UseCase;
using static JalsaTia.Torralia.Data.Entity.TimelineEntity;
using JalsaTia.Torralia.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;

namespace JalsaTia.Torralia.Presentation.Presenter
{
    /// <summary>
    /// スタンプ一覧シーンのPresenter
    /// </summary>
    public class StampListPresenter : IFirebaseAnalyticsPresenter, IStampListPresenter, ITimelinePresenter<TimelineName.StampList, StampList>
    {
        /// <summary>
        /// Only used as the scene name that the analytics presenter interface reports; this class
        /// logs no events itself.
        /// </summary>
        public string AnalyticsSceneName => "stamp_list";

        /// <summary>
        /// Model
        /// </summary>
        private IGameUseCase GameUseCase { get; set; }
        /// <summary>
        /// Used only to unload this overlay scene when it closes.
        /// </summary>
        private IRoutingUseCase RoutingUseCase { get; set; }
        public IStageUseCase StageUseCase { get; private set; }
        private IStampUseCase StampUseCase { get; set; }
        public ITimelineUseCase<TimelineName.StampList, StampList> TimelineUseCase { get; private set; }


        /// <summary>
        /// These are read afresh on every access, so changes to the stage or level are seen by the
        /// stamp queries.
        /// </summary>
        private int CurrentStage => StageUseCase.CurrentStage;
        private int DifficultyLevel => GameUseCase.DifficultyLevel;
        private GameLevel GameLevel => GameUseCase.GameLevel;


        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
        }


        /// <summary>
        /// シーン開始時の処理
        /// </summary>
        public void StartScene()
        {
        }


        /// <summary>
        /// プレートの画像を取得
        /// </summary>
        /// <returns></returns>
        public Sprite GetPlateLevelSprite()
        {
            // Takes the plate sprite straight from the game use case, with no stage or index
            // argument.
            return GameUseCase.GetPlateSprite();
        }


        /// <summary>
        /// スタンプの数を取得
        /// </summary>
        /// <returns></returns>
        public int GetStampCount()
        {
            // Uses the same stage, level and difficulty key as GetStampSprite, so the count
            // matches the sprites that can be requested.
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
        /// 「閉じる」ボタンをタップした時の処理
        /// </summary>
        public void OnTapButtonClose()
        {
            // The stop subscription is made before Play, so the stop event cannot be missed.
            // Take(1) keeps repeated taps from unloading the scene more than once per
            // subscription.
            this.GetPlayableDirector(TimelineName.StampList.Close)
                .OnBehaviourStopAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    // Unloads only this scene, leaving the scene underneath loaded.
                    RoutingUseCase.UnloadScene(SceneName.Stamp_List);
                });

            // The director is fetched a second time by the same name to start playback.
            this.GetPlayableDirector(TimelineName.StampList.Close)
                .Play();
        }


        public class Factory : DefaultPresenterFactory<StampListPresenter>
        {
            /// <summary>
            /// 初期化
            /// </summary>
            protected override void Initialize(StampListPresenter instance)
            {
                base.Initialize(instance);

                // All use cases are assigned before Initialize runs, and the stamp queries and
                // close handler dereference them.
                instance.GameUseCase = (new GameUseCase.Factory()).Create();
                instance.RoutingUseCase = (new RoutingUseCase.Factory()).Create();
                instance.StageUseCase = (new StageUseCase.Factory()).Create();
                instance.StampUseCase = (new StampUseCase.Factory()).Create();
                instance.TimelineUseCase = (new TimelineUseCase<TimelineName.StampList, StampList>.Factory()).Create();

                instance.Initialize();
            }
        }
    }
}
