/*
 * Holds the use cases that the pork cutlet cooking scene works through, and adds a mixing gauge on
 * top of the shared bento, music, routing, timeline and transition use cases. Gauge input goes
 * through IncreaseGauge to CookPorkCutletBentoMixUseCase. The same use case's gauge-full event
 * comes back as an observable of Unit. The nested Factory assigns every use case after base
 * initialization, and the gauge and transition methods need that first, since MixUseCase and
 * TransitionUseCase are set nowhere else. Scene changes pass a fully qualified SceneName to
 * TransitionUseCase.
 */
#nullable enable
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Application.Enumerate.CookPorkCutletBento;
using JalsaTia.Obdara.Domain.UseCase;
using JalsaTia.Obdara.Data.Entity;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using UniRx;
using System;

namespace JalsaTia.Obdara.Presentation.Presenter
{
    public class CookPorkCutletBentoPresenter :
        IBentoFoodPresenter<FoodType>,
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.CookPorkCutletBento, TimelineEntity.CookPorkCutletBento>,
        IDialogControllablePresenter
    {
        public IBentoFoodUseCase<FoodType> BentoFoodUseCase { get; private set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public IRoutingUseCase RoutingUseCase { get; private set; }

        /// <summary>
        /// Generic arguments fix this timeline use case to the pork cutlet timeline name and
        /// entity.
        /// </summary>
        public ITimelineUseCase<TimelineName.CookPorkCutletBento, TimelineEntity.CookPorkCutletBento>
            TimelineUseCase { get; private set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        /// <summary>
        /// Private and only assigned in Factory.Initialize. The gauge methods below dereference it
        /// without a check.
        /// </summary>
        private CookPorkCutletBentoMixUseCase MixUseCase { get; set; }

        /// <summary>
        /// The amount is neither checked nor scaled here and reaches MixUseCase unchanged, so any
        /// bounds on the gauge are decided there.
        /// </summary>
        public void IncreaseGauge(float amount)
        {
            this.MixUseCase.IncreaseGauge(amount);
        }

        /// <summary>
        /// Returns the MixUseCase stream directly. Subscribers get Unit values that carry no data,
        /// only the signal that the gauge is full.
        /// </summary>
        public IObservable<Unit> OnGaugeMaxAsObservable()
        {
            return this.MixUseCase.OnGaugeMaxAsObservable();
        }
        
        /// <summary>
        /// Goes forward to the pork cutlet stacking scene.
        /// </summary>
        public void TransitionToStackScene()
        {
            this.TransitionUseCase.Transition(SceneName.StackPorkCutletBento.GetFullQualifiedSceneName());
        }

        public void TransitionToMenuScene()
        {
            this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }
        
        public class Factory : DefaultPresenterFactory<CookPorkCutletBentoPresenter>
        {
            /// <summary>
            /// After base.Initialize, the mix use case is created alongside the shared use cases,
            /// each from its own factory.
            /// </summary>
            protected override void Initialize(CookPorkCutletBentoPresenter instance)
            {
                base.Initialize(instance);
                instance.BentoFoodUseCase = new BentoFoodUseCase<FoodType>.Factory().Create();
                instance.MixUseCase = new CookPorkCutletBentoMixUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.CookPorkCutletBento, TimelineEntity.CookPorkCutletBento>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }
    }
}
