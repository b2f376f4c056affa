/*
 * Title-scene back button that responds to a tap and to the Escape key, which Unity also raises
 * for the Android back key; the two are logged as back and back_android. Both paths drop input
 * while the EventActivator is inactive or the advertise scene is loaded, throttle what remains,
 * then wait for the first TapAsObservable value before calling OnClickButtonPavilion.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolraRio.Utility;
using System;

namespace JalsaTia.SolraRio.Presentation.View.Title
{
    public class ButtonPavilion : UIBehaviour,
        IButtonView
    {
        /// <summary>
        /// ThrottleFirst window: with presses at 0.0, 0.4 and 1.2 seconds, the first and third pass
        /// and the 0.4 one is dropped.
        /// </summary>
        const float DURATION_SECONDS_ACTIVATE_BUTTON = 1F;

        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(true);
            StartObservingPointerDown();
        }

        void StartObservingPointerDown()
        {
            this.OnPointerDownAsObservable()
                .Where(_ => Singleton<EventActivator>.Instance.IsActive())
                .Where(_ => !this.GetPresenter().LoadedTitleAdvertiseScene())
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back");
                    this.GetPresenter().OnClickButtonPavilion();
                })
                .AddTo(this);

            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => Singleton<EventActivator>.Instance.IsActive())
                .Where(_ => !this.GetPresenter().LoadedTitleAdvertiseScene())
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back_android");
                    this.GetPresenter().OnClickButtonPavilion();
                })
                .AddTo(this);
        }

    }
}
