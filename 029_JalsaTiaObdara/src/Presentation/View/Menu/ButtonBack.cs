using System;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Obdara.Application;
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Obdara.Presentation.View.Menu
{
    /// <summary>
    /// Back button on the menu. It responds to taps and to the Escape key.
    /// </summary>
    public class ButtonBack : UIBehaviour, IButtonView
    {
        // Life cycle

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);
            this.StartObservingPointerDown();
            this.StartObservingKeyDown();
        }

        // Functions

        void StartObservingPointerDown()
        {
            // A pointer-down plays the tap animation, and the back action runs when it ends. Presses
            // within one second of the last one are ignored, which stops repeated back actions.
            this.OnPointerDownAsObservable()
            .ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON))
            .SelectMany(_ => this.TapAsObservable().Take(1))
            .Subscribe(_ => {
                this.GetPresenter().OnTapButtonBack();
            })
            .AddTo(this);
        }

        void StartObservingKeyDown()
        {
            // Escape acts only while the image accepts raycasts, so a disabled button also ignores
            // the key. The key also plays the tap animation and acts when it ends.
            this.OnKeyDownAsObservable(KeyCode.Escape)
            .Where(_ => this.GetComponent<Image>().raycastTarget)
            .ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON))
            .SelectMany(_ => this.TapAsObservable().Take(1))
            .Subscribe(_ => {
                this.GetPresenter().OnTapButtonBack();
            })
            .AddTo(this);
        }
    }
}
