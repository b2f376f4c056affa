/*
 * Presenter for the parental title scene that logs and opens an external link, plays the scene's
 * Hide timeline and unloads the scene. Its Factory sets up only the timeline and routing use
 * cases. Hiding and unloading are separate calls, so a caller that needs both must make both.
 */
using CAFU.Core.ConstantVariable;
using CAFU.Core.Extension;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using static JalsaTia.Elnotra.Data.Entity.TimelineEntity;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Utility;
using UnityEngine;

namespace JalsaTia.Elnotra.Presentation.Presenter
{
    public class TitleParentPresenter : ITimelinePresenter<TimelineName.TitleParent, TitleParent>, IParentalGateControllablePresenter
    {
        public ITimelineUseCase<TimelineName.TitleParent, TitleParent> TimelineUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }

        // 外部リンク情報格納用の定数
        const string EXTERNAL_LINK_URL = "https://www.kids-apps.example/";

        public class Factory : DefaultPresenterFactory<TitleParentPresenter>
        {
            protected override void Initialize(TitleParentPresenter instance)
            {
                base.Initialize(instance);

                instance.TimelineUseCase = new TimelineUseCase<TimelineName.TitleParent, TitleParent>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
            }
        }

        /// <summary>
        /// 外部リンクURLを開くメソッド
        /// </summary>
        public void OpenExternalLinkURL()
        {
            // Logs a show event under title_parent and external_link, with the link as its url
            // parameter. This happens before Application.OpenURL is called, so the event is sent
            // first.
            FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventShow<string>("title_parent", "external_link", new FirebaseAnalytics<Utility.FirebaseAnalytics>.Parameter("url", EXTERNAL_LINK_URL));
            Application.OpenURL(EXTERNAL_LINK_URL);
        }

        public void PlayHideTimeline()
        {
            // Starts the Hide director only; the scene stays loaded until UnloadTitleParentScene
            // is called.
            this.GetPlayableDirector(TimelineName.TitleParent.Hide).Play();
        }

        public void UnloadTitleParentScene()
        {
            // Unloads the Title_Parent scene by its full name through the routing use case.
            RoutingUseCase.UnloadScene(SceneName.Title_Parent.GetFullQualifiedSceneName());
        }
    }
}
