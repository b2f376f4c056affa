/*
 * Prepares the malt-catch scene after the base controller has started. It turns off multitouch,
 * activates the EventActivator singleton and then starts the scene's presenter, so input settings
 * are in place before the presenter runs.
 */
using UnityEngine;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Presentation.Prototype.Presenter.MaltCatch;
using JalsaTia.Norterel.Domain.Model;
using UnityModule;

namespace JalsaTia.Norterel.Presentation.Prototype.View.MaltCatch
{
    /// <summary>
    /// 麦芽掴み取りScene
    /// </summary>
    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, MaltCatchPresenter, MaltCatchPresenter.Factory>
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
