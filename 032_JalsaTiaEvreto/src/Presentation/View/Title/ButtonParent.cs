/*
 * Button that leads to the parent page from the title. Its active state follows the event
 * activator through RegisterEventActivationHandler. Each pointer down waits for one tap with
 * sound, then logs a parent tap and calls OnTapButtonParent.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.View.Title
{
	/// <summary>
	/// ボタン 親ページへ
	/// </summary>
	public class ButtonParent : UIBehaviour , IButtonView
	{
		protected override void Start()
		{
			base.Start();
			
			// イベントのアクティブ状態にあわせて、ゲームオブジェクトの非アクティブ・アクティブを行う
			this.RegisterEventActivationHandler();

			// There is no Take(1) before SelectMany, so every pointer down starts its own tap wait
			// and can produce a call.
			this.OnPointerDownAsObservable()
				.SelectMany(_ => this.TapAsObservable(withSound: true).Take(1))
				.Subscribe(_ =>
				{
					FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap(
						this.GetPresenter().AnalyticsSceneName,
						item: "parent"
					);
					this.GetPresenter().OnTapButtonParent();
				})
				.AddTo(this);
		}
	}
}
