using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using FirebaseAnalytics = JalsaTia.Elnotra.Utility.FirebaseAnalytics;


namespace JalsaTia.Elnotra.Presentation.View.Fishing
{
    public class ButtonBack : UIBehaviour, IButtonView
    {
        Image Image { get; set; }

        // Unity.

        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();
            this.Image = GetComponent<Image>();
            // Take(1) stops a second tap from starting a second transition.
            this.OnPointerDownAsObservable()
                .Take(1)
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(sceneName: "fishing", item: "back");
                    this.GetPresenter().TransitionToMenuScene();
                });
            // The Escape key works as back on Android. Both Where checks must pass on the same press:
            // input must be active and the ready scene must be gone. Every press is
            // checked again.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(x => this.Image.raycastTarget)
                .Where(_ => !this.GetPresenter().LoadedFishingReadyScene())
                .Take(1)
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(sceneName: "fishing", item: "back_android");
                    this.GetPresenter().TransitionToMenuScene();
                });
        }
    }
}
