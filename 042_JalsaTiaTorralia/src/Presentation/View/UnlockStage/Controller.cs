/*
 * Controller for the unlock stage scene. Awake turns off multi-touch. Start logs a show event
 * under the presenter's scene name, deactivates the EventActivator singleton, then starts the
 * presenter's scene. ViewExtension gives every view here, such as ButtonStage, this scene's
 * presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Presentation.Presenter;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Torralia.Presentation.View.UnlockStage
{
    public class Controller : Controller<Controller, UnlockStagePresenter, UnlockStagePresenter.Factory>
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
            
            Singleton<EventActivator>.Instance.Deactivate();
            
            this.GetPresenter().StartScene();
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// Each view resolves the presenter through the controller's static Instance, not through
        /// its own reference.
        /// </summary>
        public static UnlockStagePresenter GetPresenter(this IView view)
        {
            return Controller<Controller, UnlockStagePresenter, UnlockStagePresenter.Factory>.Instance.Presenter;
        }
    }
}
