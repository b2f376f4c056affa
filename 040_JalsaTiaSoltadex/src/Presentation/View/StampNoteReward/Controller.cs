/*
 * Entry point for the stamp note reward scene. It turns off multi-touch, activates the shared
 * EventActivator and starts StampNoteRewardPresenter without calling Load first.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Presentation.Presenter;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.View.StampNoteReward
{
    public class Controller : Controller<Controller, StampNoteRewardPresenter, StampNoteRewardPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            Input.multiTouchEnabled = false;

            Singleton<EventActivator>.Instance.Activate();

            var presenter = this.GetPresenter<StampNoteRewardPresenter>();
            presenter.Start();
        }
    }
}
