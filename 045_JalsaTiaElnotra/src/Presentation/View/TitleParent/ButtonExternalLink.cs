/*
 * Opens an external download link from the title parent scene; on iOS the link opens only through
 * the parental gate's success callback, and on other platforms it opens at once.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Elnotra.Presentation.View.TitleParent
{
	public class ButtonExternalLink : UIBehaviour, IButtonView
	{
		/// <summary>
		/// Throttle window: after a press, any further press within one second is dropped, so a
		/// quick double tap opens at most one tap stream.
		/// </summary>
		private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

		protected override void Start()
		{
			base.Start();
			this.RegisterEventActivationHandler();
			// 他社アプリDLボタンをタップした時
			this.OnPointerDownAsObservable()
				.ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
				.SelectMany(_ => this.TapAsObservable(withSound: true, handleEventActivation: false).Take(1))
				.Subscribe(_ =>
				{
					JalsaTia.Elnotra.Utility.FirebaseAnalytics.Instance.LogEventTap("title_parent", "external_link");
					// The gate takes a success callback, then a close callback, then two strings
					// that match the pavilion and scene names used in the analytics calls.
					if (Application.platform == RuntimePlatform.IPhonePlayer)
					{
						// iOSならペアレンタルゲートを表示する
						this.GetPresenter().OpenParentalGate(
							() =>
							{
								// 他社アプリダウンロードURLを開く
								this.GetPresenter().OpenExternalLinkURL();
							},
							() =>
							{
								// ペアレンタルゲートを閉じた
							}, 
							"elnotra", 
							"title_parent" 
						);
					}
					else
					{
						// iOS以外はペアレンタルゲートを表示せずに他社アプリダウンロードURLを開く
						this.GetPresenter().OpenExternalLinkURL();
					}
				})
				.AddTo(this.gameObject);
		}
	}
}
