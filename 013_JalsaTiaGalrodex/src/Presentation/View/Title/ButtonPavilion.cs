/*
 * Title pavilion button with two inputs: a pointer down, or Escape while the button image is a
 * raycast target and its object is active. After one tap, either input reaches the presenter's
 * pavilion handler, each with its own analytics label.
 */
using JalsaTia.Galrodex.Utility;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Galrodex.Presentation.View.Title {
    /// <summary>
    /// タイトルの博物館ボタン
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class ButtonPavilion : UIBehaviour, IButtonView {
        /// <summary>
        /// Throttle window in seconds, shared by the pointer and Escape paths.
        /// </summary>
        private const float DurationSecondsActiveButton = 1f;
        private Image Image { get; set; }

        protected override void Start() {
            base.Start();
            this.RegisterEventActivationHandler();
            this.Image = GetComponent<Image>();
            this.OnPointerDownAsObservable()
                .Where(_ => !this.GetPresenter().LoadedAdditiveScene())
                .ThrottleFirst(System.TimeSpan.FromSeconds(DurationSecondsActiveButton))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => {
                    FirebaseAnalytics.Instance.LogEventTap("title", "back");
                    this.GetPresenter().OnTapButtonPavilion();
                })
                .AddTo(this);

            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => !this.GetPresenter().LoadedAdditiveScene())
                .Where(_ => this.Image.raycastTarget && gameObject.activeSelf)
                .ThrottleFirst(System.TimeSpan.FromSeconds(DurationSecondsActiveButton))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => {
                    FirebaseAnalytics.Instance.LogEventTap("title", "back_android");
                    this.GetPresenter().OnTapButtonPavilion();
                })
                .AddTo(this);
        }
    }
}
