/*
 * Runs the finish scene. On start it logs a scene-show event, registers the ad callbacks with the
 * presenter, then starts the scene. The presenter later calls back into the banner, replay and
 * finish handlers. Each handler stops the info sound before it forwards the tap to the presenter.
 * The static GetPresenter extension lets any view in this namespace reach the presenter of the
 * single Controller instance.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Life.Presentation.Presenter;
using CAFU.Routing.Domain.Model;
using CAFU.Core.Domain.Model;
using JalsaTia.Life.Domain.Model;
using CAFU.Timeline.Presentation.View;
using CAFU.Core.Extension;
using CAFU.Core.Presentation.Model;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;

using JalsaTia.Life.Application.Enumerate;
using Unity.Linq;

using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Life.Presentation.View.Finish
{
    public class Controller : Controller<Finish.Controller, FinishPresenter, FinishPresenter.Factory> 
    {
        [UnityEngine.SerializeField]
        UnityEngine.AudioSource infoSound;
        UnityEngine.AudioSource InfoSound => infoSound;

        protected override void OnAwake() 
        {
            base.OnAwake();
            // Restricts input to one touch at a time while this scene runs.
            UnityEngine.Input.multiTouchEnabled = false;
        }

        protected override void OnStart() 
        {
            base.OnStart();
            Application.FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
            InitializeAdvertisement();
            this.GetPresenter().StartScene();
        }

        void InitializeAdvertisement()
        {
            // Registers three callbacks under the key "life_finish": banner tap, replay and
            // finish. It also passes the pavilion and scene names for analytics.
            this.GetPresenter().RegisterAdvertiseAction("life_finish", 
                () => {
                    // On iPhone a banner tap goes through a parental gate first. OnTapBanner runs
                    // only from the gate's first callback, and the second callback does nothing.
                    // On other platforms the tap goes straight to OnTapBanner.
                    if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
                    {
                        this.GetPresenter().OpenParentalGate(
                            () => OnTapBanner(),
                            () => {},
                            Application.FirebaseAnalytics.Instance.GetPavilionName(),
                            this.GetPresenter().AnalyticsSceneName);
                    }
                    else 
                    {
                        OnTapBanner();
                    }
                },
                () => OnTapButtonReply(), 
                () => OnTapButtonFinish(),
                Application.FirebaseAnalytics.Instance.GetPavilionName(),
                this.GetPresenter().AnalyticsSceneName);

            // Plays the info sound each time the presenter signals that the finish advertisement
            // is shown. AddTo ends the subscription when this object is destroyed.
            this.GetPresenter().OnShowFinishAdvertiseObservable()
                        .Subscribe(_ => PlayInfoSound())
                        .AddTo(this);
        }

        void PlayInfoSound()
        {
            InfoSound.Play();
        }

        void StopInfoSound()
        {
            InfoSound.Stop();
        }

        void OnTapBanner()
        {
            StopInfoSound();
            this.GetPresenter().OnClickBanner();
        }

        void OnTapButtonFinish()
        {
            StopInfoSound();
            this.GetPresenter().OnTapButtonFinish();
        }

        void OnTapButtonReply()
        {
            StopInfoSound();
            this.GetPresenter().OnTapButtonReply();
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// Ignores the view argument and returns the presenter of the Controller singleton, so it
        /// works from any IView in this namespace.
        /// </summary>
        public static FinishPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
