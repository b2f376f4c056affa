/*
 * Parent scene back button with two inputs: the first pointer down, or the first Escape once the
 * Image is a raycast target. Either one switches to listening for taps, and each tap logs
 * analytics and unloads the scene.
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

namespace Presentation.View.TitleParent {
    /// <summary>
    /// タイトルの、保護権のボタンクラス
    /// </summary>
    public class ButtonBack : UIBehaviour, IButtonView {
        protected override void Start() {
            base.Start();
            this.RegisterEventActivationHandler();
            this.OnPointerDownAsObservable()
                .First()
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ => {
                    FirebaseAnalytics.Instance.LogEventTap("title_parent", "back");
                    this.GetPresenter().UnloadScene();
                })
                .AddTo(this);

            this.OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(x => !this.GetComponent<Image>().raycastTarget)
                .First()
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ => {
                    FirebaseAnalytics.Instance.LogEventTap("title_parent", "back_android");
                    this.GetPresenter().UnloadScene();
                })
                .AddTo(this);
        }
    }
}
