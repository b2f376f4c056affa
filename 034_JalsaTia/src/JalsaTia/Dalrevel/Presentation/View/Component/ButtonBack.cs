/*
 * Turns a press on the back button, or the Escape key, into a single back action on the presenter.
 * Both paths share the presenter's ButtonBackEnabled flag. Whichever path passes first clears the
 * flag, which closes the other path. Each path then waits for a tap on this button before it logs
 * and calls OnTapButtonBack.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Presentation.Presenter.Component;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx.Triggers;
using UnityModule;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UnityEngine.UI;

namespace JalsaTia.Dalrevel.Presentation.View.Component
{
    public class ButtonBack : UIBehaviour,
        IButtonView
    {
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(true);
            StartObservingPointerDown();
            StartObservingEscapeKeyDown();
        }

        private void StartObservingPointerDown()
        {
            var presenter = this.GetPresenter<IBackButtonPresenter>();
            // Because Take(1) follows the Do, this stream acts at most once per component, and the
            // flag is cleared on the press, before the tap completes.
            this.OnPointerDownAsObservable()
                .Where(_ => presenter.ButtonBackEnabled)
                .Do(_ => { presenter.ButtonBackEnabled = false; })
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(presenter.AnalyticsSceneName, "back");
                    presenter.OnTapButtonBack();
                })
                .AddTo(this);
        }

        private void StartObservingEscapeKeyDown()
        {
            var presenter = this.GetPresenter<IBackButtonPresenter>();

            // Escape only counts while this button's Image is a raycast target.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => GetComponent<Image>().raycastTarget)
                .Where(_ => presenter.ButtonBackEnabled)
                .Do(_ => { presenter.ButtonBackEnabled = false; })
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    // Logged under a separate item name so that key presses can be told apart from
                    // touches.
                    FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(presenter.AnalyticsSceneName, "back_android");
                    presenter.OnTapButtonBack();
                })
                .AddTo(this);
        }
    }
}
