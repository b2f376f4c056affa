/*
 * Starts the menu scene. It turns off multi-touch, turns events on, sets the pitch to 1 and plays
 * the main music. ViewExtension gives every IView in this namespace the MenuPresenter through the
 * controller's static Instance, so views can reach it without holding a reference.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Presentation.Presenter;
using UnityEngine;
using UnityModule;
using CAFU.Music.Presentation.Presenter;

namespace JalsaTia.Norterel.Presentation.View.Menu
{
    public class Controller : Controller<Controller, MenuPresenter, MenuPresenter.Factory>
    {

        protected override void OnStart()
        {
            base.OnStart();
            Input.multiTouchEnabled = false;
            Singleton<EventActivator>.Instance.Activate();
            this.GetPresenter().SetPitch(1);
            this.GetPresenter().PlayMusic(Norterel.Application.MusicName.Main);
        }
    }

    public static class ViewExtension
    {
        public static MenuPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, MenuPresenter, MenuPresenter.Factory>.Instance.Presenter;
        }
    }
}
