/*
 * Holds the use cases that the fried chicken cooking scene works through: bento food, music,
 * routing, a timeline typed to this scene, and scene transition. The nested Factory creates the
 * presenter, runs the base initialization and then assigns every use case from its own factory. An
 * instance built any other way has no TransitionUseCase, so both navigation methods depend on that
 * setup. Each navigation method resolves a SceneName value to its fully qualified scene name
 * before handing it to TransitionUseCase.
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
using JalsaTia.Obdara.Application.Enumerate.CookFriedChickenBento;
using JalsaTia.Obdara.Domain.UseCase;
using JalsaTia.Obdara.Data.Entity;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;

namespace JalsaTia.Obdara.Presentation.Presenter
{
    public class CookFriedChickenBentoPresenter :
        IBentoFoodPresenter<FoodType>,
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.CookFriedChickenBento, TimelineEntity.CookFriedChickenBento>,
        IDialogControllablePresenter
    {
        /// <summary>
        /// The setters are private, so only the nested Factory below can assign these properties
        /// once the instance exists.
        /// </summary>
        public IBentoFoodUseCase<FoodType> BentoFoodUseCase { get; private set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public IRoutingUseCase RoutingUseCase { get; private set; }

        /// <summary>
        /// The generic arguments bind this timeline use case to the fried chicken timeline name and
        /// entity types.
        /// </summary>
        public ITimelineUseCase<TimelineName.CookFriedChickenBento, TimelineEntity.CookFriedChickenBento>
            TimelineUseCase { get; private set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        /// <summary>
        /// Goes forward to the fried chicken stacking scene, a fixed destination with no input.
        /// </summary>
        public void TransitionToStackScene()
        {
            this.TransitionUseCase.Transition(SceneName.StackFriedChickenBento.GetFullQualifiedSceneName());
        }

        public void TransitionToMenuScene()
        {
            this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }
        
        public class Factory : DefaultPresenterFactory<CookFriedChickenBentoPresenter>
        {
            /// <summary>
            /// Calls base.Initialize first, then creates a separate use case through each use
            /// case's own Factory.
            /// </summary>
            protected override void Initialize(CookFriedChickenBentoPresenter instance)
            {
                base.Initialize(instance);
                instance.BentoFoodUseCase = new BentoFoodUseCase<FoodType>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.CookFriedChickenBento, TimelineEntity.CookFriedChickenBento>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }
    }
}
