/*
 * Card button on the stamp screen. A pointer down turns off the presenter's back button right
 * away, then waits for one tap from TapAsObservable. That tap logs a "card" tap event and calls
 * OnTapButtonCard.
 */
using System;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Life.Application;
using UnityEngine.EventSystems;
using ViewExtension = JalsaTia.Life.Presentation.View.Stamp.ViewExtension;

using UniRx;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.Life.Presentation.View.Stamp
{
    public class ButtonCard : UIBehaviour, CAFU.Core.Presentation.View.IView, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);

            StartObservingOnPointerDown();
        }

        private void StartObservingOnPointerDown()
        {
            // The back button is disabled on press, before the tap completes, and nothing in this
            // view turns it back on.
            this.OnPointerDownAsObservable()
                .Do(_ => this.GetPresenter().ButtonBackEnabled = false)
                .SelectMany(_ => this.TapAsObservable(true, true).Take(1))
                .Subscribe(_ =>
                {
                    // Firebase Analytics
                    FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "card");

                    this.GetPresenter().OnTapButtonCard();
                })
                .AddTo(this);
        }
    }
}
