/*
 * Holds the use cases that the stir-fry vegetable cooking scene works through, and adds a mixing
 * gauge to the shared bento, music, routing, timeline and transition use cases. IncreaseGauge
 * feeds amounts into CookStirFryVegetableBentoMixUseCase. OnReachedThresholdAsObservable returns
 * that use case's threshold stream, whose items are ICookStirFryVegetableBentoMixModel values, so
 * subscribers can read the mix state. The nested Factory sets all use cases after base
 * initialization, and every method here relies on that. Navigation resolves SceneName values to
 * fully qualified scene names for TransitionUseCase.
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
using JalsaTia.Obdara.Application.Enumerate.CookStirFryVegetableBento;
using JalsaTia.Obdara.Domain.UseCase;
using JalsaTia.Obdara.Domain.Model;
using JalsaTia.Obdara.Data.Entity;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using System;

namespace JalsaTia.Obdara.Presentation.Presenter
{
    public class CookStirFryVegetableBentoPresenter :
        IBentoFoodPresenter<FoodType>,
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.CookStirFryVegetableBento, TimelineEntity.CookStirFryVegetableBento>,
        IDialogControllablePresenter
    {
        public IBentoFoodUseCase<FoodType> BentoFoodUseCase { get; private set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public IRoutingUseCase RoutingUseCase { get; private set; }

        /// <summary>
        /// Bound by its generic arguments to the stir-fry vegetable timeline name and entity.
        /// </summary>
        public ITimelineUseCase<TimelineName.CookStirFryVegetableBento, TimelineEntity.CookStirFryVegetableBento>
            TimelineUseCase { get; private set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        /// <summary>
        /// Only assigned in Factory.Initialize. The gauge methods use it without a null check, so
        /// they require a Factory-built instance.
        /// </summary>
        private CookStirFryVegetableBentoMixUseCase MixUseCase { get; set; }

        /// <summary>
        /// Passes the amount through unchanged. Limits and threshold detection are handled by
        /// MixUseCase.
        /// </summary>
        public void IncreaseGauge(float amount)
        {
            this.MixUseCase.IncreaseGauge(amount);
        }

        /// <summary>
        /// Returns the MixUseCase stream as is. Unlike the pork cutlet presenter's Unit signal,
        /// each notification carries a mix model.
        /// </summary>
        public IObservable<ICookStirFryVegetableBentoMixModel> OnReachedThresholdAsObservable()
        {
            return this.MixUseCase.OnReachedThresholdAsObservable();
        }
        
        /// <summary>
        /// Goes forward to the stir-fry vegetable stacking scene.
        /// </summary>
        public void TransitionToStackScene()
        {
            this.TransitionUseCase.Transition(SceneName.StackStirFryVegetableBento.GetFullQualifiedSceneName());
        }

        public void TransitionToMenuScene()
        {
            this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }
        
        public class Factory : DefaultPresenterFactory<CookStirFryVegetableBentoPresenter>
        {
            /// <summary>
            /// Base setup runs first, then the mix use case and the shared use cases are each
            /// created by their own factory.
            /// </summary>
            protected override void Initialize(CookStirFryVegetableBentoPresenter instance)
            {
                base.Initialize(instance);
                instance.BentoFoodUseCase = new BentoFoodUseCase<FoodType>.Factory().Create();
                instance.MixUseCase = new CookStirFryVegetableBentoMixUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.CookStirFryVegetableBento, TimelineEntity.CookStirFryVegetableBento>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }
    }
}
