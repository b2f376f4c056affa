/*
 * Stamp note scene controller that runs the base start-up, disables multi-touch, activates the
 * shared EventActivator and calls Load on the stamp note presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Presentation.Prototype.Presenter;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.Prototype.View.StampNote
{
    public class Controller : Controller<Controller, PrototypeStampNotePresenter, PrototypeStampNotePresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            Input.multiTouchEnabled = false;
            Singleton<EventActivator>.Instance.Activate();

            this.GetPresenter<PrototypeStampNotePresenter>().Load();
        }
    }
}
