/*
 * Entry point for the menu scene. On start it turns off multi-touch, activates the shared
 * EventActivator, then has MenuPresenter load before starting it.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Presentation.Presenter;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.View.Menu
{
    public class Controller : Controller<Controller, MenuPresenter, MenuPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            Input.multiTouchEnabled = false;

            Singleton<EventActivator>.Instance.Activate();

            var presenter = this.GetPresenter<MenuPresenter>();
            // Load runs before Start, the same order as the other scene controllers.
            presenter.Load();
            presenter.Start();
        }
    }
}
