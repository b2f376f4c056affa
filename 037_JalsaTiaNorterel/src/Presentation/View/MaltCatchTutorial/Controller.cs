/*
 * Starts the malt-catch tutorial scene with multi-touch off and events turned on at once, then
 * calls the presenter's StartScene. ViewExtension gives views in this namespace the tutorial
 * presenter through the controller's static Instance.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Presentation.Presenter.MaltCatch;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Norterel.Presentation.View.MaltCatchTutorial
{
    public class Controller : Controller<Controller, MaltCatchTutorialPresenter, MaltCatchTutorialPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            Input.multiTouchEnabled = false;
            Singleton<EventActivator>.Instance.Activate();
            this.GetPresenter().StartScene();
        }
    }

    public static class ViewExtension
    {
        public static MaltCatchTutorialPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, MaltCatchTutorialPresenter, MaltCatchTutorialPresenter.Factory>.Instance.Presenter;
        }
    }
}
