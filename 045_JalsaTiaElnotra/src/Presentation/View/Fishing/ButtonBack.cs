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
            // The Escape key works as back on Android. Both SkipWhile checks must pass in turn:
            // input must be active and the ready scene must be gone. After that, SkipWhile stops
            // checking for good.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(x => !this.Image.raycastTarget)
                .SkipWhile(_ => this.GetPresenter().LoadedFishingReadyScene())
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
