/*
 * Starts the title scene. It turns off multi-touch and deactivates the EventActivator, sets pitch
 * to 1 and plays the Main track. It then plays the Show timeline, whose completion callback
 * reactivates the activator, and finally registers and loads the title advertisement.
 */
using CAFU.Flow.Presentation.Presenter;
using CAFU.KeyValueStore.Presentation.Presenter;

using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Norterel.Presentation.Presenter;
using JalsaTia.Norterel.Application;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Norterel.Utility;
using UnityModule;

namespace JalsaTia.Norterel.Presentation.View.Title
{
    public class Controller : Controller<Controller, TitlePresenter, TitlePresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            UnityEngine.Input.multiTouchEnabled = false;
            // The activator stays off until the Show timeline's callback runs, so anything gated
            // by it waits for the intro to finish.
            Singleton<UnityModule.EventActivator>.Instance.Deactivate();

            this.GetPresenter().SetPitch(1.0f);
            this.GetPresenter().PlayMusic(MusicName.Main);
            this.GetPresenter().PlayTimeline(TimelineName.Title.Show, () =>
            {
                Singleton<UnityModule.EventActivator>.Instance.Activate();
            });

            this.InitializeAdvertisement();
        }

        private void InitializeAdvertisement()
        {
            // Registers the ad with the name norterel_title, a callback that does nothing, the
            // pavilion name and the label title. Registration has to come before LoadAdvertise.
            this.GetPresenter().RegisterAdvertiseAction("norterel_title", () => {}, FirebaseAnalytics.Instance.GetPavilionName(), "title");
            this.GetPresenter().LoadAdvertise();
        }
    }
}
