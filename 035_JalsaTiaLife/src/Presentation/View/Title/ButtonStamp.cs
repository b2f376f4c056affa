/*
 * Title-screen stamp button that, on its first completed tap, logs the tap to analytics and passes
 * it to the title presenter.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using UnityModule;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Life.Presentation.View.Title
{
    public class ButtonStamp :
        UIBehaviour,
        IButtonView
    {
        protected override void Start()
        {
            base.Start();
            // Registers this button for event activation, with true as the argument, before the
            // tap stream is set up.
            this.RegisterEventActivationHandler(true);

            StartObservingPointerDown();
        }

        private void StartObservingPointerDown()
        {
            // A pointer down starts waiting for one tap; the outer Take(1) ends the whole chain
            // after the first tap, so later presses do nothing, and AddTo disposes the
            // subscription along with this object.
            this
                .OnPointerDownAsObservable()
                .SelectMany(_ =>
                    this
                        .TapAsObservable()
                        .Take(1)
                )
                .Take(1)
                .Subscribe(_ =>
                {
                    // The tap is logged under the presenter's analytics scene name with the label
                    // stamp before the presenter handles it.
                    FirebaseAnalytics<JalsaTia.Life.Application.FirebaseAnalytics>
                        .Instance
                        .LogEventTap(this.GetPresenter().AnalyticsSceneName, "stamp");
                    this.GetPresenter().OnTapButtonStamp();
                })
                .AddTo(this);
        }
    }
}
