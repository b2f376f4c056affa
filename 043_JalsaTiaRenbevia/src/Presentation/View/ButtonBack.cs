/*
 * Turns the back button's first accepted press into one call to the presenter's OnTapButtonBack. A
 * press from OnTapOrEscapeAsObservable is accepted only while the presenter's ButtonBackEnabled
 * flag is set. The flag is cleared at once, and the call then waits for the next TapAsObservable
 * emission.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.Core.Utility;
using JalsaTia.Common.Button.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Renbevia.Presentation.Presenter;
using JalsaTia.Renbevia.Utility;
using Scenario;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using FirebaseAnalytics = JalsaTia.Renbevia.Utility.FirebaseAnalytics;

namespace JalsaTia.Renbevia.Presentation.View
{
    public class ButtonBack : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();
            StartObservingTapButton();
        }

        /// <summary>
        /// Take(1) ends the chain after the first accepted press, so later presses do nothing even
        /// if ButtonBackEnabled is set again. Clearing the flag on the presenter also affects any
        /// other code that checks it.
        /// </summary>
        private void StartObservingTapButton()
        {
            var presenter = this.GetPresenter<IButtonBackPresenter>();

            this.OnTapOrEscapeAsObservable()
                .Where(_ => presenter.ButtonBackEnabled)
                .Do(_ =>
                {
                    presenter.ButtonBackEnabled = false;
                })
                .Take(1)
                .SelectMany(isTap =>
                {
                    return this.TapAsObservable()
                        .Take(1)
                        .Select(_ => isTap);
                })
                .Subscribe(isTap =>
                {
                    presenter.OnTapButtonBack();
                })
                .AddTo(this);
        }
    }
}
