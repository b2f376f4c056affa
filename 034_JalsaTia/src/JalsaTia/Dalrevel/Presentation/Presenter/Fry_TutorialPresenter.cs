/*
 * Shows and dismisses the fry tutorial overlay. StartScene plays the Show timeline. Closing plays
 * the Hide timeline and, only after that director's behaviour stops, records TutorialName as shown
 * and unloads the Fry_Tutorial scene. HasShown and Show pass straight through to
 * ShownStatusUseCase, so any name can be checked or marked, not just this tutorial's.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using Domain.UseCase;
using JalsaTia.Dalrevel.Application.Enumerate;
using static JalsaTia.Dalrevel.Data.Entity.TimelineEntity;
using JalsaTia.Dalrevel.Domain.UseCase;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Dalrevel.Presentation.Presenter
{
    public class Fry_TutorialPresenter : ITimelinePresenter<TimelineName.Fry_Tutorial, Fry_Tutorial>
    {
        /// <summary>
        /// The key written to ShownStatusUseCase when the tutorial closes. Reading HasShown with
        /// this same key tells whether it was dismissed before.
        /// </summary>
        public const string TutorialName = "FryTutorial";

        public ITimelineUseCase<TimelineName.Fry_Tutorial, Fry_Tutorial> TimelineUseCase { get; private set; }
        RoutingUseCase RoutingUseCase { get; set; }
        ShownStatusUseCase ShownStatusUseCase { get; set; }

        public string AnalyticsSceneName => "fry_tutorial";
        
        public void StartScene()
        {
            this.GetPlayableDirector(TimelineName.Fry_Tutorial.Show).Play();
        }

        public bool HasShown(string name)
        {
            return ShownStatusUseCase.HasShown(name);
        }

        public void Show(string name)
        {
            ShownStatusUseCase.Show(name);
        }

        /// <summary>
        /// Button handler. All closing work goes through CloseTutorial.
        /// </summary>
        public void OnTapButtonClose()
        {
            CloseTutorial();
        }

        void CloseTutorial()
        {
            this.GetPlayableDirector(TimelineName.Fry_Tutorial.Hide).Play();

            // The director is looked up again by the same name, and the subscription is made after
            // Play. Both the shown mark and the unload wait for the Hide timeline to stop, so the
            // tutorial counts as shown only after it has finished hiding.
            this.GetPlayableDirector(TimelineName.Fry_Tutorial.Hide).OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    ShownStatusUseCase.Show(TutorialName);
                    RoutingUseCase.UnloadScene(SceneName.Fry_Tutorial.GetFullQualifiedSceneName());
                });
        }

        /// <summary>
        /// Wires the timeline, routing and shown-status use cases. CloseTutorial needs all three.
        /// </summary>
        public class Factory : DefaultPresenterFactory<Fry_TutorialPresenter>
        {
            protected override void Initialize(Fry_TutorialPresenter instance)
            {
                base.Initialize(instance);

                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Fry_Tutorial, Fry_Tutorial>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.ShownStatusUseCase = new ShownStatusUseCase.Factory().Create();
            }
        }
    }
}
