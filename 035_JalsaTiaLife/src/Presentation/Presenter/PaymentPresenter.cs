/*
 * Runs the payment scene and updates a saved play count. StartScene calls PlayMusic with BgmMain
 * and waits for the first stop of the Payment.Show timeline director. On that one event the
 * presenter adds one point and saves it, unlocks and saves a reward card on every fifth play up to
 * MAX_PLAY_COUNT, and then moves to the scene that PaymentUseCase picks for the new count. The
 * point and reward data come from key-value repositories built in the Factory, and Initialize
 * loads both before the scene starts.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Point.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using static JalsaTia.Life.Data.Entity.TimelineEntity;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Domain.UseCase;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Presentation.Presenter.Component;
using UnityEngine;
using UnityEngine.Playables;
using UniRx;
using UniRx.Triggers;
using static JalsaTia.Life.Domain.Constants;

namespace JalsaTia.Life.Presentation.Presenter
{
    public class PaymentPresenter
        : IAvatarPresenter, IFirebaseAnalyticsPresenter, IMusicPresenter<MusicName>, IPointPresenter, ITimelinePresenter<TimelineName.Payment, Payment>
    {
        #region プロパティ
        IKeyValueUseCase KeyValueUseCase { get; set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public IPointUseCase PointUseCase { get; private set; }
        IRewardUseCase RewardUseCase { get; set; }
        public ITimelineUseCase<TimelineName.Payment, Payment> TimelineUseCase { get; private set; }
        ITransitionUseCase TransitionUseCase { get; set; }
        IPaymentUseCase PaymentUseCase { get; set; }
        public ICharacterTypeUseCase CharacterTypeUseCase { get; private set; }
        ISubjectFoodsUseCase SubjectFoodsUseCase { get; set; }
        IUnlockedCardUseCase UnlockedCardUseCase { get; set; }


        public string AnalyticsSceneName { get => "payment"; }
        #endregion

        public PaymentPresenter() { }


        public void StartScene()
        {
            this.PlayMusic(MusicName.BgmMain);

            StartObservingShowTimelineFinished();
        }

        private void StartObservingShowTimelineFinished()
        {
            var showTimeline = this.GetPlayableDirector(TimelineName.Payment.Show);
            // Take(1) limits this handler to the first stop of the Show director, so each
            // StartScene call raises the count by one at most.
            showTimeline.OnBehaviourStopAsObservable()
                        .Take(1)
                        .Subscribe(_ =>
                        {
                            // The order matters. UnlockCard and TransitionToNextScene both read
                            // the point after this increment, so the fifth play both unlocks a
                            // card and chooses the next scene with a count of 5.
                            IncrementPoint();
                            UnlockCard();
                            TransitionToNextScene();
                        });
        }

        private void IncrementPoint()
        {
            this.AddPoint(1);
            this.SavePoint();
        }

        private void UnlockCard()
        {
            // Unlocks only on counts divisible by 5 that are within MAX_PLAY_COUNT. For example, a
            // count of 5 passes if the limit allows it, a count of 6 fails the modulo test, and a
            // multiple of 5 above the limit unlocks nothing.
            if (this.GetPoint() % 5 == 0 && this.GetPoint() <= MAX_PLAY_COUNT)
            {
                // The card returned by Unlock is stored in UnlockedCardUseCase, and the reward
                // state is then saved so the unlock is kept.
                UnlockedCardUseCase.UnlockedCard = RewardUseCase.Unlock();
                RewardUseCase.Save();
            }
        }

        private void TransitionToNextScene()
        {
            // This read comes after IncrementPoint, so PaymentUseCase chooses the next scene from
            // the updated count.
            var current_point = this.GetPoint();
            TransitionUseCase.Transition(
                PaymentUseCase.GetNextSceneName(current_point).GetFullQualifiedSceneName());
        }

        public IFoodModel GetSubjectFoodModel(int index)
        {
            return SubjectFoodsUseCase.GetSubjectFoodModel(index);
        }

        private void Initialize()
        {
            // Loads the stored count before any AddPoint call, so the increment in IncrementPoint
            // builds on the saved value.
            this.LoadPoint();

            RewardUseCase.Load();
        }

        public class Factory : DefaultPresenterFactory<PaymentPresenter>
        {
            protected override void Initialize(PaymentPresenter instance)
            {
                base.Initialize(instance);

                // Assigned first because PointUseCase and RewardUseCase below are created from its
                // KeyValueRepository. Moving it later would throw on a null KeyValueUseCase.
                instance.KeyValueUseCase = new KeyValueUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.PointUseCase = new PointUseCase.Factory().Create(instance.KeyValueUseCase.KeyValueRepository(PATH_TO_PLAY_COUNT), KEY_TO_PLAY_COUNT);
                instance.RewardUseCase = new RewardUseCase.Factory().Create(instance.KeyValueUseCase.KeyValueRepository(PATH_TO_REWARDS), KEY_TO_REWARDS, REWARDS_COUNT);
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Payment, Payment>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.PaymentUseCase = new PaymentUseCase.Factory().Create();
                instance.CharacterTypeUseCase = new CharacterTypeUseCase.Factory().Create();
                instance.SubjectFoodsUseCase = new SubjectFoodsUseCase.Factory().Create();
                instance.UnlockedCardUseCase = new UnlockedCardUseCase.Factory().Create();

                // Called after every use case is set, because Initialize uses PointUseCase and
                // RewardUseCase.
                instance.Initialize();
            }
        }

    }
}
