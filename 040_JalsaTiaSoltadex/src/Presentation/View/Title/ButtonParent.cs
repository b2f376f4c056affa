/*
 * Title button that asks TitlePresenter to go to the parents screen.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Soltadex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.View.Title
{
    public class ButtonParent : UIBehaviour, IButtonView
    {
        private void Start()
        {
            var presenter = this.GetPresenter<TitlePresenter>();
            var buttonImage = GetComponent<Image>();

            /// <summary>
            /// Inspector上でAdvertiseEventActivationHandlerを設定し、自身を登録する
            /// Start()のなるべく早いタイミングで有効化しないと、OnPointerDownAsObservableが正しく動かない
            /// </summary>
            this.RegisterEventActivationHandler(true);
            
            // A press counts only while the image is fully opaque. After one press is accepted,
            // presses in the next 1500 ms are dropped, and the first completed tap then calls
            // ToParents. TakeUntilDisable ends the stream when the component is disabled, and
            // because Start runs only once, the stream is not set up again.
            this.OnPointerDownAsObservable()
                .Where(_ => buttonImage.color.a >= 1)
                .ThrottleFirst(TimeSpan.FromMilliseconds(1500))
                .SelectMany(_ => this.TapAsObservable().First())
                .TakeUntilDisable(this)
                .Subscribe( _ => presenter.ToParents())
                .AddTo(this);
        }
    }
}
