/*
 * Sets up the title scene: after the base controller starts, it turns off multi-touch and
 * activates the shared event activator, and views in the scene reach its presenter through the
 * extension method.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Presentation.Prototype.Presenter;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Norterel.Presentation.Prototype.View.Title
{
    public class Controller : Controller<Controller, TitlePresenter, TitlePresenter.Factory>
    {
        /// <summary>
        /// It will be called when MonoBehaviour#Start is invoked.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            Input.multiTouchEnabled = false;
            Singleton<EventActivator>.Instance.Activate();
        }
    }

    public static class ViewExtension
    {
        public static TitlePresenter GetPresenter(this IView view)
        {
            // The view argument is ignored; every view gets the one presenter held by the
            // controller's static instance.
            return Controller.Instance.Presenter;
        }
    }
}
