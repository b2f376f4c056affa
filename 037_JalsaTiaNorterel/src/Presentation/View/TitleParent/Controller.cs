/*
 * Starts the parent title scene with multi-touch off and activates the EventActivator at once,
 * unlike the title scene, which waits for its intro timeline.
 */
using UnityModule;
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Presentation.Presenter;

namespace JalsaTia.Norterel.Presentation.View.TitleParent
{
    public class Controller : Controller<Controller, TitleParentPresenter, TitleParentPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            UnityEngine.Input.multiTouchEnabled = false;
            Singleton<UnityModule.EventActivator>.Instance.Activate();
        }
    }
}
