/*
 * Scene controller for the menu. On start it runs the base start, turns off multi-touch, logs a
 * show event under the presenter's scene name, then starts the scene. Its extension hands every
 * view in this namespace the same presenter.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Dalrevel.Presentation.Presenter;


namespace JalsaTia.Dalrevel.Presentation.View.Menu
{
    /// <summary>
    /// [instance] menu
    /// <summary>
    public class Controller : Controller<Controller, MenuPresenter, MenuPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            // With multi-touch off, Unity processes one touch at a time, so two menu buttons
            // cannot receive presses together.
            Input.multiTouchEnabled = false;

            {
                JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventShow(this.GetPresenter ().AnalyticsSceneName);
            }

            this.GetPresenter().StartScene();
        }        
    }


    /// <summary>
    /// Extend IVEW to get access to the presenter.
    /// <summary>
    public static class ViewExtension
    {
        public static MenuPresenter GetPresenter ( this IView view )
        {
            // Depends on the controller's static Instance being set when a view asks for the
            // presenter.
            return Controller<Controller, MenuPresenter, MenuPresenter.Factory>.Instance.Presenter;
        }
    }
}
