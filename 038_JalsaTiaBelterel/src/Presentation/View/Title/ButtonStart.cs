/*
 * A title-screen start button. After registering with the event-activation handler and calling
 * Wait, it handles only the first press. It then waits for the first value of
 * TapAsObservable(true, true), logs a "start" tap and tells the presenter to start.
 */
using System.Diagnostics.CodeAnalysis;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Belterel.Presentation.Presenter;
using JalsaTia.Belterel.Application;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
#pragma warning disable 618
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Belterel.Presentation.View.Title
{
	/// <summary>
	/// タイトル画面のゲーム開始Button
	/// </summary>
	[SuppressMessage("Java", "S110:Inheritance tree of classes should not be too deep", Justification = "Library is out of control.")]
	public class ButtonStart : UIBehaviour, IButtonView
	{
		////////////////////////////////////////////////////////
		//
		//  ライフサイクルメソッド
		//
		////////////////////////////////////////////////////////

		#region ライフサイクルメソッド(MonoBehaviour)

		protected override void Start()
		{
			base.Start();

			this.RegisterEventActivationHandler(true);
			this.Wait();
			StartObservingOnPointerDown();
		}

		#endregion


		////////////////////////////////////////////////////////
		//
		//  非公開メソッド
		//
		////////////////////////////////////////////////////////

		#region 非公開メソッド

		/// <summary>
		/// タップを監視を開始
		/// </summary>
		private void StartObservingOnPointerDown()
		{
			this
			.OnPointerDownAsObservable()
			.Take(1) // 複数のボタンからNextのregisterActionが複数回呼ばれることを防止
			.SelectMany(_ =>
			{
				return this.TapAsObservable(true, true).Take(1);
			})
			.Subscribe(_ =>
			{
				// ボタンイベント後
				OnPointerDown();
			})
			.AddTo(this);
		}

		/// <summary>
		/// タップ時
		/// </summary>
		private void OnPointerDown()
		{
			// The tap is logged under the presenter's analytics scene name, and it is recorded
			// before the presenter is told of the tap.
			FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "start");
			// ボタンイベント
			this.GetPresenter().OnTapStartButton();
		}

		#endregion
	}
}
