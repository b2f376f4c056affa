/*
 * Presenter for the additively loaded parent-area scene that sits over the title. It opens an
 * external page and closes itself by playing the Hide timeline, and it unloads its own scene
 * through routing once that timeline stops. The factory supplies the routing and timeline use
 * cases.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Data.Entity;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Velnedex.Domain.Enumerates;
using static JalsaTia.Velnedex.Domain.Enumerates.Common.TimelineName;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Playables;
using TitleParentTimelineEntity = JalsaTia.Velnedex.Data.Entity.Common.TimelineEntity.TitleParent;

namespace JalsaTia.Velnedex.Presentation.Presenter
{
    public class TitleParentPresenter : ITimelinePresenter<TitleParent, TitleParentTimelineEntity>, IParentalGateControllablePresenter
    {
        private const string EXTERNAL_LINK_URL = "https://info.example/link";

        public ITimelineUseCase<TitleParent, TitleParentTimelineEntity> TimelineUseCase { get; private set; }

        public IRoutingUseCase RoutingUseCase { get; private set; }

        public void OpenExternalLinkURL()
        {
            // Application.OpenURL hands the address to the platform, which opens it outside the
            // app.
            Application.OpenURL(EXTERNAL_LINK_URL);
        }

        public void UnLoadScene()
        {
            // The director for the Hide timeline comes from the timeline use case by way of the
            // ITimelinePresenter extension.
            var playableDirector = this.GetPlayableDirector(TitleParent.Hide);
            // The subscription is made before playback, and First() limits it to one stop
            // notification, so the scene is unloaded a single time.
            playableDirector.OnBehaviourStopAsObservable().First().Subscribe(_ =>
            {
                RoutingUseCase.UnloadScene(SceneName.Title_Parent.GetFullQualifiedSceneName());
            });
            // Stopping before Play restarts the Hide timeline from its beginning even if it was
            // already playing.
            playableDirector.Stop();
            playableDirector.Play();
        }

        public string AnalyticsSceneName => "title_parent";

        public class Factory : DefaultPresenterFactory<TitleParentPresenter>
        {
            protected override void Initialize(TitleParentPresenter instance)
            {
                base.Initialize(instance);
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TitleParent, TitleParentTimelineEntity>.Factory().Create();
            }
        }
    }
}
