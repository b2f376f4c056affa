/*
 * Back button for the menu. After base start and activation-handler registration, a completed tap
 * or an Escape press logs a tap event and asks the presenter to go back. The tap path repeats,
 * while the Escape path fires at most once.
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
    /// [instance] common_button_back
    /// <summary>
    public class ButtonBack : UIBehaviour,IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();
            StartObservingPointerDown();
            StartObservingKeyDown();
        }


        #region Observing Button Event
        private void StartObservingPointerDown()
        {
            // Each pointer-down waits for one tap, with no throttle, so every completed tap
            // requests back again.
            this.OnPointerDownAsObservable()
            .SelectMany(_ => this.TapAsObservable().Take(1))
            .Subscribe(_ =>
            {
                JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back");

                this.GetPresenter().OnTapButtonBack();
                
            })
            .AddTo(this);
        }

        private void StartObservingKeyDown()
        {
            // SkipWhile discards Escape presses until the Image on this object has raycastTarget
            // set, and once one press passes it stops checking. Take(1) then keeps only that
            // press, so the back key works at most once.
            this.OnKeyDownAsObservable(KeyCode.Escape)
            .SkipWhile(x => {
                return!GetComponent<Image>().raycastTarget;
            })
            .Take(1)
            .SelectMany(_ => this.TapAsObservable().Take(1))
            .Subscribe(_ =>
            {
                JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back_android");

                this.GetPresenter().OnTapButtonBack();
            })
            .AddTo(this);
        }
        #endregion

    }
}
