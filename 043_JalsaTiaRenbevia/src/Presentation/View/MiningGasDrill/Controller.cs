/*
 * Controller for the drilling scene bound to MiningGasDrillPresenter; OnStart adds nothing to the
 * base, and the scene's flow is driven from Drill through the presenter's timelines.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.View;
using static JalsaTia.Renbevia.Application.Enumerates.TimelineName;
using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
using JalsaTia.Renbevia.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.Renbevia.Presentation.View.MiningGasDrill
{
    public class Controller : Controller<Controller, MiningGasDrillPresenter, MiningGasDrillPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
        }
    }
}
