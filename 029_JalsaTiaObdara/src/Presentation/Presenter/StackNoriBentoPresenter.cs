/*
 * Serves the stacked nori bento scene. It exposes bento food, music, routing and timeline use
 * cases typed by that bento's FoodType and timeline name. It also offers moves to the finish and
 * menu scenes and implements the dialog-controllable presenter interface. The properties are
 * filled only by the nested Factory, so an instance made with new has null use cases.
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
    public class StackNoriBentoPresenter :
        IBentoFoodPresenter<StackNoriBento.FoodType>,
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.StackNoriBento, Data.Entity.TimelineEntity.StackNoriBento>,
        IDialogControllablePresenter
    {
        /// <summary>
        /// Empty; Factory.Initialize supplies all dependencies.
        /// </summary>
        public StackNoriBentoPresenter()
        {
            // do nothing
        }

        public IBentoFoodUseCase<StackNoriBento.FoodType> BentoFoodUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        /// <summary>
        /// The full Data.Entity.TimelineEntity path is needed because the short StackNoriBento name
        /// resolves to the type holding FoodType. The nested timeline entity is not imported
        /// statically in this file.
        /// </summary>
        public ITimelineUseCase<TimelineName.StackNoriBento, Data.Entity.TimelineEntity.StackNoriBento> TimelineUseCase { get; private set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        /// <summary>
        /// Each transition maps its SceneName value through GetFullQualifiedSceneName and passes
        /// the result to TransitionUseCase.
        /// </summary>
        public void TransitionToFinishScene() => this.TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());

        public void TransitionToMenuScene() => this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());

        public class Factory : DefaultPresenterFactory<StackNoriBentoPresenter>
        {
            protected override void Initialize(StackNoriBentoPresenter instance)
            {
                // Calls base setup first. Then each property gets a fresh use case from that use
                // case's own Factory.
                base.Initialize(instance);

                instance.BentoFoodUseCase = new BentoFoodUseCase<StackNoriBento.FoodType>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.StackNoriBento, Data.Entity.TimelineEntity.StackNoriBento>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }
    }
}
