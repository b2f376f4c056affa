/*
 * Scene controller for the wear-complete screen that limits touch input, activates events and
 * starts its presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Presentation.Presenter;
using UnityModule;
using UnityEngine;

namespace JalsaTia.Soltadex.Presentation.View.CharacterWearComplete
{
    public class Controller : Controller<Controller, CharacterWearCompletePresenter, CharacterWearCompletePresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            // Only single touches are accepted, and this is set before the presenter starts.
            Input.multiTouchEnabled = false;
            EventActivator.Instance.Activate();
            var presenter = this.GetPresenter<CharacterWearCompletePresenter>();
            presenter.Start();
        }
    }
}
