/*
 * Presents the milk-pouring result: it reads the star stored for the PourMilk scene and decides
 * where to go after the star animation. In practice mode it registers finish-advertise callbacks
 * and loads that scene, whose replay and finish buttons lead to the menu and title scenes.
 * Otherwise it moves straight on to the DropFruit scene. The nested factory assigns all use cases.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.UseCase;

using UnityModule;
using UniRx;

using TimelineName = JalsaTia.SolnoNex.Domain.Enumerates.TimelineName.PourMilkResult;
using TimelineEntity = JalsaTia.SolnoNex.Data.Entity.TimelineEntity.PourMilkResult;

namespace JalsaTia.SolnoNex.Presentation.Presenter
{
    public class PourMilkResultPresenter : ITimelinePresenter<TimelineName, TimelineEntity>
        , IFinishAdvertiseLoadablePresenter
        , IParentalGateControllablePresenter
    {
        public ITimelineUseCase<TimelineName, TimelineEntity> TimelineUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }
        
        EvaluationUseCase EvaluationUseCase { get; set; }
        IPlayModeUseCase PlayModeUseCase { get; set; }
        TransitionUseCase TransitionUseCase { get; set; }

        /// <summary>
        /// Only assigns use cases; unlike the PourMilkPresenter factory, it calls no follow-up
        /// Initialize, so nothing is subscribed when the presenter is built.
        /// </summary>
        public class Factory : DefaultPresenterFactory<PourMilkResultPresenter>
        {
            protected override void Initialize(PourMilkResultPresenter instance)
            {
                base.Initialize(instance);

                instance.EvaluationUseCase = new EvaluationUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName, TimelineEntity>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.PlayModeUseCase = new PlayModeUseCase.Factory().Create();
                instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
            }
        }

        /// <summary>
        /// Returns the star that PourMilkPresenter stored through EvaluationUseCase.SetStar for the
        /// PourMilk scene.
        /// </summary>
        public StarType GetStarType()
        {
            return EvaluationUseCase.GetStar(SceneName.PourMilk);
        }

        public void OnFinishStarAnimation()
        {
            // Practice mode ends the flow with the advertise screen; any other play mode continues
            // to the DropFruit scene.
            if (PlayModeUseCase.IsPracticeMode())
            {
                // The callbacks are registered before the advertise scene is loaded. The first
                // callback does nothing, replay goes to the menu and finish goes to the title.
                this.RegisterAdvertiseAction("solnonex_finish"
                                           , () => { }
                                           , OnButtonReplayClick
                                           , OnButtonFinishClick
                                           , Utility.FirebaseAnalytics.Instance.GetPavilionName()
                                           , "pour_milk_result"
                                           );
                this.LoadFinishAdvertiseScene();
            }
            else
            {
                TransitionUseCase.Transition(SceneName.DropFruit.GetFullQualifiedSceneName());
            }
        }

        /// <summary>
        /// Replay leads back to the menu rather than restarting PourMilk directly.
        /// </summary>
        void OnButtonReplayClick()
        {
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        void OnButtonFinishClick()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }
    }
}
