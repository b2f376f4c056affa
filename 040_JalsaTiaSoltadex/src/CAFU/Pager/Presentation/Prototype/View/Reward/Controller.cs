/*
 * Scene controller that runs the base start-up, turns off multi-touch, activates the shared
 * EventActivator, and then starts the presenter returned by GetPresenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Presentation.Prototype.Presenter;
using UnityEngine;
using UnityModule;

namespace CAFU.Pager.Presentation.Prototype.View.Reward
{
    public class Controller : Controller<Controller, PrototypeIntestinePresenter, PrototypeIntestinePresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            // Only single touches are delivered to this scene's views.
            Input.multiTouchEnabled = false;
            Singleton<EventActivator>.Instance.Activate();

            this.GetPresenter<PrototypeIntestinePresenter>().Start();
        }
    }
}
