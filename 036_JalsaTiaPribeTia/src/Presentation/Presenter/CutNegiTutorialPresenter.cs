/*
 * Runs the negi tutorial overlay. The close button records that the tutorial was watched and plays
 * the Hide timeline. UnloadScene removes the additive tutorial scene, which is the event
 * CutNegiPresenter's unload stream waits for. GetWatchedTutorial reads the recorded flag back
 * through the same TutorialUseCase.
 */
using System.Runtime.CompilerServices;
using CAFU.Core.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Data.Entity;
using JalsaTia.PribeTia.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;

namespace JalsaTia.PribeTia.Presentation.Presenter
{
    public class CutNegiTutorialPresenter : ITimelinePresenter<TimelineName.CutNegiTutorial,TimelineEntity.CutNegiTutorial>
    {
        public CAFU.Timeline.Domain.UseCase.ITimelineUseCase<TimelineName.CutNegiTutorial, TimelineEntity.CutNegiTutorial> TimelineUseCase { get; private set; }
        private CAFU.Routing.Domain.UseCase.RoutingUseCase RoutingUseCase { get; set; }
        private TutorialUseCase TutorialUseCase { get; set; }

        public string AnalyticsSceneName { get { return "negi_tutorial"; } }
        
        public void UnloadScene()
        {
            // Uses the same full scene name that CutNegiPresenter.Tutorial loads additively, so
            // only the overlay is removed and the game scene stays loaded.
            this.RoutingUseCase.UnloadScene(SceneName.CutNegi_Tutorial.GetFullQualifiedSceneName());
        }

        public void OnClickButtonClose()
        {
            // The watched flag is set before the Hide timeline starts playing.
            this.TutorialUseCase.SetWatchedNegiTutorial();
            this.GetPlayableDirector(TimelineName.CutNegiTutorial.Hide).Play();
        }

        public bool GetWatchedTutorial()
        {
            return this.TutorialUseCase.GetWatchedNegiTutorial();
        }
        
        public class Factory : DefaultPresenterFactory<CutNegiTutorialPresenter>
        {
            /// <summary>
            /// This class has no Initialize method, so the factory only assigns the three use
            /// cases.
            /// </summary>
            protected override void Initialize(CutNegiTutorialPresenter instance)
            {
                base.Initialize(instance);
                
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.CutNegiTutorial, TimelineEntity.CutNegiTutorial>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TutorialUseCase = new TutorialUseCase.Factory().Create();
            }
        }
    }
}
