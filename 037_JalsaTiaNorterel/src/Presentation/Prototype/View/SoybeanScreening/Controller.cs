/*
 * Prepares the soybean-screening scene after the base controller has started. It turns off
 * multitouch, activates the EventActivator singleton and then starts the scene's presenter, so
 * input settings are in place before the presenter runs.
 */
using UnityEngine;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Domain.Model;
using UnityModule;
using JalsaTia.Norterel.Presentation.Prototype.Presenter.SoybeanScreening;

namespace JalsaTia.Norterel.Presentation.Prototype.View.SoybeanScreening
{
    /// <summary>
    ///　大豆選別Scene
    /// </summary>
    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, SoybeanScreeningPresenter, SoybeanScreeningPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            ///マルチタッチ無効
            Input.multiTouchEnabled = false;

            Singleton<EventActivator>.Instance.Activate();

            this.GetPresenter().Start();
        }
    }
}
