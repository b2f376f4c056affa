/*
 * Back button for the prepare scene. A tap or the Escape key logs an analytics tap and then moves
 * to the menu scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.Button.Presentation.View;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Elnotra.Presentation.View.Prepare
{
	public class ButtonBack : UIBehaviour, IButtonView
	{
		/// <summary>
		/// Because of Take(1), only the first pointer-down starts watching TapAsObservable.
		/// </summary>
		protected override void Start()
		{
			base.Start();

			// ボタンのタップイベント登録
			this
				.OnPointerDownAsObservable()
				.Take(1)
				.SelectMany(_ => this.TapAsObservable(true, true))
				.Subscribe(
				_ => {

					// アナリティクスに戻るボタンタッチを送信します
					FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap(
						"prepare",
						"back"
					);

					this.GetPresenter().TransitionToMenuScene();
				}
			);

			// Escape is handled separately from taps, fires at most once, and logs "back_android"
			// instead of "back".
			this
				.OnKeyDownAsObservable(KeyCode.Escape)
				.Take(1)
				.Subscribe(
				_ => {

					// アナリティクスに戻るボタンタッチを送信します
					FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap(
						"prepare",
						"back_android"
					);

					this.GetPresenter().TransitionToMenuScene();
				}
			);
		}
	}
}
