/*
 * Runs the wrap result scene. The nested Factory creates every use case and then calls the private
 * Initialize, which needs those use cases to be set first. Initialize makes sure round and dish
 * data exist, gives each round its dish model and passes the rounds to DishWrappingUseCase. It
 * then waits for every dish to be wrapped, plays a star timeline and moves to the Finish scene. It
 * also saves a played-game record to a temporary key-value store, while the public methods serve
 * dish data, forward taps and clear rounds when the controller is destroyed.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Point.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using CAFU.Music.Presentation.Presenter;
using CAFU.Point.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.KeyValueStore.Domain.UseCase;

namespace JalsaTia.Galrodex.Presentation.Presenter
{
    /// <summary>
    /// WrapResultSceneに付けられたPresenter
    /// </summary>
    public class WrapResultPresenter :
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.WrapResult, TimelineEntity.WrapResult>,
        IPointPresenter,
        IPresenter
    {
        public IMusicUseCase<MusicName> MusicUseCase
        {
            get;
            private set;
        }

        public ITimelineUseCase<TimelineName.WrapResult, TimelineEntity.WrapResult> TimelineUseCase
        {
            get;
            private set;
        }

        public IPointUseCase PointUseCase
        {
            get;
            private set;
        }

        WrapRoundUseCase WrapRoundUseCase
        {
            get;
            set;
        }

        DishTypeUseCase DishTypUseCase
        {
            get;
            set;
        }

        DishWrappingUseCase DishWrappingUseCase
        {
            get;
            set;
        }

        WrapEvaluationUseCase WrapEvaluationUseCase
        {
            get;
            set;
        }

        TransitionUseCase TransitionUseCase
        {
            get;
            set;
        }

        DefaultKeyValueUseCase KeyValueUseCase
        {
            get;
            set;
        }

        void Initialize()
        {
            // A TotalRound of zero is treated as a direct launch of this scene, so round info and
            // dishes are created here; otherwise the loop below would attach no dish models.
            if (WrapRoundUseCase.TotalRound == 0)
            {
                Debug.LogWarning("シーン直接起動のためラウンドデータおよびお皿データの初期化");
                WrapRoundUseCase.InitRoundInfo();
                DishTypUseCase.InitDishes();
            }

            // Each round's DishType is resolved to a dish model through DishTypUseCase and written
            // back to the same round index, so round models must already exist.
            for (int i = 0; i < WrapRoundUseCase.TotalRound; i++)
            {
                DishType dishType = WrapRoundUseCase.GetRoundModel(i).DishType;
                WrapRoundUseCase.SetDishModel(i, DishTypUseCase.GetDishModel(dishType));
            }

            // The list is passed on only after every round has its dish model, so
            // DishWrappingUseCase works with complete rounds.
            DishWrappingUseCase.SetRoundModelList(WrapRoundUseCase.GetRoundModelList());

            // すべてのお皿が包まれ終わったら発音
            DishWrappingUseCase.OnWrappedAllDishAsObservable().First().Delay(TimeSpan.FromSeconds(0.8f)).Subscribe(_ =>
            {
                // This runs 0.8 seconds after the first all-wrapped event only, and the star count
                // is read at that moment.
                int starNum = GetStarNum();
                // Five stars picks Tip_Star5; every other count picks Tip_Star1.
                TimelineName.WrapResult timelineName = starNum == 5 ? TimelineName.WrapResult.Tip_Star5 : TimelineName.WrapResult.Tip_Star1;
                // Each behaviour stop of Tip_Star1 becomes 1, and Scan keeps a running total. With
                // starNum 3 the totals are 1, 2, 3, and the third stop passes the Where.
                if (starNum <= 4)
                {
                    // 星の数分回るようにし、すべて回り終わったら結果発表に移行する
                    this.GetPlayableDirector(timelineName).OnBehaviourStopAsObservable().Select(__ => 1).Scan((total, one) => total + one).Where(totalEnd => totalEnd == starNum)
                        .First().Subscribe(__ =>
                        {
                            // The move to the Finish scene comes 1.5 seconds after the counted
                            // stop.
                            Observable.Timer(TimeSpan.FromSeconds(1.5f)).Subscribe(___ =>
                            {
                                TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());
                            });
                        });
                }
                else
                {
                    // For five stars, the first stop of Tip_Star5 is enough to start the same
                    // delayed transition.
                    this.GetPlayableDirector(timelineName).OnBehaviourStopAsObservable().First().Subscribe(__ =>
                    {
                        Observable.Timer(TimeSpan.FromSeconds(1.5f)).Subscribe(___ =>
                        {
                            TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());
                        });
                    });
                }

                // Play comes after the stop subscriptions are in place, so stops from this
                // playback are observed.
                this.TimelineUseCase.GetPlayableDirector(timelineName).Play();
            });

            // 履歴を保存
            var data = new PlayedGameEntity();
            // The record is saved under the temporary key when the scene initializes, before any
            // dish is wrapped.
            data.PlayedGame = Constants.KeyValueKeys.Wrap;
            KeyValueUseCase.SetEntity(Constants.TempKeyValueKeys.Temporary, data);
            KeyValueUseCase.Save();
        }
        public void PlayStartVoice() =>
            this.GetPlayableDirector(TimelineName.WrapResult.Start).Play();


        /// <summary>
        /// Reads the star count from the evaluation result each time it is called.
        /// </summary>
        public int GetStarNum() =>
            WrapEvaluationUseCase.GetEvaluationResultModel().Star;

        /// <summary>
        /// index is a round position, the same index used when dish models were attached in
        /// Initialize.
        /// </summary>
        public Domain.Model.IDishModel GetDishModel(int index) =>
            WrapRoundUseCase.GetRoundModel(index).DishModel;

        public Domain.Model.IWrappedImageModel GetWrappedImageModel(DishType dishType) =>
            DishWrappingUseCase.GetWrappedImage(dishType);

        /// <summary>
        /// The tap index goes to DishWrappingUseCase, the same use case whose all-wrapped
        /// observable starts the result sequence.
        /// </summary>
        public void OnTapDish(int index) => DishWrappingUseCase.OnWrapped(index);

        public void OnDestroyController() =>
            WrapRoundUseCase.ClearWrapRoundModelList();

        /// <summary>
        /// base.Initialize runs first, the use cases are created next, and instance.Initialize must
        /// stay last because it reads several of them.
        /// </summary>
        public class Factory : DefaultPresenterFactory<WrapResultPresenter>
        {
            protected override void Initialize(WrapResultPresenter instance)
            {
                base.Initialize(instance);
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.WrapResult, TimelineEntity.WrapResult>.Factory().Create();
                // Points are stored at the main save path under the Wrap key.
                instance.PointUseCase = new PointUseCase.Factory().Create(
                    Constants.KeyValueSavePath,
                    Constants.KeyValueKeys.Wrap);
                instance.WrapRoundUseCase = new WrapRoundUseCase.Factory().Create();
                instance.DishTypUseCase = new DishTypeUseCase.Factory().Create();
                instance.DishWrappingUseCase = new DishWrappingUseCase.Factory().Create();
                instance.WrapEvaluationUseCase = new WrapEvaluationUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                // This store uses the temporary path, kept apart from the point save path, and
                // holds the played-game record.
                instance.KeyValueUseCase = new DefaultKeyValueUseCase.Factory().Create(Constants.KeyValueTemporaryPath);


                instance.Initialize();
            }
        }
    }
}
