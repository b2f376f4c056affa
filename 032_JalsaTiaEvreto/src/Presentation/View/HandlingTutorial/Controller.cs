/*
 * Controller for the Handling tutorial scene. It turns off multi-touch, logs a screen-show event
 * and starts the scene, with no music call, unlike the Handling controller. This namespace's
 * ViewExtension resolves GetPresenter to HandlingTutorialPresenter, so views here get that
 * presenter under the same method name.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Evreto.Utility;
using UnityEngine;

namespace JalsaTia.Evreto.Presentation.View.HandlingTutorial
{
    public class Controller : Controller<Controller, HandlingTutorialPresenter, HandlingTutorialPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            Input.multiTouchEnabled = false;
            FirebaseAnalytics<global::JalsaTia.Evreto.Utility.FirebaseAnalytics>.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
            this.GetPresenter().StartScene();
        }
    }
    
    public static class ViewExtension
    {
        public static HandlingTutorialPresenter GetPresenter(this IView view)
        => Controller.Instance.Presenter;
    }
}
