/*
 * Debug menu scene controller that runs the base start-up, turns off multi-touch and activates the
 * shared EventActivator, without calling anything further on its presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Presentation.Prototype.Presenter;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.Prototype.View.DebugMenu
{
    public class Controller : Controller<Controller, DebugMenuPresenter, DebugMenuPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            Input.multiTouchEnabled = false;
            Singleton<EventActivator>.Instance.Activate();
        }
    }
}
