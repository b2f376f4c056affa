/*
 * Controller for the inquiry screen, binding its presenter and factory through the generic base.
 * On destroy it runs the base cleanup, then EventActivator.Activate. ViewExtension routes
 * GetPresenter here.
 */
using UniRx;
using UnityModule;
using CAFU.Core.Presentation.View;
using UnityEngine.SceneManagement;

namespace JalsaTia.Top.Presentation.View.MainMenuInquiry
{
    public class Controller : Controller<Controller, Presenter.MainMenuInquiryPresenter, Presenter.MainMenuInquiryPresenter.Factory>
    {
        protected override void OnDestroy()
        {
            base.OnDestroy();

            Singleton<EventActivator>.Instance.Activate();
        }
    }

    public static class ViewExtension
    {
        public static Presenter.MainMenuInquiryPresenter GetPresenter(this IView view)
           => Controller.Instance.GetPresenter<Presenter.MainMenuInquiryPresenter>();
    }
}
