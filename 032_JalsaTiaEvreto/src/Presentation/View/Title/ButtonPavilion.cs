/*
 * Pavilion return button on the title screen, triggered by a pointer down or the Escape key. Both
 * paths pass through a one-second ThrottleFirst, wait for one tap with sound, log a tap and call
 * OnTapButtonPavilion. The Escape path also needs the EventActivator singleton to be active and
 * the presenter's EnableEscapeKey to return true.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.View.Title
{
	/// <summary>
	/// パビリオン戻るボタン
	/// </summary>
	public class ButtonPavilion : UIBehaviour , IButtonView
	{
        #region const

        /// <summary>
        /// Throttle window in seconds; with presses at 0.0 s, 0.5 s and 1.2 s, the first and third
        /// are accepted and the second is dropped.
        /// </summary>
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;

        #endregion

        protected override void Start()
		{
			base.Start();
			
			// イベントのアクティブ状態にあわせて、ゲームオブジェクトの非アクティブ・アクティブを行う
			this.RegisterEventActivationHandler();
			
			// The pointer and Escape streams keep separate throttle windows, so a tap and an
			// Escape press within one second of each other can both go through.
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
				.SelectMany(_ => this.TapAsObservable(withSound: true).Take(1))
				.Subscribe(_ =>
				{
					JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap(
						this.GetPresenter().AnalyticsSceneName,
						item: "back"
					);
					this.GetPresenter().OnTapButtonPavilion();
				})
				.AddTo(this);

			// Androidのキーイベント
			this.OnKeyDownAsObservable(KeyCode.Escape)
				.Where(_ => Singleton<EventActivator>.Instance.IsActive())
				.Where(_ => this.GetPresenter().EnableEscapeKey())
				.ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
				.SelectMany(_ => this.TapAsObservable(withSound: true).Take(1))
				.Subscribe(_ =>
				{
					// The two Where filters run before the throttle, so an Escape press they
					// reject does not start a one-second window.
					JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap(
						this.GetPresenter().AnalyticsSceneName,
						"back_android"
					);
					
					this.GetPresenter().OnTapButtonPavilion();
				})
				.AddTo(this);
		}
	}
}
