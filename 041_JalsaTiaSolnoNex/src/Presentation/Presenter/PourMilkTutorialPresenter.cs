using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Data.Entity;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using static JalsaTia.SolnoNex.Data.Entity.TimelineEntity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;

namespace JalsaTia.SolnoNex.Presentation.Presenter
{
    /// <summary>
    /// Presenter of PourMilk Tutorial
    /// </summary>
    public class PourMilkTutorialPresenter : ITimelinePresenter<TimelineName.PourMilkTutorial, PourMilkTutorial>
    {
        /// <summary>
        /// Getter of UseCase of Timeline
        /// </summary>
        public ITimelineUseCase<TimelineName.PourMilkTutorial, PourMilkTutorial> TimelineUseCase { get; private set; }

        /// <summary>
        /// Getter and Setter of UseCase of Routing
        /// </summary>
        private RoutingUseCase RoutingUseCase { get; set; }

        /// <summary>
        /// Unload scene
        /// </summary>
        public void UnloadScene()
        {
            // The hide timeline does not unload the scene by itself; this is the call that removes
            // the tutorial so the pour milk scene underneath stays loaded.
            RoutingUseCase.UnloadScene(SceneName.PourMilk_Tutorial.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Called at clicking button close
        /// </summary>
        public void OnClickButtonClose()
        {
            // Play hide timeline
            this.GetPlayableDirector(TimelineName.PourMilkTutorial.Hide).Play();
        }

        /// <summary>
        /// Initialize
        /// </summary>
        private void Initialize()
        {
            // Activate event when the show timeline of Tutorial has stopped
            this.GetPlayableDirector(TimelineName.PourMilkTutorial.Show).OnBehaviourStopAsObservable().Subscribe(_ =>
            {
                // Input stays blocked while the show timeline plays; activating only when it stops
                // keeps a child from tapping close before the tutorial is fully shown.
                Singleton<EventActivator>.Instance.Activate();
            });
        }

        /// <summary>
        /// Factory of PourMilkTutorialPresenter
        /// </summary>
        public class Factory : DefaultPresenterFactory<PourMilkTutorialPresenter>
        {
            // Called at initializing
            protected override void Initialize(PourMilkTutorialPresenter instance)
            {
                base.Initialize(instance);

                // Initialize instance
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.PourMilkTutorial, PourMilkTutorial>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();

                // Must run after the use cases are assigned, because it subscribes to the show
                // timeline through the timeline use case.
                instance.Initialize();
            }
        }
    }
}
