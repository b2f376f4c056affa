/*
 * Replay button of the finish advertise scene. After event-activation handling is registered, each
 * pointer press waits for the button's tap observable and then calls the presenter's replay
 * handler. There is no Escape key path here.
 */
using JalsaTia.Common.Advertise.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using JalsaTia.Common.Button.Presentation.View;
using IButtonView = JalsaTia.Common.Button.Presentation.View.IButtonView;

namespace JalsaTia.Common.Advertise.Presentation.View.FinishAdvertise
{
    public class ButtonReplay : UIBehaviour, IButtonView, CAFU.Core.Presentation.View.IView
    {
        protected override void Start()
        {
            // FinishAdvertiseScene が表示されているか
            this.RegisterEventActivationHandler(true);

            // リプレイボタンクリック時の処理
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable(true, true))
                .Subscribe(_ => this.GetPresenter().OnButtonReplayClick());
        }
    }
}
