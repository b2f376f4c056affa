/*
 * Runs the reward stamp scene. The factory builds the use cases, points the point use case at the
 * play-count entry in key-value storage, and loads the point total before the scene starts.
 * StartScene logs that total to analytics and starts the main BGM. The view then asks for the
 * stamp page derived from the point total, the box models of that page, number-area models and
 * gray digits. TransitionToNextScene lets the reward-stamp use case choose the next scene from the
 * point total and the unlocked card, then either transitions to Finish or loads the card scene
 * additively on top of this one.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using CAFU.Point.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Data.Entity;
using static JalsaTia.Life.Data.Entity.TimelineEntity;
using JalsaTia.Life.Domain;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Domain.UseCase;
using JalsaTia.Life.Presentation.Presenter.Component;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Generics.Domain.UseCase;
using CAFU.Generics.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using CAFU.Point.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Domain;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Domain.UseCase;
using UnityEngine.SceneManagement;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using static JalsaTia.Life.Data.Entity.TimelineEntity;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UnityModule;
using CAFU.Timeline.Presentation.Presenter;

namespace JalsaTia.Life.Presentation.Presenter
{
    public class RewardStampPresenter : IFirebaseAnalyticsPresenter, IMusicPresenter<MusicName>, IPointPresenter, ITimelinePresenter<TimelineName.RewardStamp, TimelineEntity.RewardStamp>
    {
        public IMusicUseCase<MusicName> MusicUseCase
        {
            get;
            private set;
        }

        public IPointUseCase PointUseCase //if multi interface must be public or same class
        {
            get;
            private set;
        }

        private IKeyValueUseCase KeyValueUseCase
        {
            get;
            set;
        }
        private IRoutingUseCase RoutingUseCase
        {
            get;
            set;
        }

        public ITimelineUseCase<TimelineName.RewardStamp, TimelineEntity.RewardStamp> TimelineUseCase //if multi interface must be public or same class
        {
            get;
            private set;
        }
        private ITransitionUseCase TransitionUseCase
        {
            get;
            set;
        }

        private IBoxUseCase BoxUseCase
        {
            get;
            set;
        }

        private INumberAreaUseCase NumberAreaUseCase
        {
            get;
            set;
        }

        private IGrayDigitUseCase GrayDigitUseCase
        {
            get;
            set;
        }

        private IRewardStampUseCase RewardStampUseCase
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

        public string AnalyticsSceneName => "reward_stamp";

        public class Factory : DefaultPresenterFactory<RewardStampPresenter>
        {
            protected override void Initialize(RewardStampPresenter instance)
            {
                base.Initialize(instance);

                instance.KeyValueUseCase = new KeyValueUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                // Depends on KeyValueUseCase assigned above; the points are read from the
                // play-count path and key.
                instance.PointUseCase = new PointUseCase.Factory().Create(instance.KeyValueUseCase.KeyValueRepository(Constants.PATH_TO_PLAY_COUNT), Constants.KEY_TO_PLAY_COUNT);
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.RewardStamp, TimelineEntity.RewardStamp>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.BoxUseCase = new BoxUseCase.Factory().Create();
                instance.NumberAreaUseCase = new NumberAreaUseCase.Factory().Create();
                instance.GrayDigitUseCase = new GrayDigitUseCase.Factory().Create();
                instance.RewardStampUseCase = new RewardStampUseCase.Factory().Create();
                instance.UnlockedCardUseCase = new UnlockedCardUseCase.Factory().Create();

                // Runs last, after every use case is assigned, so the point load in Initialize can
                // use them.
                instance.Initialize();
            }
        }

        public void StartScene()
        {
            // Firebase Analytics
            FirebaseAnalytics<JalsaTia.Life.Application.FirebaseAnalytics>.Instance.LogEventScore(AnalyticsSceneName, this.GetPoint());

            this.PlayMusic(MusicName.BgmMain);
        }

        // UseCase

        public int GetPage()
        {
            // The page is recomputed from the current point total on every call, so it follows the
            // points rather than any stored page state.
            return RewardStampUseCase.GetPage(this.GetPoint());
        }

        public IEnumerable<IBoxModel> GetBoxModelList()
        {
            // Box models always come from the page computed from points, never from a page chosen
            // by the view.
            return BoxUseCase.GetBoxModelList(GetPage());
        }

        public INumberAreaModel GetNewNumberAreaModel()
        {
            return NumberAreaUseCase.GetNewNumberAreaModel();
        }

        /// <summary>
        /// Returns the gray-digit value the use case maps from the given digit.
        /// </summary>
        public GrayDigit GetGrayDigit(int digit)
        {
            return GrayDigitUseCase.GetGrayDigit(digit);
        }

        public void TransitionToNextScene()
        {
            // The use case picks the next scene from the point total and the currently unlocked
            // card.
            var nextSceneName = RewardStampUseCase.GetNextSceneName(this.GetPoint(), UnlockedCardUseCase.UnlockedCard);

            // Finish replaces this scene through the transition use case.
            if (nextSceneName == SceneName.Finish)
            {
                TransitionUseCase.Transition(nextSceneName.GetFullQualifiedSceneName());
            }
            else if (nextSceneName == SceneName.RewardStamp_Card)
            {
                // The card scene is loaded additively, so this scene stays loaded beneath it; any
                // other returned scene name leads to no transition at all.
                RoutingUseCase.LoadScene(nextSceneName.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
            }
        }

        /// <summary>
        /// Reads the stored point total; called once from the factory.
        /// </summary>
        private void Initialize()
        {
            this.LoadPoint();
        }
    }
}
