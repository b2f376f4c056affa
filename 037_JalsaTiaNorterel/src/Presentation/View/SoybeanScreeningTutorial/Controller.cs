/*
 * Starts the soybean-screening tutorial scene with multi-touch off and events turned on straight
 * away, then hands control to the presenter's StartScene. ViewExtension gives any IView in this
 * namespace the tutorial presenter through the controller's static Instance, so views reach it
 * without holding a reference of their own.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.View;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Presentation.Presenter.SoybeanScreening;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Norterel.Presentation.View.SoybeanScreeningTutorial
{
    public class Controller : Controller<Controller, SoybeanScreeningTutorialPresenter, SoybeanScreeningTutorialPresenter.Factory>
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
        public static SoybeanScreeningTutorialPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, SoybeanScreeningTutorialPresenter, SoybeanScreeningTutorialPresenter.Factory>.Instance.Presenter;
        }
    }
}
