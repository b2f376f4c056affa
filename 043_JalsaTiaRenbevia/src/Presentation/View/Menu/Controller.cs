/*
 * Menu scene controller bound to MenuPresenter; on start it runs the base setup first, then
 * activates the EventActivator singleton.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Presentation.Presenter;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Renbevia.Presentation.View.Menu
{
    public class Controller : Controller<Controller, MenuPresenter, MenuPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            UnityModule.Singleton<EventActivator>.Instance.Activate();
        }
    }
}
