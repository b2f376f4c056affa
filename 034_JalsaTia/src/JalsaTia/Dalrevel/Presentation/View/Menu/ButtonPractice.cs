/*
 * Practice button for the menu. After base start and activation-handler registration, each
 * pointer-down that completes a tap logs a practice tap event and calls the presenter's practice
 * handler. The subscription lives as long as this object.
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
    /// [instance] button_practice
    /// <summary>
    public class ButtonPractice : UIBehaviour,IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();
            StartObservingPointerDown();
        }
        #region Observing Button Event
        private void StartObservingPointerDown()
        {

            #region tap
            // The tap is logged before OnTapButtonPractice runs, using the presenter's scene name
            // at that moment. Every completed tap repeats both steps.
            this.OnPointerDownAsObservable()
            .SelectMany(_ => this.TapAsObservable().Take(1))   
            .Subscribe(_ =>
            {
                JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "practice");

                this.GetPresenter().OnTapButtonPractice();
                
            })
            .AddTo(this);
            #endregion
        }
        #endregion


    }
}
