/*
 * Starts the parent scene. OnAwake turns multi-touch off before OnStart runs. OnStart activates
 * the event activator and then asks the presenter to start the scene.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Presentation.Presenter;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Renbevia.Presentation.View.TitleParent
{
    public class Controller : Controller<Controller, TitleParentPresenter, TitleParentPresenter.Factory>
    {
        protected override void OnAwake()
        {
            base.OnAwake();
            
            // 1点のみ押下可能にする
            Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            base.OnStart();

            EventActivator.Instance.Activate();

            this.GetPresenter().StartScene();
        }
    }
}
