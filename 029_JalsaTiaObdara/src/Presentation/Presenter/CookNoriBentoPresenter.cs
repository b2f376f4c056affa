/*
 * Holds the use cases that the nori bento cooking scene works through: bento food, music, routing,
 * a timeline typed to this scene, and scene transition. The nested Factory makes the presenter,
 * runs the base initialization and then assigns each use case. TransitionUseCase is set only
 * there, so navigation works only on instances the Factory produced. Both navigation methods pass
 * the fully qualified name of a SceneName value to TransitionUseCase.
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
using JalsaTia.Obdara.Application.Enumerate.CookNoriBento;
using JalsaTia.Obdara.Domain.UseCase;
using JalsaTia.Obdara.Data.Entity;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;

namespace JalsaTia.Obdara.Presentation.Presenter
{
    public class CookNoriBentoPresenter :
        IBentoFoodPresenter<FoodType>,
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.CookNoriBento, TimelineEntity.CookNoriBento>,
        IDialogControllablePresenter
    {
        /// <summary>
        /// Public read access, with a private setter that only the nested Factory uses.
        /// </summary>
        public IBentoFoodUseCase<FoodType> BentoFoodUseCase { get; private set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public IRoutingUseCase RoutingUseCase { get; private set; }

        /// <summary>
        /// Typed to the nori bento timeline name and entity, so only a timeline use case for this
        /// scene fits here.
        /// </summary>
        public ITimelineUseCase<TimelineName.CookNoriBento, TimelineEntity.CookNoriBento>
            TimelineUseCase { get; private set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        /// <summary>
        /// Moves on to the nori bento stacking scene.
        /// </summary>
        public void TransitionToStackScene()
        {
            this.TransitionUseCase.Transition(SceneName.StackNoriBento.GetFullQualifiedSceneName());
        }

        public void TransitionToMenuScene()
        {
            this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }
        
        public class Factory : DefaultPresenterFactory<CookNoriBentoPresenter>
        {
            /// <summary>
            /// Base setup runs first, then each use case comes from its own factory's Create.
            /// </summary>
            protected override void Initialize(CookNoriBentoPresenter instance)
            {
                base.Initialize(instance);
                instance.BentoFoodUseCase = new BentoFoodUseCase<FoodType>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.CookNoriBento, TimelineEntity.CookNoriBento>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }
    }
}
