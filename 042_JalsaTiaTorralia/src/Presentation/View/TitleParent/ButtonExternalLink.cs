/*
 * Handles taps on the external link button. Start first registers event activation and then
 * subscribes to pointer-down events. On iOS a parental gate is opened, and the presenter's
 * external link handler runs through its first callback. On other platforms the tap is logged and
 * handled directly.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Torralia.Application;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Torralia.Presentation.View.TitleParent
{
    public class ButtonExternalLink : UIBehaviour, IButtonView
    {
        /// <summary>
        /// Number of seconds after an accepted pointer-down during which further pointer-downs are
        /// ignored by ThrottleFirst.
        /// </summary>
        const float DURATION_SECONDS_ACTIVATE_BUTTON = 1;

        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();
            this.StartObservingOnPointerDown();
        }

        void StartObservingOnPointerDown()
        {
            // After each accepted pointer-down, only the first tap that follows is taken, so one
            // press produces at most one handled tap.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    // The gate gets the link handler as its first callback and an empty second
                    // callback, plus the pavilion and scene names for analytics.
                    if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        this.GetPresenter().OpenParentalGate(
                            () => this.GetPresenter().OnTapButtonExternalLink(),
                            () => {},
                            FirebaseAnalytics.Instance.GetPavilionName(),
                            this.GetPresenter().AnalyticsSceneName
                        );
                    }
                    else
                    {
                        // This branch logs the tap itself under the external_link label before
                        // calling the handler.
                        FirebaseAnalytics.Instance.LogEventTap(
                            this.GetPresenter().AnalyticsSceneName,
                            "external_link");
                        this.GetPresenter().OnTapButtonExternalLink();
                    }
                })
                .AddTo(this);
        }
    }
}
