/*
 * Back button that reacts to either a pointer press or the Escape key, each at most once. Both
 * streams check and clear the presenter's ButtonBackEnabled flag, so only the first input to
 * arrive goes through. That input then waits for this button's tap to complete before it logs an
 * analytics tap and calls the presenter's back action.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torralia.Application;

namespace JalsaTia.Torralia.Presentation.View.Component
{
    public class ButtonBack : UIBehaviour, IButtonView, IView
    {
        protected override void Start()
        {
            base.Start();
            // Registers this view with the event activation handling before the input streams are
            // set up.
            this.RegisterEventActivationHandler(true);
            StartObservingPointerDown();
            StartObservingEscapeKeyDown();
        }

        private void StartObservingPointerDown()
        {
            // The presenter is looked up once and captured by the stream.
            var presenter = this.GetPresenter<IBackButtonPresenter>();
            // The pointer stream: only presses made while back is enabled pass, and each one
            // disables it. Take(1) ends the stream after the first press. The action waits for the
            // first tap that follows, so a press the event system never turns into a tap does
            // nothing.
            this.OnPointerDownAsObservable()
                .Where(_ => presenter.ButtonBackEnabled)
                .Do(_ => presenter.ButtonBackEnabled = false)
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(
                    _ =>
                    {
                        // The label "back" tells pointer taps apart from the key path's
                        // "back_android".
                        FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(presenter.AnalyticsSceneName, "back");
                        presenter.OnTapButtonBack();
                    })
                .AddTo(this);
        }

        private void StartObservingEscapeKeyDown()
        {
            // Same presenter lookup and flag as the pointer stream, so only one of the two streams
            // can pass.
            var presenter = this.GetPresenter<IBackButtonPresenter>();
            // Uses the same lock as the pointer stream. A key press plays this button's tap
            // animation, and the action runs when it ends.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => presenter.ButtonBackEnabled)
                .Do(_ => presenter.ButtonBackEnabled = false)
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(
                    _ =>
                    {
                        // The action is the same as for a pointer tap; only the analytics label
                        // differs.
                        FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(presenter.AnalyticsSceneName, "back_android");
                        presenter.OnTapButtonBack();
                    })
                .AddTo(this);
        }
    }
}
