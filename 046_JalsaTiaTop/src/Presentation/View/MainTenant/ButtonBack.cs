/*
 * Sends the Level2 tenant's back action to the MainTenant presenter, from either a
 * press-then-release on this button or an Escape key press. The button is registered with
 * RegisterEventActivationHandler(true). ThrottleFirst drops any press within one second of an
 * accepted one: presses at 0.0s and 0.6s give one back action, while a third press at 1.2s gives
 * another.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Top.Presentation.View.MainTenant
{
    /// <summary>Level2テナント内にある「戻る」ボタンView</summary>
    public class ButtonBack : UIBehaviour, IButtonView
    {
        /// <summary>
        /// The Escape chain waits until raycastTarget is true and takes the first key press after
        /// that. It then forwards each following emission of TapAsObservable(true).
        /// </summary>
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(true);

            // NOTE: ボタンを「押下」→「押下解除」で処理進行する
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .SelectMany(_ => this.TapAsObservable(true).Take(1))
                .Subscribe(_ => this.GetPresenter().OnTapButtonBack());

            // NOTE: Android端末のバックキーが押下されタイミングでイベント処理進行
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(x => GetComponent<Image>().raycastTarget == false) // NOTE: raycastTargetが無効な間はイベントをスキップする
                .First() // NOTE: ↑でSkipWhileした値の最初のトリガーのみを流す
                .SelectMany(_ => this.TapAsObservable(true))
                .Subscribe(_ => this.GetPresenter().OnTapButtonBack())
                .AddTo(this);
        }
    }
}
