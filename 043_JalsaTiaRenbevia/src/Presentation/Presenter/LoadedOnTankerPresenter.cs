/*
 * Presenter for the scene where the tanker is loaded. It relays the begin-move-tanker signal to
 * and from LoadedOnTankerUseCase and moves on to the TransmissionGas_Result scene when asked. The
 * nested Factory sets the transition, timeline and loaded-on-tanker use cases after the default
 * initialization.
 */
using System;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Renbevia.Application.Enumerates;
using UniRx;
using CAFU.Core.Presentation.Presenter;
using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
using JalsaTia.Renbevia.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Renbevia.Presentation.Extra;

namespace JalsaTia.Renbevia.Presentation.Presenter
{
    public class LoadedOnTankerPresenter
        : ILoadedOnTankerPresenter
        , IAnalyticsPresenter
        , ITimelinePresenter<TimelineName.LoadedOnTanker, Data.Entity.TimelineEntity.LoadedOnTanker>
    {
        private ITransitionUseCase TransitionUseCase { get; set; }
        /// <summary>
        /// Unlike the private setters in the other presenters, these setters are public, so outside
        /// code can replace the use cases after the Factory has set them.
        /// </summary>
        public ITimelineUseCase<TimelineName.LoadedOnTanker, Data.Entity.TimelineEntity.LoadedOnTanker> TimelineUseCase { get; set; }
        public ILoadedOnTankerUseCase LoadedOnTankerUseCase { get; set; }

        /// <summary>
        /// Fixed key that names this scene for IAnalyticsPresenter.
        /// </summary>
        public string AnalyticsSceneName
        {
            get
            {
                return "loaded_on_tanker";
            }
        }

        /// <summary>
        /// Goes to the TransmissionGas_Result scene through the private TransitionUseCase.
        /// </summary>
        public void TransitionToResultScene()
        {
            TransitionUseCase.Transition(SceneName.TransmissionGas_Result.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Forwards the begin-move event to the use case, while OnBeginMoveTankerAsObservable below
        /// returns the use case's stream to subscribers.
        /// </summary>
        public void OnBeginMoveTanker()
        {
            LoadedOnTankerUseCase.OnBeginMoveTanker();
        }

        public IObservable<Unit> OnBeginMoveTankerAsObservable()
        {
            return LoadedOnTankerUseCase.OnBeginMoveTankerAsObservable;
        }

        public class Factory : DefaultPresenterFactory<LoadedOnTankerPresenter>
        {
            protected override void Initialize(LoadedOnTankerPresenter instance)
            {
                base.Initialize(instance);

                instance.TransitionUseCase = new JalsaTia.Common.Transition.Domain.UseCase.TransitionUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.LoadedOnTanker, Data.Entity.TimelineEntity.LoadedOnTanker>.Factory().Create();
                instance.LoadedOnTankerUseCase = new LoadedOnTankerUseCase.Factory().Create();
            }
        }
    }
}
