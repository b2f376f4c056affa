/*
 * A title-screen back button that returns to the pavilion list, triggered either by a press or by
 * the Escape key. Both paths wait for the first value of TapAsObservable(true, true), log a tap
 * under the presenter's analytics scene name and call OnTapPavilionButton. They differ only in the
 * logged label, "back" or "back_android". Each path has its own Take(1), so each handles at most
 * one event for the life of the button.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using CAFU.Core.DependencyInjection;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Belterel.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Belterel.Application;

#pragma warning disable 618

namespace JalsaTia.Belterel.Presentation.View.Title
{
	/// <summary>
	/// タイトル画面のパビリオン一覧へ復帰するButton
	/// </summary>
	[SuppressMessage("Java", "S110:Inheritance tree of classes should not be too deep", Justification = "Library is out of control.")]
	public class ButtonPavilion : UIBehaviour, IButtonView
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
			StartObservingOnPointerDown();
			StartObservingOnKeyDown();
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
			// Because of Take(1), only the first press is ever handled, and later presses are
			// ignored for the rest of this button's lifetime.
			this
			.OnPointerDownAsObservable()
			.Take(1)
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
			FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back");
			// ボタンイベント
			this.GetPresenter().OnTapPavilionButton();
		}

		/// <summary>
		/// KeyDownを監視を開始
		/// </summary>
		private void StartObservingOnKeyDown()
		{
			// SkipWhile drops Escape presses while the presenter reports an additive scene as
			// loaded. Once a press gets through, the check stops and Take(1) keeps only that
			// press. For example, if Escape is pressed twice with the additive scene open and once
			// after it closes, only the third press reaches OnKeyDown.
			this
			.OnKeyDownAsObservable(KeyCode.Escape)
			.SkipWhile(_ =>
			{
				// 追加シーンでの戻るを無効化
				return this.GetPresenter().LoadedAdditiveScene();
			})
			.Take(1)
			.SelectMany(_ =>
			{
				return this.TapAsObservable(true, true).Take(1);
			})
			.Subscribe(_ =>
			{
				// ボタンイベント後
				OnKeyDown();
			})
			.AddTo(this);
		}

		/// <summary>
		/// KeyDown時
		/// </summary>
		private void OnKeyDown()
		{
			FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back_android");
			// ボタンイベント
			this.GetPresenter().OnTapPavilionButton();
		}

		#endregion
	}
}
