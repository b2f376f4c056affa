/*
 * Sets up the finish scene by turning off multitouch and activating event handling. Unlike the
 * other controllers, it never calls Load or Start on its presenter.
 */
using JalsaTia.Soltadex.Presentation.Presenter;
using UnityEngine;
using UnityModule;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Soltadex.Presentation.View.Finish
{
    public class Controller : Controller<Controller, FinishPresenter, FinishPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            Input.multiTouchEnabled = false;
            EventActivator.Instance.Activate();
        }
    }
}
