/*
 * Sets up the main screen on start: it logs a show event, turns off multi-touch, enables input
 * through EventActivator, registers and loads an advertise action, and starts the BGM. It also
 * wires the Escape key and the closing of error dialogs. ViewExtension lets every view here reach
 * the same MainPresenter through the Controller instance, so they all share its streams and state.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using ExtraUniRx;
using JalsaTia.Academy.Application.Enumerate;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.Download.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Top.Presentation.Presenter;
using JalsaTia.Top.Utility;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Top.Presentation.View.Main
{
    public class Controller : Controller<Controller, MainPresenter, MainPresenter.Factory>
    {
        //==================================
        // Class method
        //==================================

        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow("main");

            /***************************************/
            // ピンチ・ズームを禁止する
            /***************************************/
            Input.multiTouchEnabled = false;

            EventActivator.Instance.Activate();

            // The top_check action is registered before LoadAdvertise is called, and taps on it go
            // to OnTapCheckBanner.
            this.GetPresenter()
                .RegisterAdvertiseAction("top_check", this.GetPresenter().OnTapCheckBanner, FirebaseAnalytics.Instance.GetPavilionName(), "title");
            this.GetPresenter()
                .LoadAdvertise();

            this.GetPresenter().PlayMusic(MusicName.BGM);

            // Escape opens the quit dialog only when the presenter allows it, and at most once per
            // second.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => this.GetPresenter().CanShowQuitApplicationDialog())
                .ThrottleFirst(TimeSpan.FromSeconds(1.0d))
                .Subscribe(_ => { this.ShowQuitApplicationDialog(); })
                .AddTo(this);

            // After an error dialog closes, the current project is set again.
            this.GetPresenter().OnCloseErrorDialogAsObservable()
                .Subscribe(_ => { this.GetPresenter().SetCurrentProject(); })
                .AddTo(this);
        }

        /// <summary>
        /// Regaining focus turns input back on through EventActivator.
        /// </summary>
        private void OnApplicationFocus(bool hasFocus) { if (hasFocus) { EventActivator.Instance.Activate(); } }

        private void ShowQuitApplicationDialog()
        {
            // Yes quits the application and returns false; no turns input back on through
            // EventActivator and returns true.
            this.GetPresenter().OpenDialog("かくにん",
                "ごっこランドをしゅうりょうする？",
                "はい",
                "いいえ",
                () =>
                {
                    this.GetPresenter().QuitApplication();
                    return false;
                },
                () =>
                {
                    EventActivator.Instance.Activate();
                    return true;
                },
                null,
                true,
                FirebaseAnalytics.Instance.GetPavilionName(), "quit_application");
        }
    }

    public static class ViewExtension
    {
        public static MainPresenter GetPresenter(this IView view) => Controller.Instance.GetPresenter<MainPresenter>();
    }
}
