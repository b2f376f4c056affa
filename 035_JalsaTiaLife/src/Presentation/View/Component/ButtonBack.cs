/*
 * Back button shared by scenes whose presenter is reached as an IBackButtonPresenter. A pointer
 * press or the Escape key counts only while the presenter's ButtonBackEnabled flag is true. The
 * first accepted input clears the flag, which also blocks the other input source and any control
 * checking the same flag. After a completed tap it logs a "back" or "back_android" event and calls
 * OnTapButtonBack.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Life.Application;
using JalsaTia.Life.Presentation.Presenter.Component;
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Life.Presentation.View.Component
{
    public class ButtonBack : UIBehaviour, IButtonView
    {
        // ----------------------------------------------------- //
        // UIBehaviour methods
        // ----------------------------------------------------- //

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);

            this.StartObservingPointerDown();
            this.StartObservingEscapeKeyDown();
        }

        // ----------------------------------------------------- //
        // Privates
        // ----------------------------------------------------- //

        private void StartObservingPointerDown() {
            // Fetched once and captured by the lambdas below.
            var presenter = this.GetPresenter<IBackButtonPresenter>();

            // Tap with mouse or touch
            this.OnPointerDownAsObservable()
                .Where(_ => presenter.ButtonBackEnabled)
                .Do(_ =>
                {
                    // The flag is cleared in Do, before Take(1) and before the tap completes, so a
                    // press here shuts the Escape path and vice versa, and the flag stays false
                    // even if the tap never finishes.
                    presenter.ButtonBackEnabled = false;
                })
                .Take(1)
                .SelectMany(_ => this.TapAsObservable(true, true).Take(1))
                .Subscribe(_ =>
                {
                    {
                        var eventName = "back";
                        FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(presenter.AnalyticsSceneName, eventName);
                    }

                    presenter.OnTapButtonBack();
                })
                .AddTo(this);
        }

        private void StartObservingEscapeKeyDown()
        {
            var presenter = this.GetPresenter<IBackButtonPresenter>();

            // Tap with back key
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => presenter.ButtonBackEnabled)
                .Do(_ =>
                {
                    presenter.ButtonBackEnabled = false;
                })
                .Take(1)
                .SelectMany(_ => this.TapAsObservable(true, true).Take(1))
                .Subscribe(_ =>
                {
                    {
                        // Unity reports the Android back key as Escape, hence this event name.
                        var eventName = "back_android";
                        FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(presenter.AnalyticsSceneName, eventName);
                    }

                    presenter.OnTapButtonBack();
                })
                .AddTo(this);
        }
    }
}
