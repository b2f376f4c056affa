/*
 * Sends the title screen's pavilion button to the presenter's OnClickButtonPavilion by two paths:
 * a pointer press and the Escape key. Both paths pass a one-second ThrottleFirst and then wait for
 * the first value from TapAsObservable(true, true). Only the analytics label differs: 'back' for
 * presses and 'back_android' for Escape.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Brinenex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityModule;
using UnityEngine;

namespace JalsaTia.Brinenex.Presentation.View.Title
{
    public class ButtonPavilion : UIBehaviour,
                                  IView,
                                  IButtonView
    {
#region Private constant fields
        /// <summary>
        /// Each path keeps its own throttle window, so a press and an Escape in the same second can
        /// both get through.
        /// </summary>
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;
#endregion
        
        
#region Unity lifecycle methods
        protected override void Start()
        {
            base.Start();
            
            this.RegisterEventActivationHandler(true);
            
            // A press that the throttle accepts still reaches the presenter only after the tap
            // observable emits.
            this
                .OnPointerDownAsObservable()
                .ThrottleFirst(System.TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable(true, true).Take(1))
                .Subscribe(_ =>
                    {
                        FirebaseAnalytics.Instance.LogEventTap("title", "back");
                        
                        this
                            .GetPresenter()
                            .OnClickButtonPavilion();
                    }
                )
                .AddTo(this);

            // Escape is ignored while the presenter reports an additive scene is loaded, and the
            // EventActivator check blocks it while input is deactivated.
            this
                .OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => !this.GetPresenter().LoadedAdditiveScene())
                .Where(_ => Singleton<EventActivator>.Instance.IsActive())
                .ThrottleFirst(System.TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable(true, true).Take(1))
                .Subscribe(_ =>
                    {
                        FirebaseAnalytics.Instance.LogEventTap("title", "back_android");
                        
                        this
                            .GetPresenter()
                            .OnClickButtonPavilion();
                    }
                );
        }
#endregion
    }
}
