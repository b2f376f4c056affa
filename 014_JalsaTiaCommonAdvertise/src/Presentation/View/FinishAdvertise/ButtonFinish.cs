/*
 * Finish button of the finish advertise scene. A pointer press, or the Escape key, waits for the
 * button's tap observable and then reports the finish to the presenter. The label passed with the
 * report names which input was used.
 */
using JalsaTia.Common.Advertise.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using JalsaTia.Common.Button.Presentation.View;
using IButtonView = JalsaTia.Common.Button.Presentation.View.IButtonView;

namespace JalsaTia.Common.Advertise.Presentation.View.FinishAdvertise
{
    public class ButtonFinish : UIBehaviour, IButtonView, CAFU.Core.Presentation.View.IView
    {
        /// <summary>
        /// Cached in Start. Its raycastTarget acts as the enabled flag that the Escape handling
        /// waits for.
        /// </summary>
        private Image Image { get; set; }

        protected override void Start()
        {
            base.Start();

            // Must be fetched before the Escape subscription, whose SkipWhile reads raycastTarget.
            // Because of First, only one Escape press, the first one after the image becomes a
            // raycast target, is ever handled.
            this.Image = this.GetComponent<Image>();

            // FinishAdvertiseScene が表示されているか
            this.RegisterEventActivationHandler(true);

            // 終了ボタンクリック時の処理
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable(true, true))
                .Subscribe(_ => this.GetPresenter().OnButtonFinishClick("finish"));

            // AndroidのバックキーでFinishAdvertiseが終了
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(_ => !this.Image.raycastTarget) // ボタンが有効になるまでは受け付けない
                .First()
                .SelectMany(_ => this.TapAsObservable(true, true))
                .Subscribe(_ => this.GetPresenter().OnButtonFinishClick("finish_android"))
                .AddTo(this);
        }
    }
}
