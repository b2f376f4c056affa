/*
 * Handles the title parent scene's external link button. A press is throttled to one per second
 * and waits for the first value from TapAsObservable(true, false), then logs an 'external_link'
 * tap and calls the presenter's OnClickButtonParents.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Brinenex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Brinenex.Presentation.View.TitleParent
{
    public class ButtonParents : UIBehaviour,
                                 IView,
                                 IButtonView
    {
#region Private constant fields
        /// <summary>
        /// ThrottleFirst ignores any press within one second of an accepted press.
        /// </summary>
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;
#endregion
        
        
#region Unity lifecycle methods
        protected override void Start()
        {
            base.Start();
            
            this.RegisterEventActivationHandler(true);
            
            this
                .OnPointerDownAsObservable()
                .ThrottleFirst(System.TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable(true, false).Take(1))
                .Subscribe(_ =>
                    {
                        FirebaseAnalytics.Instance.LogEventTap("title_parent", "external_link");
                        
                        this
                            .GetPresenter()
                            .OnClickButtonParents();
                    }
                )
                .AddTo(this);
        }
#endregion
    }
}
