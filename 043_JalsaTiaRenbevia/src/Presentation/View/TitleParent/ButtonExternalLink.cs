/*
 * Opens an external link from the parent screen when tapped, behind a parental gate on iPhone. A
 * press must pass a one-second ThrottleFirst and yields at most one tap. The tap stream is built
 * with handleEventActivation set to false, unlike the argument-less calls in the other buttons.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Renbevia.Utility;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.Renbevia.Presentation.View.TitleParent
{
    public class ButtonExternalLink : UIBehaviour, IButtonView
    {
        // 二度押し禁止の時間
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            StartObservingPointerDown();
        }

        private void StartObservingPointerDown()
        {
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable(handleEventActivation: false).Take(1))
                .Subscribe(_ =>
                {
                    // On iPhone the link waits for the parental gate. The gate's first callback
                    // calls OnTapButtonExternalLink and the second does nothing. The pavilion name
                    // and the presenter's scene name are passed as pavilionName and triggerName.
                    if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        this.GetPresenter()
                            .OpenParentalGate(
                                () => this.GetPresenter().OnTapButtonExternalLink(),
                                () => { },
                                pavilionName: FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.GetPavilionName(),
                                triggerName: this.GetPresenter().AnalyticsSceneName);
                    }
                    else
                    {
                        // On other platforms the code logs the external_link tap under the
                        // presenter's scene name and then opens the link directly. So this log
                        // line runs only when the platform is not iPhone.
                        FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap(
                            this.GetPresenter().AnalyticsSceneName,
                            "external_link");

                        this.GetPresenter().OnTapButtonExternalLink();
                    }
                })
                .AddTo(this);
        }
    }
}
