/*
 * Exposes timeline and routing use cases for a parent screen that is loaded on top of another
 * scene, opens a fixed external web page, and unloads its own scene through routing. The Factory
 * fills both use cases when the presenter is created.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Routing.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Data.Entity;

namespace JalsaTia.Obdara.Presentation.Presenter
{
    public class TitleParentPresenter : ITimelinePresenter<TimelineName.TitleParent, TimelineEntity.TitleParent>, IParentalGateControllablePresenter
    {
        public class Factory : DefaultPresenterFactory<TitleParentPresenter>
        {
            protected override void Initialize(TitleParentPresenter instance)
            {
                base.Initialize(instance);
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.TitleParent, TimelineEntity.TitleParent>.Factory().Create();
            }
        }

        public ITimelineUseCase<TimelineName.TitleParent, TimelineEntity.TitleParent> TimelineUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }

        public void OpenExternalLinkURL()
        {
            // Hands a hard-coded address straight to Unity's Application.OpenURL, so the page
            // opens outside the app; no use case is involved.
            UnityEngine.Application.OpenURL("https://parents.example/link");
        }

        public void UnLoadScene()
        {
            // Unloads Title_Parent by its fully qualified name, undoing the additive load that the
            // title presenter performs.
            RoutingUseCase.UnloadScene(SceneName.Title_Parent.GetFullQualifiedSceneName());
        }
    }
}
