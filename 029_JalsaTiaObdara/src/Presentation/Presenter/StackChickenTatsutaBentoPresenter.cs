/*
 * Backs the stacked chicken-tatsuta bento scene with bento food, music, routing and timeline use
 * cases, keyed by that bento's FoodType and timeline name types. It can also move to the finish or
 * menu scene. It implements the dialog-controllable presenter interface as well. The use cases
 * stay null until the nested Factory's Initialize assigns them, so the presenter must be built
 * through Factory.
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
    public class StackChickenTatsutaBentoPresenter :
        IBentoFoodPresenter<StackChickenTatsutaBento.FoodType>,
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.StackChickenTatsutaBento, Data.Entity.TimelineEntity.StackChickenTatsutaBento>,
        IDialogControllablePresenter
    {
        /// <summary>
        /// Empty: all state is injected by Factory.Initialize through the private setters.
        /// </summary>
        public StackChickenTatsutaBentoPresenter()
        {
            // do nothing
        }

        public IBentoFoodUseCase<StackChickenTatsutaBento.FoodType> BentoFoodUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        /// <summary>
        /// The timeline entity is reached through Data.Entity.TimelineEntity because this file has
        /// no static import of it. The bare StackChickenTatsutaBento name here is the type that
        /// holds FoodType.
        /// </summary>
        public ITimelineUseCase<TimelineName.StackChickenTatsutaBento, Data.Entity.TimelineEntity.StackChickenTatsutaBento> TimelineUseCase { get; private set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        /// <summary>
        /// Both transitions convert a SceneName value with GetFullQualifiedSceneName and hand the
        /// result to the shared TransitionUseCase.
        /// </summary>
        public void TransitionToFinishScene() => this.TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());

        public void TransitionToMenuScene() => this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());

        public class Factory : DefaultPresenterFactory<StackChickenTatsutaBentoPresenter>
        {
            protected override void Initialize(StackChickenTatsutaBentoPresenter instance)
            {
                // Calls base setup before filling the properties. Each use case is created new per
                // presenter, so separate presenters share no use case instances.
                base.Initialize(instance);

                instance.BentoFoodUseCase = new BentoFoodUseCase<StackChickenTatsutaBento.FoodType>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.StackChickenTatsutaBento, Data.Entity.TimelineEntity.StackChickenTatsutaBento>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }
    }
}
