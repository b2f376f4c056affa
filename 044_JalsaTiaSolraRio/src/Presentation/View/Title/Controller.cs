/*
 * Title-scene controller and its GetPresenter extension. On start it logs a show event, registers
 * and loads the title advertisement, then starts the scene.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Extra.Setting;
using JalsaTia.SolraRio.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.SolraRio.Utility;

namespace JalsaTia.SolraRio.Presentation.View.Title
{
    public class Controller : Controller<Controller, TitlePresenter, TitlePresenter.Factory>
    {
        protected override void OnAwake()
        {
            base.OnAwake();
            // Turns multi-touch off globally while this scene runs.
            Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            base.OnStart();
            FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
            InitializeAdvertisement();
            this.GetPresenter().StartScene();
        }

        void InitializeAdvertisement()
        {
            // The empty callback adds no action; the pavilion name comes from the analytics
            // helper, so advertising and analytics share one value.
            this.GetPresenter().RegisterAdvertiseAction("ixdefen_title", () => { },
                           FirebaseAnalytics.Instance.GetPavilionName(), "title");
            this.GetPresenter().LoadAdvertise();
        }

    }


    public static class ViewExtension
    {
        public static TitlePresenter GetPresenter(
            this IView view)
        {
            // Resolved through the Title controller's static Instance; the view argument only
            // selects the extension.
            return Controller<Controller, TitlePresenter, TitlePresenter.Factory>.Instance.Presenter;
        }
    }
}
