/*
 * Drives the stamp-card reward scene. The factory wires up the use cases and loads the reward
 * state. StartScene then logs an analytics score equal to the unlocked count and picks one of two
 * timelines: ShowComplete when every reward is unlocked, otherwise Show. Either way, the first
 * stop of that timeline's director sends the player to the Finish scene. GetLalapiCard is a
 * separate query that maps the currently unlocked card through the card use case.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Life.Application.Enumerate;
using static JalsaTia.Life.Data.Entity.TimelineEntity;
using JalsaTia.Life.Domain;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Domain.UseCase;
using JalsaTia.Life.Presentation.Presenter.Component;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Domain;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Domain.UseCase;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UniRx;
using UnityEngine.Playables;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.Life.Presentation.Presenter
{
    public class RewardStampCardPresenter : IFirebaseAnalyticsPresenter, ITimelinePresenter<TimelineName.RewardStampCard, TimelineEntity.RewardStampCard>
    {
        private IKeyValueUseCase KeyValueUseCase
        {
            get;
            set;
        }

        public ITimelineUseCase<TimelineName.RewardStampCard, TimelineEntity.RewardStampCard> TimelineUseCase //if multi interface must be public or same class
        {
            get;
            private set;
        }
        private ITransitionUseCase TransitionUseCase
        {
            get;
            set;
        }

        private IRewardUseCase RewardUseCase
        {
            get;
            set;
        }

        private ILalapiCardUseCase LalapiCardUseCase
        {
            get;
            set;
        }

        private IUnlockedCardUseCase UnlockedCardUseCase
        {
            get;
            set;
        }

        // IFirebaseAnalyticsPresenter

        public string AnalyticsSceneName => "reward_stamp_card";

        public class Factory : DefaultPresenterFactory<RewardStampCardPresenter>
        {
            protected override void Initialize(RewardStampCardPresenter instance)
            {
                base.Initialize(instance);

                // Must be created first, because RewardUseCase below is built from a repository
                // this use case hands out.
                instance.KeyValueUseCase = new KeyValueUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.RewardStampCard, TimelineEntity.RewardStampCard>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                // The reward store is read through the key-value repository at the rewards path
                // and key, along with the rewards count constant.
                instance.RewardUseCase = new RewardUseCase.Factory().Create(instance.KeyValueUseCase.KeyValueRepository(Constants.PATH_TO_REWARDS), Constants.KEY_TO_REWARDS, Constants.REWARDS_COUNT);
                instance.LalapiCardUseCase = new LalapiCardUseCase.Factory().Create();
                instance.UnlockedCardUseCase = new UnlockedCardUseCase.Factory().Create();

                // Runs last so RewardUseCase exists before Load is called on it.
                instance.Initialize();
            }
        }

        public void StartScene()
        {
            // Firebase Analytics
            FirebaseAnalytics<JalsaTia.Life.Application.FirebaseAnalytics>.Instance.LogEventScore(AnalyticsSceneName, RewardUseCase.UnlockedCount());

            PlayTimeline();
        }

        private void PlayTimeline()
        {
            // Both branches end in the same transition to Finish; only the timeline that plays
            // first differs.
            if(RewardUseCase.IsUnlockedAll())
            {
                StartObservingShowCompleteTimelineFinished();
            }
            else
            {
                StartObservingShowTimelineFinished();
            }
        }

        private void StartObservingShowTimelineFinished()
        {
            var director = this.GetPlayableDirector(TimelineName.RewardStampCard.Show);

            // The subscription is made before Play so the stop is not missed, and Take(1) keeps
            // the transition from firing again if the director stops a second time.
            director.OnBehaviourStopAsObservable()
                .Take(1) // 一度イベントを受け取ったらストリーム終了
                .Subscribe(_ =>
                {
                    TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());
                });

            director.Play();
        }

        private void StartObservingShowCompleteTimelineFinished()
        {
            var director = this.GetPlayableDirector(TimelineName.RewardStampCard.ShowComplete);

            director.OnBehaviourStopAsObservable()
                .Take(1) // 一度イベントを受け取ったらストリーム終了
                .Subscribe(_ =>
                    {
                        TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());
                    });

            // Same pattern as the Show branch: subscribe first, then play.
            director.Play();
        }

        //UseCase
        public ILalapiCardModel GetLalapiCard()
        {
           // Hands the card recorded as unlocked to the card use case and returns whatever model
           // that use case gives for it.
           return LalapiCardUseCase.GetLalapiCard(UnlockedCardUseCase.UnlockedCard);
        }

        /// <summary>
        /// Called from the factory only after every use case is assigned.
        /// </summary>
        private void Initialize()
        {
            RewardUseCase.Load();
        }
    }
}
