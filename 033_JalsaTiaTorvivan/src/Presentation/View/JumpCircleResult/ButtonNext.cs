/*
 * On the result screen, handles only the first pointer-down and waits for that tap to complete. It
 * then logs the tap, resets the presenter, and moves to the next scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx.Triggers;
using UniRx;
using UnityModule;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Utility;

namespace JalsaTia.Torvivan.Presentation.View.JumpCircleResult
{
    [RequireComponent(typeof(Image))]
    public class ButtonNext : UIBehaviour, IButtonView, CAFU.Core.Presentation.View.IView
    {
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(true);
            // First drops later presses, so the reset and scene transition cannot run twice.
            this.OnPointerDownAsObservable()
                .First()
                .SelectMany(_ => this.TapAsObservable(true, true))
                .Subscribe(_ => {
                    FirebaseAnalytics.Instance.LogEventTap("jump_circle_result", "next");
                    this.GetPresenter().Reset();
                    this.GetPresenter().TransitionToNextScene();
                })
                .AddTo(this);
        }
    }
}
