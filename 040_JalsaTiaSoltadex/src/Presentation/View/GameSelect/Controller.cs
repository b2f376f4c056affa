/*
 * Starts the game select scene by turning off multitouch, activating event handling, then loading
 * and starting the presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Presentation.Presenter;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.View.GameSelect
{
    public class Controller : Controller<Controller, GameSelectPresenter, GameSelectPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            Input.multiTouchEnabled = false;
            EventActivator.Instance.Activate();

            var presenter = this.GetPresenter<GameSelectPresenter>();

            presenter.Load();
            presenter.Start();
        }
    }
}
