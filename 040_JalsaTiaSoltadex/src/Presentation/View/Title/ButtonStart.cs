/*
 * Start button on the title screen that moves to the menu through TitlePresenter. It does this
 * once, and only after the button is fully opaque.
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
    public class ButtonStart : UIBehaviour, IButtonView
    {
        private void Start()
        {
            var presenter = this.GetPresenter<TitlePresenter>();
            // The Image is cached here, and its alpha is read on each press to decide whether
            // input is accepted.
            var buttonImage = GetComponent<Image>();

            base.Start();

            /// <summary>
            /// Inspector上でAdvertiseEventActivationHandlerを設定し、自身を登録する
            /// Start()のなるべく早いタイミングで有効化しないと、OnPointerDownAsObservableが正しく動かない
            /// </summary>
            this.RegisterEventActivationHandler(true);

            /// <summary>
            /// ScnennController#OnStart()時点ではまだadvertiseボタンをPressed状態にできない
            /// 理由はObservableExtensions.Returns<bool>(Image.CrossFadeColorAsObservable())にて
            /// advertisボタンの表示アニメーションが動き出すタイミングが不定のため
            /// その為、ここでスタートボタンを先に非アクティブ状態にして、スタートボタンが押されてしまわないようにする
            /// </summary>
            this.Wait();

            // Take(1) keeps only the first press made at full opacity, so later presses are
            // ignored. The first tap after that press calls ToMenu, and TakeUntilDisable stops the
            // chain if the component is disabled first.
            this.OnPointerDownAsObservable()
              .Where(_ => buttonImage.color.a >= 1)
              .Take(1)
              .SelectMany(_ => this.TapAsObservable().First())
              .TakeUntilDisable(this)
              .Subscribe(_ => presenter.ToMenu())
              .AddTo(this);
        }
    }
}
