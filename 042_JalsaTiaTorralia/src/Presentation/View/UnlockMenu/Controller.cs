/*
 * Controller for the unlock menu scene. Awake turns off multi-touch. Start logs a show event under
 * the presenter's scene name, deactivates the EventActivator singleton, then starts the
 * presenter's scene. ViewExtension gives every view in this namespace, including ButtonGame and
 * ButtonGames, this scene's presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Presentation.Presenter;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Torralia.Presentation.View.UnlockMenu
{
    public class Controller : Controller<Controller, UnlockMenuPresenter, UnlockMenuPresenter.Factory>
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
            
            // Deactivated before StartScene, while the title parent controller activates it.
            Singleton<EventActivator>.Instance.Deactivate();
            
            this.GetPresenter().StartScene();
        }
    }

    public static class ViewExtension
    {
        public static UnlockMenuPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, UnlockMenuPresenter, UnlockMenuPresenter.Factory>.Instance.Presenter;
        }
    }
}
