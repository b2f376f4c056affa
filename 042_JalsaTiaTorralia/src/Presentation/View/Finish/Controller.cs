/*
 * Scene controller for the finish screen, built around an advertisement with banner, reply and
 * finish actions. At start it logs a show event, registers the advertisement callbacks with the
 * presenter, and then starts the scene. Each time the presenter reports that the finish
 * advertisement is shown, the attached AudioSource plays an info sound. Each of the three actions
 * stops that sound before it passes control to the matching presenter method. On iPhone players a
 * banner tap first goes through a parental gate.
 */
using System;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Presentation.Presenter;
using UniRx;
using UnityEngine;

namespace JalsaTia.Torralia.Presentation.View.Finish
{
    /// <summary>
    /// Supplies the AudioSource used by PlayInfoSound and StopInfoSound.
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class Controller : Controller<Controller, FinishPresenter, FinishPresenter.Factory>
    {
        protected override void OnAwake()
        {
            base.OnAwake();

            // マルチタッチを無効にする
            UnityEngine.Input.multiTouchEnabled = false; 
        }

        protected override void OnStart()
        {
            base.OnStart();
            
            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventShow(Presenter.AnalyticsSceneName);
            // Registers the advertisement before StartScene, so the callbacks are in place when
            // the scene begins.
            InitializeAdvertisement();
            Presenter.StartScene();
        }

        private void InitializeAdvertisement()
        {
            // The arguments are, in order: the place code text, the banner tap action, the reply
            // action, the finish action, the pavilion name and the scene name for analytics.
            Presenter.RegisterAdvertiseAction(
                Application.Enumerate.AdvertisePlaceCode.torralia_finish.ToString(),
                () =>
                {
                    // Only iPhone players get the parental gate; other platforms go straight to
                    // the banner action.
                    if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        // Apple審査によると、Kids Gate が必須らしい。
                        Presenter.OpenParentalGate(
                            OnTapBanner,    // 成功時
                            () => {},       // 失敗時、何もしない
                            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.GetPavilionName(),
                            Presenter.AnalyticsSceneName);
                    }
                    else
                    {
                        OnTapBanner();  // 成功
                    }
                },
                OnTapButtonReply,
                OnTapButtonFinish,
                FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.GetPavilionName(),
                Presenter.AnalyticsSceneName);
            
            // Plays the info sound on every emission and stops listening when this controller is
            // destroyed.
            Presenter.OnShowFinishAdvertiseObservable().Subscribe(_ =>
            {
                PlayInfoSound();

            }).AddTo(this);
        }

        /// <summary>
        /// Uses the AudioSource that RequireComponent guarantees.
        /// </summary>
        private void PlayInfoSound()
        {
            GetComponent<AudioSource>().Play();
        }

        private void StopInfoSound()
        {
            GetComponent<AudioSource>().Stop();
        }

        /// <summary>
        /// Stops the info sound first so it does not keep playing over the banner action.
        /// </summary>
        private void OnTapBanner()
        {
            StopInfoSound();
            Presenter.OnClickBanner();
        }

        /// <summary>
        /// Stops the info sound before the presenter's finish handling.
        /// </summary>
        private void OnTapButtonFinish()
        {
            StopInfoSound();
            Presenter.OnTapButtonFinish();
        }

        /// <summary>
        /// Stops the info sound before the presenter handles the reply.
        /// </summary>
        private void OnTapButtonReply()
        {
            StopInfoSound();
            Presenter.OnTapButtonReply();
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// Always returns the single controller instance's presenter, whatever view it is called
        /// on.
        /// </summary>
        public static FinishPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, FinishPresenter, FinishPresenter.Factory>.Instance.Presenter;
        }
    }
}
