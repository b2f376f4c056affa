/*
 * Runs the finish scene. On start it plays an information voice, logs the scene view, registers
 * the advertisement with its banner, replay and finish callbacks, and then starts the presenter.
 * Each of the three taps logs an advertise event, stops the voice and passes on to the matching
 * presenter method. On iPhone, a banner tap first goes through a parental gate; on other platforms
 * it goes straight to OnTapBanner. The static GetPresenter extension lets views in this namespace
 * reach the singleton controller's presenter.
 */
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Dalrevel.Data.Entity;
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Core.Utility;
using CAFU.Stopwatch.Presentation.View;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;

namespace JalsaTia.Dalrevel.Presentation.View.Finish
{
    public class Controller : Controller<Controller, Presenter.FinishPresenter, Presenter.FinishPresenter.Factory>
    {
        private AudioSource InformationVoice { get; set; }

        private static string AnalyticsSceneNameForAdvertise => "advertise";
        private static string AnalyticsTrigger => "finish";
        private static string AnalyticsTriggerForPractice => "finish_practice";

        protected override void OnAwake()
        {
            base.OnAwake();
            // Multi-touch is a global Input setting, so this turns it off for every scene that
            // follows until something sets it back.
            Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Has to be fetched before PlayInformationVoice runs; the stop calls in the tap
            // handlers use it as well.
            InformationVoice = GetComponent<AudioSource>();
            PlayInformationVoice();
            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventShow(Presenter.GetAnalyticsSceneName());
            InitializeAdvertisement();
            // Called last, after the advertisement callbacks are already registered.
            Presenter.StartScene();
        }

        private string GetAnalyticsTrigger()
        {
            // Chooses finish_practice in practice mode and finish otherwise; this is the trigger
            // for every advertise event in this class.
            return Presenter.IsPractice() ? AnalyticsTriggerForPractice : AnalyticsTrigger;
        }

        private void PlayInformationVoice()
        {
            InformationVoice.Play();
        }

        private void StopInformationVoice()
        {
            InformationVoice.Stop();
        }

        private void InitializeAdvertisement()
        {
            // The first callback handles the banner and the next two handle replay and finish; the
            // last two arguments give the pavilion and scene names for analytics.
            Presenter.RegisterAdvertiseAction(Presenter.AdvertisementId, () =>
            {
                if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    // A passed gate runs OnTapBanner; the second callback is empty, so that
                    // outcome does nothing.
                    Presenter.OpenParentalGate(() => { OnTapBanner(); }, () => { }, FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.GetPavilionName(), Presenter.GetAnalyticsSceneName()); 
                }
                else
                { 
                    OnTapBanner(); 
                }
            }, () => { OnTapButtonReply(); }, () => { OnTapButtonFinish(); }, FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.GetPavilionName(), Presenter.GetAnalyticsSceneName());
        }

        private void OnTapBanner()
        {
            var parameters = new FirebaseAnalytics<Application.FirebaseAnalytics>.Parameter[]
            {
                new FirebaseAnalytics<Application.FirebaseAnalytics>.Parameter("advertise_id", Presenter.AdvertisementId),
                new FirebaseAnalytics<Application.FirebaseAnalytics>.Parameter("item", "banner"),
            };
            // Logged as a show in the advertise scene, together with the advertisement id and
            // which item was chosen.
            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventShow(AnalyticsSceneNameForAdvertise, GetAnalyticsTrigger(), parameters);
            // Each of the three handlers stops the voice before calling the presenter.
            StopInformationVoice();
            Presenter.OnClickBanner();
        }

        private void OnTapButtonFinish()
        {
            var parameters = new FirebaseAnalytics<Application.FirebaseAnalytics>.Parameter[]
            {
                new FirebaseAnalytics<Application.FirebaseAnalytics>.Parameter("advertise_id", Presenter.AdvertisementId),
                new FirebaseAnalytics<Application.FirebaseAnalytics>.Parameter("item", "finish"),
            };
            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventShow(AnalyticsSceneNameForAdvertise, GetAnalyticsTrigger(), parameters);
            StopInformationVoice();
            Presenter.OnTapButtonFinish();
        }

        private void OnTapButtonReply()
        {
            var parameters = new FirebaseAnalytics<Application.FirebaseAnalytics>.Parameter[]
            {
                new FirebaseAnalytics<Application.FirebaseAnalytics>.Parameter("advertise_id", Presenter.AdvertisementId),
                new FirebaseAnalytics<Application.FirebaseAnalytics>.Parameter("item", "replay"),
            };
            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventShow(AnalyticsSceneNameForAdvertise, GetAnalyticsTrigger(), parameters);
            StopInformationVoice();
            Presenter.OnTapButtonReply();
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// Ignores the view argument and returns the singleton controller's presenter, so every
        /// IView in this namespace reaches the same FinishPresenter.
        /// </summary>
        public static Presenter.FinishPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
