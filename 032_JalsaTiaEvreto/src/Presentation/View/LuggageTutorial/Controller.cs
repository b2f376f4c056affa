/*
 * Scene controller for the luggage tutorial, plus an extension that lets any view in this
 * namespace reach the scene's presenter through the controller singleton.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using FirebaseAnalytics = JalsaTia.Evreto.Utility.FirebaseAnalytics;

namespace JalsaTia.Evreto.Presentation.View.LuggageTutorial
{
    public class Controller : Controller<Controller, LuggageTutorialPresenter, LuggageTutorialPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            // Multi-touch is turned off so only one touch drives input in this scene.
            UnityEngine.Input.multiTouchEnabled = false;
            FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
            this.GetPresenter().StartScene();
        }
    }

    public static class ViewExtension
    {
        public static LuggageTutorialPresenter GetPresenter(this IView view)
        {
            // Every view gets the same presenter through the singleton, whichever view asks.
            return Controller.Instance.Presenter;
        }
    }
}
