/*
 * The title start button: a pointer-down followed by a tap logs the event and asks the presenter
 * to begin the move to the menu.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.SolnoNex.Utility;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.SolnoNex.Presentation.View.Title
{
    public class ButtonStart : UIBehaviour, IButtonView, IView
    {
        /// <summary>
        /// There is no throttle and no Take(1) here, so every completed tap calls
        /// OnClickButtonStart again.
        /// </summary>
        protected override void Start()
        {
            // イベント許可
            this.RegisterEventActivationHandler();

            // ボタンが押された時の動作を登録する
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ =>
                {
                    // ログ送信
                    FirebaseAnalytics.Instance.LogEventTap("title", "start");

                    // メニュー画面遷移開始
                    this.GetPresenter().OnClickButtonStart();
                });
        }
    }
}
