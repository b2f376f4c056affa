/*
 * Close button of the title advertise scene. A pointer press, or the Escape key, waits for the
 * button's tap observable and then reports the close with a label naming the input. Escape presses
 * are ignored until the presenter reports the advertise scene loaded. After that, each press
 * counts while the Image is a raycast target, not just the first one.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using JalsaTia.Common.Button.Presentation.View;
using IButtonView = JalsaTia.Common.Button.Presentation.View.IButtonView;

namespace JalsaTia.Common.Advertise.Presentation.View.TitleAdvertise
{
    public class ButtonClose : UIBehaviour, IButtonView, IView
    {
        protected override void Start()
        {
            base.Start();

            // Tap有効かどうか
            this.RegisterEventActivationHandler(true);

            // 終了ボタンクリック時の処理
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable(true, true))
                .Subscribe(_ => this.GetPresenter().OnButtonCloseClick("close"));

            // TitleAdvertiseScene が表示されていて、かつボタンTapが有効か
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(_ => !this.GetPresenter().LoadedAdvertiseScene())
                .Where(_ => this.GetComponent<Image>().raycastTarget)
                .SelectMany(_ => this.TapAsObservable(true, true))
                .Subscribe(_ => this.GetPresenter().OnButtonCloseClick("close_android"))
                .AddTo(this);
        }
    }
}
