/*
 * Presenter for the evaluation scene. It reports star ratings for the gas stages and sends the
 * replay and finish buttons to other scenes. Star lookups go through the GetStar extension, which
 * reads EvaluationUseCase, and scene changes go through the private TransitionUseCase. The nested
 * Factory supplies the timeline, evaluation, music, routing, finish-advertise and transition use
 * cases after the default initialization, so these properties are set only once it has run.
 */
using CAFU.Core.Utility;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Renbevia.Application.Enumerates;
using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
using JalsaTia.Renbevia.Domain.UseCase;
using UnityEngine;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Renbevia.Presentation.Extra;

namespace JalsaTia.Renbevia.Presentation.Presenter
{
    public class EvaluationPresenter
        : ITimelinePresenter<TimelineName.Evaluation, Data.Entity.TimelineEntity.Evaluation>
        , IEvaluationPresenter
        , IMusicPresenter<MusicName>
        , IFinishAdvertiseLoadablePresenter
        , IAnalyticsPresenter
        , IParentalGateControllablePresenter
    {
        /// <summary>
        /// Public with private setters, so outside code can read the use cases for the extension
        /// methods but cannot replace them.
        /// </summary>
        public ITimelineUseCase<TimelineName.Evaluation, Data.Entity.TimelineEntity.Evaluation> TimelineUseCase { get; private set; }

        public IEvaluationUseCase EvaluationUseCase { get; private set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public IRoutingUseCase RoutingUseCase { get; private set; }

        public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }

        private ITransitionUseCase TransitionUseCase { get; set; }
        
        /// <summary>
        /// Fixed key that names this scene for IAnalyticsPresenter.
        /// </summary>
        public string AnalyticsSceneName
        {
            get
            {
                return "evaluation";
            }
        }

        /// <summary>
        /// Reads the star for SceneName.TransmissionGas. Both star getters pass a fixed scene to
        /// the same GetStar lookup, which in turn asks EvaluationUseCase.
        /// </summary>
        public StarType GetStartTransmissionGas()
        {
            return this.GetStar(SceneName.TransmissionGas);
        }

        /// <summary>
        /// Same lookup as above, fixed to SceneName.TransportGas.
        /// </summary>
        public StarType GetStarTransportGas()
        {
            return this.GetStar(SceneName.TransportGas);
        }

        /// <summary>
        /// Replay leads to the Menu scene and Finish leads to the Title scene, the same targets the
        /// challenge highest-score presenter uses.
        /// </summary>
        public void OnButtonReplayClick()
        {
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        public void OnButtonFinishClick()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        public class Factory : DefaultPresenterFactory<EvaluationPresenter>
        {
            /// <summary>
            /// Assigns the use cases after base.Initialize. Each use case comes from a separate
            /// Factory call, so their order among themselves carries no dependency in this code.
            /// </summary>
            protected override void Initialize(EvaluationPresenter instance)
            {
                base.Initialize(instance);

                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Evaluation, Data.Entity.TimelineEntity.Evaluation>.Factory().Create();
                instance.EvaluationUseCase = new EvaluationUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
                instance.TransitionUseCase = new JalsaTia.Common.Transition.Domain.UseCase.TransitionUseCase.Factory().Create();
            }
        }
    }
}
