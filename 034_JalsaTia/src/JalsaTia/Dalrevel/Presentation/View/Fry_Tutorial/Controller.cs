/*
 * Scene controller for the fry tutorial. On start it runs the base start, logs a show event under
 * the presenter's scene name, then starts the scene. The extension lets any view in this namespace
 * reach that same presenter.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Dalrevel.Presentation.Presenter;


namespace JalsaTia.Dalrevel.Presentation.View.Fry_Tutorial
{
    /// <summary>
    /// [instance] fry_tutorial
    /// <summary>
    public class Controller : Controller<Controller, Fry_TutorialPresenter, Fry_TutorialPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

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
        public static Fry_TutorialPresenter GetPresenter ( this IView view )
        {
            // Reads the presenter from the controller's static Instance, so that controller must
            // be alive whenever a view calls this.
            return Controller<Controller, Fry_TutorialPresenter, Fry_TutorialPresenter.Factory>.Instance.Presenter;
        }
    }
}
