/*
 * Backs the stacked fried-chicken bento scene. Its bento food, music, routing and timeline use
 * cases are typed by that bento's FoodType and timeline name. It can also move to the finish or
 * menu scene, and it implements the dialog-controllable presenter interface. Every use case is
 * null until the nested Factory runs Initialize, so instances must come from Factory, not new.
 */
using JalsaTia.Common.Dialog.Presentation.Presenter;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Domain.UseCase;

namespace JalsaTia.Obdara.Presentation.Presenter
{
    public class StackFriedChickenBentoPresenter :
        IBentoFoodPresenter<StackFriedChickenBento.FoodType>,
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.StackFriedChickenBento, Data.Entity.TimelineEntity.StackFriedChickenBento>,
        IDialogControllablePresenter
    {
        /// <summary>
        /// Left empty because Factory.Initialize sets every property through the private setters.
        /// </summary>
        public StackFriedChickenBentoPresenter()
        {
            // do nothing
        }

        public IBentoFoodUseCase<StackFriedChickenBento.FoodType> BentoFoodUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        /// <summary>
        /// Data.Entity.TimelineEntity qualifies the entity because it is a nested type with no
        /// static import here. The short StackFriedChickenBento name names the type that holds
        /// FoodType.
        /// </summary>
        public ITimelineUseCase<TimelineName.StackFriedChickenBento, Data.Entity.TimelineEntity.StackFriedChickenBento> TimelineUseCase { get; private set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        /// <summary>
        /// The scene enum is converted to its full string form by GetFullQualifiedSceneName before
        /// TransitionUseCase gets it. Both methods fail on a null TransitionUseCase.
        /// </summary>
        public void TransitionToFinishScene() => this.TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());

        public void TransitionToMenuScene() => this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());

        public class Factory : DefaultPresenterFactory<StackFriedChickenBentoPresenter>
        {
            protected override void Initialize(StackFriedChickenBentoPresenter instance)
            {
                // Base initialization runs first. Then each of the five use cases is built from
                // its own Factory, and no assignment reads another.
                base.Initialize(instance);

                instance.BentoFoodUseCase = new BentoFoodUseCase<StackFriedChickenBento.FoodType>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.StackFriedChickenBento, Data.Entity.TimelineEntity.StackFriedChickenBento>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }
    }
}
