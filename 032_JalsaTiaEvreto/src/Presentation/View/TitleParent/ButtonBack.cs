/*
 * Back button for the title parent page. Its active state follows the event activator, and it is
 * triggered by a pointer down or the Escape key. Each path keeps only its first trigger through
 * First(). It then passes every value from TapAsObservable with sound, logging a tap and calling
 * OnTapButtonBack for each one.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.View.TitleParent
{
	public class ButtonBack : UIBehaviour , IButtonView
	{
		protected override void Start()
		{
			base.Start();
			
			// イベントのアクティブ状態にあわせて、ゲームオブジェクトの非アクティブ・アクティブを行う
			this.RegisterEventActivationHandler();

			StartObservingPointerDown();
			// The two paths are separate streams, so a pointer tap and an Escape press can each
			// lead to OnTapButtonBack.
			StartObservingKeyDown();
		}
		
		/// <summary>
		/// ポインターダウン処理開始
		/// </summary>
		private void StartObservingPointerDown()
		{
			// タップ処理を実装
			this.OnPointerDownAsObservable()
				.First()
				.SelectMany(_ => this.TapAsObservable(withSound: true))
				.Subscribe(_ =>
				{
					// No Take(1) is applied to the tap stream, so this runs for each value it
					// emits after the first pointer down.
					FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, item: "back");
					this.GetPresenter().OnTapButtonBack();
				})
				.AddTo(this);
		}

		/// <summary>
		/// キーダウン処理開始
		/// </summary>
		private void StartObservingKeyDown()
		{
			// タップ処理を実装
			this.OnKeyDownAsObservable(KeyCode.Escape)
				.SkipWhile(x => !GetComponent<Image>().raycastTarget)
				.First()
				.SelectMany(_ => this.TapAsObservable(withSound: true))
				.Subscribe(_ =>
				{
					// Escape presses are skipped until the Image's raycastTarget is true; the
					// first press after that is the only one used.
					FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, item: "back_android");
					this.GetPresenter().OnTapButtonBack();
				})
				.AddTo(this);
		}

	}
}
