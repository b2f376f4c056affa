/*
 * Presenter for the sushi tutorial scene that records that the tutorial has been watched and
 * starts the scene's closing timeline. Its Factory creates the timeline, routing and tutorial use
 * cases. Closing plays the HideScene timeline, and unloading the scene is done by a separate call.
 */
using CAFU.Core.ConstantVariable;
using CAFU.Core.Extension;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using static JalsaTia.Elnotra.Data.Entity.TimelineEntity;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Domain.UseCase;
using JalsaTia.Elnotra.Utility;

namespace JalsaTia.Elnotra.Presentation.Presenter
{
    public class SushiTutorialPresenter : ITimelinePresenter<TimelineName.SushiTutorial, SushiTutorial>
    {
        public ITimelineUseCase<TimelineName.SushiTutorial, SushiTutorial> TimelineUseCase { get; private set; }
        RoutingUseCase RoutingUseCase { get; set; }
        TutorialUseCase TutorialUseCase { get; set; }

        public class Factory : DefaultPresenterFactory<SushiTutorialPresenter>
        {
            protected override void Initialize(SushiTutorialPresenter instance)
            {
                base.Initialize(instance);

                instance.TimelineUseCase = new TimelineUseCase<TimelineName.SushiTutorial, SushiTutorial>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TutorialUseCase = new TutorialUseCase.Factory().Create();
            }
        }

        public void UnLoadSushiTutorialScene()
        {
            // Unloads by the same full scene name that SushiPresenter uses when it loads the
            // tutorial additively.
            RoutingUseCase.UnloadScene(SceneName.Sushi_Tutorial.GetFullQualifiedSceneName());
        }

        public void OnPointerDownButtonClose()
        {
            // The watched flag is set before the HideScene timeline starts. The scene itself is
            // not unloaded here; UnLoadSushiTutorialScene does that.
            TutorialUseCase.SetWatchedTutorial();
            this.GetPlayableDirector(TimelineName.SushiTutorial.HideScene).Play();
        }

        public bool GetWatchedTutorial()
        {
            return TutorialUseCase.GetWatchedTutorial();
        }
    }
}
