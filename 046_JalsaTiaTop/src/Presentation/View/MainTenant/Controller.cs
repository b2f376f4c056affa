/*
 * Scene controller for the Level2 tenant screen. It logs a show event and calls the EventActivator
 * singleton's Activate on start, after destruction and whenever the app regains focus.
 * ViewExtension lets views here reach the MainTenantPresenter through Controller.Instance.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Top.Presentation.Presenter;
using UnityModule;

namespace JalsaTia.Top.Presentation.View.MainTenant
{
    /// <summary>View層へ通知を行うコントローラー</summary>
    public class Controller : Controller<Controller, MainTenantPresenter, MainTenantPresenter.Factory>
    {
        protected override void Start()
        {
            Utility.FirebaseAnalytics.Instance.LogEventShow("main_tenant");
            Singleton<EventActivator>.Instance.Activate();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Singleton<EventActivator>.Instance.Activate();
        }

        /// <summary>
        /// Unity calls this on every focus change, and losing focus does nothing here.
        /// </summary>
        private void OnApplicationFocus(bool hasFocus)
        {
            if (hasFocus) Singleton<EventActivator>.Instance.Activate();
        }
    }

    public static class ViewExtension
    {
        public static MainTenantPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.GetPresenter<MainTenantPresenter>();
        }
    }
}
