/*
 * Back button for the start scene. It reacts to a pointer down or the Escape key, and each path
 * acts at most once. The first trigger waits for one tap with sound, logs a tap event and calls
 * the presenter's OnTapButtonBack. GetPresenter resolves to the start scene's presenter through
 * this namespace's extension.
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
using UnityEngine.UI;

namespace JalsaTia.Evreto.Presentation.View.Start
{
	public class ButtonBack : UIBehaviour , IButtonView
	{
		protected override void Start()
		{
			base.Start();
			
			// The two paths are separate streams, so a pointer tap and an Escape press can each
			// call OnTapButtonBack once.
			StartObservingPointerDown();
			StartObservingKeyDown();
		}
		
		/// <summary>
		/// ポインターダウン処理開始
		/// </summary>
		private void StartObservingPointerDown()
		{
			// タップ処理を実装
			this.OnPointerDownAsObservable()
				.Take(1)
				.SelectMany(_ => this.TapAsObservable(withSound: true).Take(1))
				.Subscribe(_ =>
				{
					FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap(
						this.GetPresenter().AnalyticsSceneName,
						item: "back"
					);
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
				.Take(1)
				.SelectMany(_ => this.TapAsObservable(withSound: true).Take(1))
				.Subscribe(_ =>
				{
					// Escape presses are dropped while the Image's raycastTarget is false; after
					// the first press that finds it true, later presses pass too, but Take(1)
					// keeps only one. The event is logged as back_android.
					FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap(
						this.GetPresenter().AnalyticsSceneName,
						item: "back_android"
					);
					this.GetPresenter().OnTapButtonBack();
				})
				.AddTo(this);
		}
	}
}
