/*
 * Scene controller for the main menu, binding MainMenuPresenter and its factory through the
 * generic Controller base. Start logs a menu-show analytics event. EventActivator.Activate is
 * called on start, on destroy and whenever the app regains focus. ViewExtension lets any view
 * reach the presenter through the static Controller.Instance.
 */
using UniRx;
using UnityModule;
using CAFU.Core.Presentation.View;
using UnityEngine.SceneManagement;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Top.Utility;

namespace JalsaTia.Top.Presentation.View.MainMenu
{
    public class Controller : Controller<Controller, Presenter.MainMenuPresenter, Presenter.MainMenuPresenter.Factory>
    {
        protected override void Start()
        {
            // メニューが表示された
            FirebaseAnalytics<JalsaTia.Top.Utility.FirebaseAnalytics>.Instance.LogEventShow("main_menu");

            Singleton<EventActivator>.Instance.Activate();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            Singleton<EventActivator>.Instance.Activate();
        }

        /// <summary>
        /// Only regaining focus reactivates events; losing focus does nothing.
        /// </summary>
        void OnApplicationFocus(bool hasFocus)
        {
            if (hasFocus)
            {
                Singleton<EventActivator>.Instance.Activate();
            }
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// Every view in this namespace resolves to the same presenter held by the single
        /// Controller instance.
        /// </summary>
        public static Presenter.MainMenuPresenter GetPresenter(this IView view)
           => Controller.Instance.GetPresenter<Presenter.MainMenuPresenter>();
    }
}
