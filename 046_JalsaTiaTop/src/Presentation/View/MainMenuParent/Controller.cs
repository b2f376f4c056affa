/*
 * Scene controller for the main menu parent screen. It logs a show event and calls the
 * EventActivator singleton's Activate both on start and after destruction. ViewExtension lets
 * views here reach the MainMenuParentPresenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Top.Presentation.Presenter;
using UnityModule;

namespace JalsaTia.Top.Presentation.View.MainMenuParent
{
    /// <summary>View層へ通知を行うコントローラー</summary>
    public class Controller : Controller<Controller, MainMenuParentPresenter, MainMenuParentPresenter.Factory>
    {
        protected override void Start()
        {
            Utility.FirebaseAnalytics.Instance.LogEventShow("main_menu_parent");
            Singleton<EventActivator>.Instance.Activate();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Singleton<EventActivator>.Instance.Activate();
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// The view argument is not used, and the presenter comes only from Controller.Instance.
        /// </summary>
        public static MainMenuParentPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.GetPresenter<MainMenuParentPresenter>();
        }
    }
}
