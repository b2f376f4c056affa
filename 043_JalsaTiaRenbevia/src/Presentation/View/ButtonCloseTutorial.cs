/*
 * Wires a close-tutorial button to its presenter. The button's GameObject is shown or hidden as
 * the presenter reports whether the tutorial has been watched. Each OnWatchedTutorialAsObservable
 * emission is answered with presenter.Watched(), and the first press is turned into
 * OnTapButtonCloseTutorial.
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
    public class ButtonCloseTutorial : UIBehaviour, IButtonView
    {

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();
            StartObservingTapButton();

            var presenter = this.GetPresenter<ICloseTutorialButtonPresenter>();
        
            presenter
                .OnChangeHasWatchedTutorialAsObservable()
                .Subscribe(watched =>
                {
                    // Hiding the GameObject also makes EnableButton return false, because it
                    // checks activeSelf, so presses are filtered out while watched is false.
                    gameObject.SetActive(watched);
                });

            presenter
                .OnWatchedTutorialAsObservable()
                .Subscribe(_ =>
                {
                    presenter.Watched();
                });
        }

        private void StartObservingTapButton()
        {
            // Unlike the back button, this button has no enabling flag. Take(1) keeps only the
            // first press that passes EnableButton, and the presenter is looked up only when that
            // press completes.
            this.OnTapOrEscapeAsObservable()
                .Take(1)
                .SelectMany(isTap =>
                {
                    return this.TapAsObservable()
                        .Take(1)
                        .Select(_ => isTap);
                })
                .Subscribe(isTap =>
                {
                    var presenter = this.GetPresenter<ICloseTutorialButtonPresenter>();
                    presenter.OnTapButtonCloseTutorial();
                })
                .AddTo(this);
        }
    }
}
