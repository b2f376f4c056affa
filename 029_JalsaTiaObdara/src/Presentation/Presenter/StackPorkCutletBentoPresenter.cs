/*
 * Backs the stacked pork cutlet bento scene. Its bento food, music, routing and timeline use cases
 * are specialised to that bento's FoodType and timeline name types. It can also move to the finish
 * or menu scene, and it implements the dialog-controllable presenter interface. All use cases stay
 * null until the nested Factory's Initialize runs, so construction must go through Factory.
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
    public class StackPorkCutletBentoPresenter :
        IBentoFoodPresenter<StackPorkCutletBento.FoodType>,
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.StackPorkCutletBento, Data.Entity.TimelineEntity.StackPorkCutletBento>,
        IDialogControllablePresenter
    {
        /// <summary>
        /// Empty: Factory.Initialize assigns every property via the private setters.
        /// </summary>
        public StackPorkCutletBentoPresenter()
        {
            // do nothing
        }

        public IBentoFoodUseCase<StackPorkCutletBento.FoodType> BentoFoodUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        /// <summary>
        /// Qualified through Data.Entity.TimelineEntity because that nested entity has no static
        /// import here. The bare StackPorkCutletBento name refers to the type holding FoodType.
        /// </summary>
        public ITimelineUseCase<TimelineName.StackPorkCutletBento, Data.Entity.TimelineEntity.StackPorkCutletBento> TimelineUseCase { get; private set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        /// <summary>
        /// GetFullQualifiedSceneName turns the Finish or Menu value into the string that
        /// TransitionUseCase receives.
        /// </summary>
        public void TransitionToFinishScene() => this.TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());

        public void TransitionToMenuScene() => this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());

        public class Factory : DefaultPresenterFactory<StackPorkCutletBentoPresenter>
        {
            protected override void Initialize(StackPorkCutletBentoPresenter instance)
            {
                // Base initialization comes first. Each use case is then created new for this
                // presenter, so separate presenters share no instances.
                base.Initialize(instance);

                instance.BentoFoodUseCase = new BentoFoodUseCase<StackPorkCutletBento.FoodType>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.StackPorkCutletBento, Data.Entity.TimelineEntity.StackPorkCutletBento>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }
    }
}
