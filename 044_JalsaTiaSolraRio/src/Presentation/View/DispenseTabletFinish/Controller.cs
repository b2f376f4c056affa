/*
 * Controls the finish scene. It disables multi-touch on awake. On start it logs a show event,
 * starts the presenter's scene, and then deactivates the EventActivator singleton after the scene
 * has been started.
 */
using JalsaTia.SolraRio.Presentation.Presenter;
using JalsaTia.SolraRio.Utility;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityModule;

namespace JalsaTia.SolraRio.Presentation.View.DispenseTabletFinish
{
    public class Controller : Controller<Controller, DispenseTabletFinishPresenter, DispenseTabletFinishPresenter.Factory>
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
            Singleton<EventActivator>.Instance.Deactivate();
        }
    }
}
