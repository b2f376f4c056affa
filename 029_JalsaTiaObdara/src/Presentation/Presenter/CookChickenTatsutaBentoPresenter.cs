/*
 * Holds the use cases that the chicken tatsuta cooking scene works through: bento food, music,
 * routing, a timeline typed to this scene, and scene transition. The nested Factory builds the
 * presenter, runs the base setup and then fills every use case property, each from its own
 * factory. The transition methods need that order, because TransitionUseCase is only ever assigned
 * inside Factory.Initialize. Each transition turns a SceneName value into its fully qualified
 * scene name and passes that string to TransitionUseCase.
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
using JalsaTia.Obdara.Application.Enumerate.CookChickenTatsutaBento;
using JalsaTia.Obdara.Domain.UseCase;
using JalsaTia.Obdara.Data.Entity;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;

namespace JalsaTia.Obdara.Presentation.Presenter
{
    public class CookChickenTatsutaBentoPresenter :
        IBentoFoodPresenter<FoodType>,
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.CookChickenTatsutaBento, TimelineEntity.CookChickenTatsutaBento>,
        IDialogControllablePresenter
    {
        /// <summary>
        /// The getters are public but the setters are private, so only this class and its nested
        /// Factory can assign these use cases.
        /// </summary>
        public IBentoFoodUseCase<FoodType> BentoFoodUseCase { get; private set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public IRoutingUseCase RoutingUseCase { get; private set; }

        /// <summary>
        /// The generic arguments tie this timeline use case to the chicken tatsuta timeline name
        /// and entity types, so another scene's timeline use case cannot be assigned here.
        /// </summary>
        public ITimelineUseCase<TimelineName.CookChickenTatsutaBento, TimelineEntity.CookChickenTatsutaBento>
            TimelineUseCase { get; private set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        /// <summary>
        /// Goes forward to the chicken tatsuta stacking scene. The destination is fixed by the
        /// SceneName member and takes no input.
        /// </summary>
        public void TransitionToStackScene()
        {
            this.TransitionUseCase.Transition(SceneName.StackChickenTatsutaBento.GetFullQualifiedSceneName());
        }

        public void TransitionToMenuScene()
        {
            this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }
        
        public class Factory : DefaultPresenterFactory<CookChickenTatsutaBentoPresenter>
        {
            /// <summary>
            /// Runs base.Initialize before assigning any use case, so the base factory's setup
            /// comes first.
            /// </summary>
            protected override void Initialize(CookChickenTatsutaBentoPresenter instance)
            {
                base.Initialize(instance);
                instance.BentoFoodUseCase = new BentoFoodUseCase<FoodType>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.CookChickenTatsutaBento, TimelineEntity.CookChickenTatsutaBento>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }
    }
}
