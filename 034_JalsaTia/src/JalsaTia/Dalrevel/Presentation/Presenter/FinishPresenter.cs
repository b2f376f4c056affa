/*
 * Runs the result scene. The Factory wires the use cases and loads the stored total point from
 * Constants.KVSPath under the key "TotalPoint". StartScene then plays the result music, logs the
 * score and the rank number to Firebase Analytics, and loads the finish advertise scene. Practice
 * mode changes the scene name used for the score event. The buttons lead to the Menu or the Title
 * scene.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using UnityEngine;
using JalsaTia.Dalrevel.Application.Enumerate;
using CAFU.Point.Domain.UseCase;
using Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using Domain.Model;

namespace JalsaTia.Dalrevel.Presentation.Presenter
{
    public class FinishPresenter : IMusicPresenter<MusicName>, IFinishAdvertiseLoadablePresenter, IParentalGateControllablePresenter
    {
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }
        TransitionUseCase TransitionUseCase { get; set; }
        PointUseCase TotalPointUseCase { get; set; }
        RankUseCase RankUseCase { get; set; }
        public PracticeUseCase PracticeUseCase { get; set; }

        /// <summary>
        /// Identifier this presenter exposes for the finish advertise it loads.
        /// </summary>
        public string AdvertisementId => "dalrevel_finish";
        static string AnalyticsSceneName => "finish";
        static string AnalyticsSceneNameForPractice => "finish_practice";

        /// <summary>
        /// Must run after TotalPointUseCase is assigned. The Factory calls it last, so Point holds
        /// the stored value before StartScene reads it.
        /// </summary>
        private void Initialize()
        {
            TotalPointUseCase.Load();
        }
        
        public string GetAnalyticsSceneName()
        {
            // Example: in practice mode the score is logged under "finish_practice", otherwise
            // under "finish".
            return this.IsPractice() ? AnalyticsSceneNameForPractice : AnalyticsSceneName;
        }

        public void StartScene()
        {
            this.PlayMusic(MusicName.BgmResult, true, true);
            FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventScore(GetAnalyticsSceneName(), TotalPointUseCase.Point);
            // The rank is looked up from the same loaded point that was just logged as the score.
            IRankModel currentRank = RankUseCase.GetCurrentRankModel(TotalPointUseCase.Point);
            // The evaluation event always uses "finish" as its scene name, even in practice mode,
            // unlike the score event above.
            FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventEvaluation(AnalyticsSceneName, currentRank.RankNumber);
            this.LoadFinishAdvertiseScene();
        }

        public void OnTapButtonReply()
        {
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }
        public void OnTapButtonFinish()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Reads the mode flag from PracticeUseCase each time, so the answer follows any change
        /// made to that use case.
        /// </summary>
        public bool IsPractice()
        {
            return PracticeUseCase.PracticeMode;
        }

        /// <summary>
        /// Creates each use case through its own factory, then calls Initialize. The order matters:
        /// Initialize needs TotalPointUseCase to be set first.
        /// </summary>
        public class Factory : DefaultPresenterFactory<FinishPresenter>
        {
            protected override void Initialize(FinishPresenter instance)
            {
                base.Initialize(instance);

                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RankUseCase = new RankUseCase.Factory().Create();
                instance.PracticeUseCase = new PracticeUseCase.Factory().Create();
                // The path and key pick which stored point this scene loads. They must match where
                // the total point is saved for the score to show.
                instance.TotalPointUseCase = new PointUseCase.Factory().Create(Constants.KVSPath, "TotalPoint");

                instance.Initialize();
            }
        }
    }
}
