/*
 * Entry point for the result scene. It turns off multi-touch, activates the shared EventActivator,
 * then loads and starts ResultPresenter in that order.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Presentation.Presenter;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.View.Result
{
    public class Controller : Controller<Controller, ResultPresenter, ResultPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            // With multi-touch off, Unity tracks only one touch at a time.
            Input.multiTouchEnabled = false;

            Singleton<EventActivator>.Instance.Activate();

            var presenter = this.GetPresenter<ResultPresenter>();
            presenter.Load();
            presenter.Start();
        }
    }
}
