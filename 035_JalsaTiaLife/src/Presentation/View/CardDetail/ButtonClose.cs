/*
 * Closes the card detail scene from either a pointer press followed by a tap or the Escape key
 * followed by a tap. Each source logs its own analytics tap event under the presenter's scene name
 * and then calls CloseScene. Start registers the button for event activation before either stream
 * is subscribed.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Life.Application;
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Life.Presentation.View.CardDetail
{
    public class ButtonClose : UIBehaviour, IButtonView
    {
        // ----------------------------------------------------- //
        // UIBehaviour methods
        // ----------------------------------------------------- //

        protected override void Start()
        {
            base.Start();

            // Registers for event activation; the scene Controller calls EventActivator.Activate
            // at the end of its OnStart.
            this.RegisterEventActivationHandler(true);

            // Both streams use Take(1) on the trigger and again on the tap, so each one can log
            // and close at most once; AddTo disposes both subscriptions with this component.
            StartObservingOnPointerDown();
        }

        // ----------------------------------------------------- //
        // Privates
        // ----------------------------------------------------- //

        private void StartObservingOnPointerDown()
        {
            // Tap with mouse or touch
            this.OnPointerDownAsObservable()
                .Take(1)
                .SelectMany(_ => this.TapAsObservable(true).Take(1))
                .Subscribe(_ =>
                {
                    {
                        var eventName = "close";
                        // The name "close" separates pointer taps from the "close_android" name
                        // logged for the Escape key below.
                        FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, eventName);
                    }

                    this.GetPresenter().CloseScene();
                })
                .AddTo(this);

            // Tap with back key
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Take(1)
                .SelectMany(_ => this.TapAsObservable(true).Take(1))
                .Subscribe(_ =>
                {
                    {
                        // Unity reports the Android back key as Escape, hence the separate event
                        // name; the close still waits for one tap from TapAsObservable.
                        var eventName = "close_android";
                        FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, eventName);
                    }

                    this.GetPresenter().CloseScene();
                })
                .AddTo(this);
        }
    }
}
