/*
 * Certification button for the menu. After base start and activation-handler registration, each
 * pointer-down that completes a tap logs a certification tap event and calls the presenter's
 * certification handler. The subscription is disposed together with this object.
 */
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;


namespace JalsaTia.Dalrevel.Presentation.View.Menu
{
    /// <summary>
    /// [instance] button_certification
    /// <summary>
    public class ButtonCertification : UIBehaviour,IButtonView
    {
        const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();
            StartObservingPointerDown();
        }

        #region Observing Button Event
        private void StartObservingPointerDown()
        {
            // The outer stream has no throttle or Take, so repeated taps each reach the presenter.
            this.OnPointerDownAsObservable()
            .SelectMany(_ => this.TapAsObservable().Take(1))
            .Subscribe(_ =>
            {
                JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "certification");

                this.GetPresenter().OnTapButtonCertification();
                
            })
            .AddTo(this);
        }
        #endregion

    }
}
