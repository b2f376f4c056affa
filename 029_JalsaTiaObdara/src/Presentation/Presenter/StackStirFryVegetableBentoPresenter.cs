/*
 * Bundles the use cases a stacking scene needs and exposes them through the presenter interfaces
 * it implements, so views reach bento food, music, routing and timeline behaviour only through
 * this object. The nested Factory fills every use case property once, when the presenter is
 * created. The class itself adds only two scene transitions, each handed to the transition use
 * case with a scene name resolved through GetFullQualifiedSceneName.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Routing.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.Transition.Presentation.Presenter;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Application.Enumerate.StackStirFryVegetableBento;
using JalsaTia.Obdara.Data.Entity;
using JalsaTia.Obdara.Domain.UseCase;

namespace JalsaTia.Obdara.Presentation.Presenter
{
    public class StackStirFryVegetableBentoPresenter : IBentoFoodPresenter<FoodType>,  IMusicPresenter<MusicName>,  ITimelinePresenter<TimelineName.StackStirFryVegetableBento, TimelineEntity.StackStirFryVegetableBento>, IDialogControllablePresenter
    {
        public class Factory : DefaultPresenterFactory<StackStirFryVegetableBentoPresenter>
        {
            /// <summary>
            /// Runs base initialization first, then creates each use case through its own factory.
            /// The properties have private setters, so this is the only place they get values; an
            /// instance built another way would have null use cases.
            /// </summary>
            protected override void Initialize(StackStirFryVegetableBentoPresenter instance)
            {
                base.Initialize(instance);
                instance.BentoFoodUseCase = new BentoFoodUseCase<FoodType>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.StackStirFryVegetableBento, TimelineEntity.StackStirFryVegetableBento>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }

        public IBentoFoodUseCase<FoodType> BentoFoodUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.StackStirFryVegetableBento, TimelineEntity.StackStirFryVegetableBento> TimelineUseCase { get; private set; }
        /// <summary>
        /// Kept private and typed as the concrete TransitionUseCase, unlike the interface-typed
        /// public properties, so only the two transition methods below reach it.
        /// </summary>
        private TransitionUseCase TransitionUseCase { get; set; }

        /// <summary>
        /// The two transitions differ only in the target scene enum value passed to the same use
        /// case call.
        /// </summary>
        public void TransitionToFinishScene()
        {
            TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());
        }

        public void TransitionToMenuScene()
        {
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }
    }
}
