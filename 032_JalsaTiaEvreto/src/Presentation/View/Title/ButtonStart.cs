/*
 * Start-game button on the title screen. Its active state follows the event activator. It calls
 * Wait whenever the presenter reports that the show timeline has finished. Each pointer down waits
 * for one tap with sound, then logs a start tap and calls OnTapButtonStart.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.View.Title
{
	/// <summary>
	/// ボタン ゲーム開始
	/// </summary>
	public class ButtonStart : UIBehaviour , IButtonView
	{
        #region MonoBehaviour Events

        protected override void Start()
        {
            base.Start();

            // イベントのアクティブ状態にあわせて、ゲームオブジェクトの非アクティブ・アクティブを行う
            this.RegisterEventActivationHandler();

            // 表示演出が終了してクリック可能かどうか
            this.GetPresenter().OnFinishedShowTimelineAsObservable()
              .Subscribe(_ =>
              {
                  // Runs once for each notification from the presenter's stream, and the
                  // subscription ends with this object through AddTo.
                  this.Wait();
              })
              .AddTo(this);

            // Pointer downs are not limited here, so each press starts its own tap wait.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable(withSound: true).Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap(
                      this.GetPresenter().AnalyticsSceneName,
                      item: "start"
                    );
                    this.GetPresenter().OnTapButtonStart();
                })
                .AddTo(this);
        }

		#endregion
	}
}
