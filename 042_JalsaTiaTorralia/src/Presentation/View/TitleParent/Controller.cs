/*
 * Controller for the title parent scene. Awake turns off multi-touch. Start logs a show event
 * under the presenter's scene name, activates the EventActivator singleton, then starts the
 * presenter's scene. ViewExtension lets any view in this namespace reach this controller's
 * presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Presentation.Presenter;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Torralia.Presentation.View.TitleParent
{
    public class Controller : Controller<Controller, TitleParentPresenter, TitleParentPresenter.Factory>
    {
        protected override void OnAwake()
        {
            base.OnAwake();

            Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
            
            // Activated here, while the unlock menu and unlock stage controllers deactivate it.
            Singleton<EventActivator>.Instance.Activate();
            
            this.GetPresenter().StartScene();
        }
    }

    public static class ViewExtension
    {
        public static TitleParentPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, TitleParentPresenter, TitleParentPresenter.Factory>.Instance.Presenter;
        }
    }
}
