/*
 * Drives the result screen for the PourLorvora scene. It reads that scene's star rating, and when
 * the star animation ends it takes one of two paths: in practice mode it registers callbacks and
 * loads the finish-advertise scene, otherwise it moves straight to the PourMilk scene. The replay
 * and finish callbacks given to the advertise flow both end in a transition, to Menu and Title
 * respectively. Every use case is assigned by the nested Factory.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.UseCase;
using JalsaTia.SolnoNex.Utility;
using UnityEngine;
using Timeline_PourLorvoraResult = JalsaTia.SolnoNex.Domain.Enumerates.TimelineName.PourLorvoraResult;
using TimelinePourLorvoraResult = JalsaTia.SolnoNex.Data.Entity.TimelineEntity.PourLorvoraResult;

namespace JalsaTia.SolnoNex.Presentation.Presenter
{
    public class PourLorvoraResultPresenter : ITimelinePresenter<Timeline_PourLorvoraResult, TimelinePourLorvoraResult>,
        IFinishAdvertiseLoadablePresenter,
        IParentalGateControllablePresenter
    {
        // UseCase
        EvaluationUseCase EvaluationUseCase { get; set; }
        IPlayModeUseCase PlayModeUseCase { get; set; }
        TransitionUseCase TransitionUseCase { get; set; }
        /// <summary>
        /// These public getters can only be set here, and only the Factory assigns them.
        /// </summary>
        public ITimelineUseCase<Timeline_PourLorvoraResult, TimelinePourLorvoraResult> TimelineUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }

        public StarType GetStarType()
        {
            // The scene is fixed to PourLorvora, so the rating does not depend on whichever scene
            // is active.
            return EvaluationUseCase.GetStar(SceneName.PourLorvora);
        }

        public void OnFinishStarAnimation()
        {
            // Only practice mode goes through the advertise flow; any other mode skips it.
            if (PlayModeUseCase.IsPracticeMode())
            {
                // This passes a no-op lambda first, then the replay and finish handlers below,
                // along with the pavilion name from the analytics singleton and a screen label.
                this.RegisterAdvertiseAction(
                    "solnonex_finish",
                    () => { },
                    OnButtonReplayClick,
                    OnButtonFinishClick,
                    FirebaseAnalytics.Instance.GetPavilionName(),
                    "pour_lorvora_result"
                );
                // The callbacks are registered before the finish-advertise scene is loaded.
                this.LoadFinishAdvertiseScene();   
            }
            else
            {
                TransitionUseCase.Transition(SceneName.PourMilk.GetFullQualifiedSceneName());   
            }
        }

        void OnButtonReplayClick()
        {
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        void OnButtonFinishClick()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        #region Factory

        public class Factory : DefaultPresenterFactory<PourLorvoraResultPresenter>
        {
            /// <summary>
            /// The use cases are null until this runs, so GetStarType or OnFinishStarAnimation
            /// would throw if called on an instance that skipped the Factory.
            /// </summary>
            protected override void Initialize(PourLorvoraResultPresenter instance)
            {
                base.Initialize(instance);

                instance.EvaluationUseCase = new EvaluationUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<Timeline_PourLorvoraResult, TimelinePourLorvoraResult>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.PlayModeUseCase = new PlayModeUseCase.Factory().Create();
                instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
            }
        }
        #endregion
    }
}
