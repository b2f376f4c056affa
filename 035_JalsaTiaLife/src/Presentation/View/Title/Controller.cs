/*
 * Title scene controller bound to TitlePresenter: on awake it turns off multi-touch, and on start
 * it logs a show event and then starts the scene.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Life.Presentation.Presenter;

namespace JalsaTia.Life.Presentation.View.Title
{
    public class Controller :
        Controller<Controller, TitlePresenter, TitlePresenter.Factory>
    {
        protected override void OnAwake()
        {
            base.OnAwake();
            // With multi-touch off Unity reports only one touch at a time, and since the setting
            // is static it stays in effect after this scene.
            UnityEngine.Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            base.OnStart();
            // The show event is logged before StartScene, so it is recorded under the presenter's
            // scene name even if starting the scene moves on at once.
            FirebaseAnalytics<JalsaTia.Life.Application.FirebaseAnalytics>
                .Instance
                .LogEventShow(this.GetPresenter().AnalyticsSceneName);
            this.GetPresenter().StartScene();
        }
    }
}
