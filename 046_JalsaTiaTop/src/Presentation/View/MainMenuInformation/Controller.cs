/*
 * Controller for the information screen, binding its presenter and factory through the generic
 * base. On destroy it runs the base cleanup first, then EventActivator.Activate. ViewExtension
 * routes GetPresenter to this controller's presenter.
 */
using UniRx;
using UnityModule;
using CAFU.Core.Presentation.View;
using UnityEngine.SceneManagement;

namespace JalsaTia.Top.Presentation.View.MainMenuInformation
{
    public class Controller : Controller<Controller, Presenter.MainMenuInformationPresenter, Presenter.MainMenuInformationPresenter.Factory>
    {
        protected override void OnDestroy()
        {
            base.OnDestroy();

            Singleton<EventActivator>.Instance.Activate();
        }
    }

    public static class ViewExtension
    {
        public static Presenter.MainMenuInformationPresenter GetPresenter(this IView view)
           => Controller.Instance.GetPresenter<Presenter.MainMenuInformationPresenter>();
    }
}
