/*
 * Starts the centrifugation tutorial scene: after base startup it turns off multi-touch, activates
 * input events at once and asks the presenter to start the scene; views get this presenter through
 * the extension method.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Presentation.Presenter.Centrifugation;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Norterel.Presentation.View.CentrifugationTutorial
{
    public class Controller : Controller<Controller, CentrifugationTutorialPresenter, CentrifugationTutorialPresenter.Factory>
    {
        /// <summary>
        /// It will be called when MonoBehaviour#Start is invoked.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            Input.multiTouchEnabled = false;
            // Input is enabled immediately here rather than waiting for any timer event.
            Singleton<EventActivator>.Instance.Activate();

            this.GetPresenter()
                .StartScene();
        }
    }

    public static class ViewExtension
    {
        public static CentrifugationTutorialPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
