/*
 * Drives the finish screen. On start it logs a show event, turns off multi-touch, sets full volume
 * and queues the main music. It then registers the finish banner's click, replay and home
 * handlers, and finally loads the finish advertise scene. On iPhone a banner click goes through a
 * parental gate first; on other platforms it opens the banner directly. The analytics trigger name
 * depends on the game type, and ViewExtension gives any view access to this controller's
 * presenter.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;
using FirebaseAnalytics = JalsaTia.Elnotra.Utility.FirebaseAnalytics;

namespace JalsaTia.Elnotra.Presentation.View.Finish
{
    public class Controller : Controller<Controller, Presenter.FinishPresenter, Presenter.FinishPresenter.Factory>
    {
        const string BANNER_PLACE_CODE = "elnotra_finish";

        protected override void OnStart()
        {
            base.OnStart();
            FirebaseAnalytics.Instance.LogEventShow(this.GetTriggerName());
            Input.multiTouchEnabled = false;
            this.GetPresenter().SetVolume(1);
            this.GetPresenter().PlayMusic(MusicName.Main, isLoop: true, queue: true);
            this.GetPresenter().RegisterAdvertiseAction(
                BANNER_PLACE_CODE,
                () =>
                {
                    // Only the iPhone player adds the parental gate. Passing the gate opens the
                    // banner, and the empty second callback means cancelling does nothing.
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        this.GetPresenter().OpenParentalGate(
                            () =>
                            {
                                this.GetPresenter().OnClickBanner();
                            },
                            () => { },
                            pavilionName: "elnotra",
                            triggerName: this.GetTriggerName());
                    }
                    else
                    {
                        this.GetPresenter().OnClickBanner();
                    }
                },
                this.GetPresenter().OnPointerDownButtonReplay,
                this.GetPresenter().OnPointerDownButtonHome,
                pavilionName: FirebaseAnalytics.Instance.GetPavilionName(),
                triggerName: this.GetTriggerName());
            this.GetPresenter().LoadFinishAdvertiseScene();
        }

        /// <summary>
        /// Maps the game type to the analytics trigger. For example, Sushi gives "finish_sushi".
        /// OnStart calls this several times.
        /// </summary>
        string GetTriggerName()
        {
            switch (this.GetPresenter().GetGameType())
            {
                case GameType.Fishing:
                    return "finish_fishing";
                case GameType.Sushi:
                    return "finish_sushi";
                default:
                    // Any other game type throws, so a new GameType needs a case here or OnStart
                    // fails.
                    throw new System.NotImplementedException();
            }
        }
    }


    public static class ViewExtension
    {
        /// <summary>
        /// Ignores its argument and always returns the presenter of the static Controller.Instance.
        /// </summary>
        public static Presenter.FinishPresenter GetPresenter(this IView view)
            => Controller.Instance.Presenter;
    }
}
