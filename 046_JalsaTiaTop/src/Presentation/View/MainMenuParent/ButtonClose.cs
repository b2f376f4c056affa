/*
 * Turns either a press-then-release on this close button or an Escape key press into the
 * MainMenuParent presenter's OnTapButtonClose. The Escape path is held back until the button's
 * Image has raycastTarget set to true.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Top.Presentation.View.MainMenuParent
{
    /// <summary>メインメニュー親画面内にある「閉じる」ボタンView</summary>
    public class ButtonClose : UIBehaviour, IButtonView
    {
        /// <summary>
        /// The Escape chain acts on only the first key press that arrives once raycastTarget is
        /// true. After that press, it forwards each later emission of TapAsObservable(true).
        /// </summary>
        protected override void Start()
        {
            base.Start();

            // NOTE: ボタンを「押下」→「押下解除」で処理進行する
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable(true).Take(1))
                .Subscribe(_ => this.GetPresenter().OnTapButtonClose());

            // NOTE: Android端末のバックキーが押下されタイミングでイベント処理進行
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(x => GetComponent<Image>().raycastTarget == false) // NOTE: raycastTargetが無効な間はイベントをスキップする
                .First() // NOTE: ↑でSkipWhileした値の最初のトリガーのみを流す
                .SelectMany(_ => this.TapAsObservable(true))
                .Subscribe(_ => this.GetPresenter().OnTapButtonClose())
                .AddTo(this);
        }
    }
}
