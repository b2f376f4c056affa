/*
 * Intestine scene controller that runs the base start-up, disables multi-touch, activates the
 * shared EventActivator, and then calls Start on the intestine presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Presentation.Prototype.Presenter;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.Prototype.View.Intestine
{
    public class Controller : Controller<Controller, PrototypeIntestinePresenter, PrototypeIntestinePresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            Input.multiTouchEnabled = false;
            Singleton<EventActivator>.Instance.Activate();

            this.GetPresenter<PrototypeIntestinePresenter>().Start();
        }
    }
}
