/*
 * A title-screen button that leads to the parent screen. Start registers the button with the
 * event-activation handler and then watches presses. Each press that gets through a one-second
 * ThrottleFirst waits for the first value of TapAsObservable(true, true), then logs a "parent" tap
 * and calls the presenter. Unlike the start and pavilion buttons, it has no Take(1) on presses, so
 * it can fire again once the throttle window has passed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Belterel.Application;
using JalsaTia.Belterel.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
#pragma warning disable 618

namespace JalsaTia.Belterel.Presentation.View.Title
{
	/// <summary>
	/// タイトル画面の保護者画面へ移動するButton
	/// </summary>
	[SuppressMessage("Java", "S110:Inheritance tree of classes should not be too deep", Justification = "Library is out of control.")]
	public class ButtonParent : UIBehaviour, IButtonView
	{
		////////////////////////////////////////////////////////
		//
		//  定数
		//
		////////////////////////////////////////////////////////

		#region 定数

		/// <summary>
		/// ボタンから初期化→タップ禁止を解除する秒数
		/// </summary>
		private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;

		#endregion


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
			.ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
			.SelectMany(_ =>
			{
				// Take(1) ends each inner tap stream after one value, so one press produces at
				// most one call.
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
			// The tap is logged under the presenter's analytics scene name before the presenter
			// handles it.
			FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "parent");
			// ボタンイベント
			this.GetPresenter().OnTapParentButton();
		}

		#endregion
	}
}
