/*
 * Runs the finish scene: it creates a FinishPresenter, turns off multi-touch, logs a show event,
 * registers an advertisement with banner, reply and finish handlers, and then starts the scene.
 * Each handler first stops the info sound and then hands the action to the presenter, so no choice
 * leaves the sound playing. On iPhone a banner tap opens a parental gate first, with OnClickBanner
 * as one of its callbacks; on other platforms the banner action runs at once.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.SolraRio.Presentation.Presenter;
using UnityEngine.UI;
using UnityEngine;
using UniRx.Triggers;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.View;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using UniRx;
using Observable = UniRx.Observable;
using FirebaseAnalytics = JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.SolraRio.Utility.FirebaseAnalytics>;


namespace JalsaTia.SolraRio.Presentation.View.Finish
{
    public class Controller :
        Controller<Controller, FinishPresenter, FinishPresenter.Factory>
    {
        /// <summary>
        /// Audio source assigned in the Inspector; every button and banner handler stops it.
        /// </summary>
        [SerializeField] private AudioSource infoSound;


        private AudioSource InfoSound => infoSound;


        protected override void OnAwake()
        {
            base.OnAwake();
            
            // Only a single touch is handled in this scene.
            Input.multiTouchEnabled = false;
        }

        protected override  void OnStart()
        {
            base.OnStart();
            
            FirebaseAnalytics.Instance.LogEventShow(Presenter.AnalyticsSceneName);
            
            // The advertisement actions are registered before StartScene, so the handlers exist by
            // the time the presenter starts the scene.
            InitializeAdvertisement();

            Presenter.StartScene();
        }

        private void InitializeAdvertisement()
        {
            // The arguments are the string identifier, the banner callback, then reply and finish
            // handlers, then the pavilion name and the scene label "finish".
            Presenter.RegisterAdvertiseAction(
                "ixdefen_finish",
                () =>
                {
                    // The platform is checked each time the banner is tapped. Only iPhone players
                    // pass through the parental gate, which gets OnClickBanner and a no-op as its
                    // two actions.
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        // banner click event
                        Presenter.OpenParentalGate(
                            OnClickBanner,
                            () => { },
                            FirebaseAnalytics.Instance.GetPavilionName(),
                            "finish"
                        );
                    }
                    else
                    {
                        // Other platforms skip the gate and treat the tap as a banner click
                        // straight away.
                        OnClickBanner();
                    }
                },
                OnClickButtonReply,
                OnClickButtonFinish,
                FirebaseAnalytics.Instance.GetPavilionName(),
                "finish"
            );
        }


        /// <summary>
        /// The three click handlers share this, so the sound stops before the presenter acts.
        /// </summary>
        private void StopInfoSound()
        {
            InfoSound.Stop();
        }

        private void OnClickBanner()
        {
            StopInfoSound();
            
            Presenter.OnClickBanner();
        }

        private void OnClickButtonFinish()
        {
            StopInfoSound();
            
            Presenter.OnClickButtonFinish();
        }

        private void OnClickButtonReply()
        {
            StopInfoSound();
            
            Presenter.OnClickButtonReply();
        }
    }
}
