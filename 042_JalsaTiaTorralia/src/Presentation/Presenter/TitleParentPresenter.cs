/*
 * Backs a parent-facing scene that is loaded on top of the title. The factory provides routing and
 * timeline use cases. The back button starts enabled and unloads this scene by name. A second
 * button opens a fixed external address through the platform. StartScene and Initialize do nothing
 * here.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using UnityEngine;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using JalsaTia.Torralia.Data.Entity;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torralia.Application;

namespace JalsaTia.Torralia.Presentation.Presenter
{
  public class TitleParentPresenter :
    IBackButtonPresenter,
    IParentalGateControllablePresenter,
    ITimelinePresenter<TimelineName.TitleParent, TimelineEntity.TitleParent>,
    IFirebaseAnalyticsPresenter
  {
    // ---------------------------------------------------------------------
    // Constant

    /// <summary>
    /// 外部リンク先URL.
    /// </summary>
    private const string EXTERNAL_LINK_URL = "https://ad-tracker.example/r/p?md=0";

    // ---------------------------------------------------------------------
    // Implementation of IFirebasePresenter

    public string AnalyticsSceneName => "title_parent";

    // ---------------------------------------------------------------------
    // Implementation of IBackButtonPresenter

    /// <inheritdoc />
    public bool ButtonBackEnabled { get; set; } = true;

    /// <summary>
    /// Used only to unload this scene; the title screen watches that unload to re-enable its own
    /// buttons.
    /// </summary>
    public IRoutingUseCase RoutingUseCase { get; private set; }

    public ITimelineUseCase<TimelineName.TitleParent, TimelineEntity.TitleParent> TimelineUseCase { get; private set; }


    public class Factory : DefaultPresenterFactory<TitleParentPresenter>
    {
      protected override void Initialize(TitleParentPresenter instance)
      {
        // Base initialisation runs first, then both use cases are set before the empty Initialize
        // call.
        base.Initialize(instance);

        instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
        instance.TimelineUseCase = new TimelineUseCase<
          TimelineName.TitleParent,
          TimelineEntity.TitleParent>.Factory().Create();

        instance.Initialize();
      }
    }

    private void Initialize()
    {
    }

    public void StartScene()
    {
    }

    /// <summary>
    /// Unloads the scene instead of transitioning, because it was loaded additively and the title
    /// scene stays underneath.
    /// </summary>
    public void OnTapButtonBack()
    {
      // シーンを閉じる。
      this.RoutingUseCase.UnloadScene(SceneName.Title_Parent);
    }

    /// <summary>
    /// The URL is handed to the platform, and this scene stays loaded while it is open.
    /// </summary>
    public void OnTapButtonExternalLink()
    {
      // 外部リンク先を開く。
      UnityEngine.Application.OpenURL(EXTERNAL_LINK_URL);
    }
  }
}
