/*
 * External link button on the title parent page, and its active state follows the event activator.
 * Pointer downs are throttled to one per second, and each accepted press waits for one tap with
 * sound off. On WebGL the tap opens the parental gate and calls OnTapButtonExternalLink only when
 * the gate unlocks, while closing the gate does nothing. On other platforms it logs an
 * external_link tap and calls OnTapButtonExternalLink directly.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Evreto.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;
using UnityEngine.EventSystems;

namespace JalsaTia.Evreto.Presentation.View.TitleParent
{
	/// <summary>
	/// ボタン 外部リンク
	/// </summary>
	public class ButtonExternalLink : UIBehaviour , IButtonView
	{
        #region const

        /// <summary>
        /// Throttle window in seconds; a press 0.3 s after an accepted press is dropped, and a
        /// press 1.1 s after it is accepted.
        /// </summary>
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;

        #endregion

        protected override void Start()
		{
			base.Start();
			
			// イベントのアクティブ状態にあわせて、ゲームオブジェクトの非アクティブ・アクティブを行う
			this.RegisterEventActivationHandler();
			
			StartObservingPointerDown();
		}

		/// <summary>
		/// ポインターダウン処理開始
		/// </summary>
		private void StartObservingPointerDown()
		{
			// タップ処理を実装
			this.OnPointerDownAsObservable()
			    .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
				.SelectMany(_ => this.TapAsObservable(withSound: false).Take(1))
				.Subscribe(_ =>
				{
					// Only the WebGL branch goes through the parental gate, and that branch logs
					// no tap event.
					if (UnityEngine.Application.platform == RuntimePlatform.WebGLPlayer)
					{
						// 保護者の同意を促す
						this.GetPresenter().OpenParentalGate(
						  onUnlock: () => { this.GetPresenter().OnTapButtonExternalLink(); },
						  onClose: () => { },
						  pavilionName: JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.GetPavilionName(),
						  triggerName: this.GetPresenter().AnalyticsSceneName
						);
					}
					else
					{
						// Logged before the link action, so the event is recorded even if that
						// call fails.
						FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap(
							this.GetPresenter().AnalyticsSceneName,
							item: "external_link"
						); 
						this.GetPresenter().OnTapButtonExternalLink();
					}
				})
				.AddTo(this);
		}
	}
}
