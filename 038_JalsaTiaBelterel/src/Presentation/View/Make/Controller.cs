/*
 * Sets up the make scene. On awake it turns off multi-touch, and on start it logs the scene show,
 * deactivates event handling and starts the scene through the presenter. ViewExtension lets every
 * view in this namespace reach that presenter through the Controller singleton.
 */
using JalsaTia.Belterel.Application;
using JalsaTia.Belterel.Presentation.Presenter;
using JalsaTia.Belterel.Data.Entity;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using TimelineName = JalsaTia.Belterel.Application.Enumerate.TimelineName;
using CAFU.Timeline.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Belterel.Presentation.View.Make
{
    public class Controller : Controller<Controller, MakePresenter, MakePresenter.Factory>
    {
        protected override void OnAwake()
        {
            base.OnAwake();

            Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow(Presenter.AnalyticsSceneName);

            // Input stays off until a later Activate call, such as the one made by Guide or
            // MakeBoxScrollView.
            EventActivator.Instance.Deactivate();

            Presenter.StartScene();
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// The view argument is ignored because the presenter comes from Controller.Instance, so
        /// that instance must exist before any view calls this.
        /// </summary>
        public static MakePresenter GetPresenter(this IView view) => Controller.Instance.Presenter;
    }
}
