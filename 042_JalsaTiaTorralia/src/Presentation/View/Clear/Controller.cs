/*
 * Scene controller for the clear screen. On awake it turns off multi-touch. On start it logs a
 * screen-show analytics event under the presenter's scene name, deactivates the event activator
 * and starts the scene. ViewExtension lets views in this namespace get the presenter held by the
 * controller.
 */
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torralia.Application;
using CAFU.Core.Presentation.View;
using JalsaTia.Torralia.Presentation.Presenter;

namespace JalsaTia.Torralia.Presentation.View.Clear
{
    public class Controller : Controller<Controller, ClearPresenter, ClearPresenter.Factory>
    {
        protected override void OnAwake()
        {
            base.OnAwake();

            // マルチタッチを無効にする
            UnityEngine.Input.multiTouchEnabled = false; 
        }

        protected override void OnStart()
        {
            base.OnStart();
            
            // Logs the show event before the scene starts, using the presenter's
            // AnalyticsSceneName.
            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventShow(Presenter.AnalyticsSceneName);
            // Deactivates the global event activator before the scene begins.
            UnityModule.EventActivator.Instance.Deactivate();
            Presenter.StartScene();
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// Ignores its view argument and always returns the presenter of the single controller
        /// instance.
        /// </summary>
        public static ClearPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, ClearPresenter, ClearPresenter.Factory>.Instance.Presenter;
        }
    }
}
