/*
 * Controls the tablet dispensing scene. On awake it turns off multi-touch so a single finger
 * drives dragging. On start it logs a scene-show analytics event and tells the presenter to start
 * the scene.
 */
using JalsaTia.SolraRio.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using UnityEngine;

namespace JalsaTia.SolraRio.Presentation.View.DispenseTablet
{
    public class Controller : Controller<Controller, DispenseTabletPresenter, DispenseTabletPresenter.Factory>
    {
        protected override void OnAwake()
        {
            base.OnAwake();
            Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            base.OnStart();
            SolraRio.Utility.FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
            this.GetPresenter().StartScene();
        }
    }
}
