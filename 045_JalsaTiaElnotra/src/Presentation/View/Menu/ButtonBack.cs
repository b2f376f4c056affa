/*
 * Back button on the menu that returns to the title scene, either by tapping it or by pressing
 * Escape, logging a different tap label for each.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Core.Presentation.View;
using UnityModule;

namespace JalsaTia.Elnotra.Presentation.View.Menu {
    public class ButtonBack : UIBehaviour, IButtonView {

        private Image Image {
            set;
            get;
        }

        protected override void Start() {
            base.Start();

            this.RegisterEventActivationHandler();

            // Cached for the Escape check, which reads raycastTarget on each key press.
            Image = GetComponent<Image>();

            // ボタンが押下(Down)されたとき
            this.OnPointerDownAsObservable()
                .Take(1)
                .SelectMany(_ => {
                    return this.TapAsObservable();
                })
                .Subscribe(_ => {
                    FirebaseAnalytics<Elnotra.Utility.FirebaseAnalytics>.Instance.LogEventTap(
                        "menu",
                        "back" );

                    this.GetPresenter().TransitionToTitleScene();
                });


            // Escape presses are skipped while the image's raycastTarget is false. After the first
            // press that finds it true, SkipWhile lets the rest through, and Take(1) keeps only
            // that press. The tap path and the Escape path can each fire at most once,
            // independently of each other.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(x => !Image.raycastTarget)
                .Take(1)
                .SelectMany(_ => {
                    return this.TapAsObservable();
                })
                .Subscribe(_ => {
                    FirebaseAnalytics<Elnotra.Utility.FirebaseAnalytics>.Instance.LogEventTap(
                        "menu",
                        "back_android" );

                    this.GetPresenter().TransitionToTitleScene();
                });
        }
    }
}
