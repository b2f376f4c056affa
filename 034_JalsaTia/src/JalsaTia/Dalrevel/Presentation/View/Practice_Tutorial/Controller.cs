/*
 * Scene controller for the practice tutorial. On start it runs the base start, then starts the
 * scene through the presenter. Its extension gives the views in this namespace that same presenter
 * through the controller's static Instance.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Dalrevel.Presentation.Presenter;


namespace JalsaTia.Dalrevel.Presentation.View.Practice_Tutorial
{
    /// <summary>
    /// [instance] practice_tutorial
    /// <summary>
    public class Controller : Controller<Controller, Practice_TutorialPresenter, Practice_TutorialPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            this.GetPresenter().StartScene();
        }        
    }


    /// <summary>
    /// Extend IVEW to get access to the presenter.
    /// <summary>
    public static class ViewExtension
    {
        public static Practice_TutorialPresenter GetPresenter ( this IView view )
        {
            return Controller<Controller, Practice_TutorialPresenter, Practice_TutorialPresenter.Factory>.Instance.Presenter;
        }
    }
}
