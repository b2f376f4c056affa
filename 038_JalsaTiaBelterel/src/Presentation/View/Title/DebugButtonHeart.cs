/*
 * A debug-only title button that changes the heart count by a serialized step. In non-debug
 * builds, Awake destroys its GameObject. Each press waits for the first value of
 * TapAsObservable(true, false) and then passes Step to the presenter. There is no throttle or
 * Take(1), so every press counts.
 */
using JalsaTia.Common.Button.Presentation.View;
using System;
using System.Diagnostics.CodeAnalysis;
using CAFU.Core.DependencyInjection;
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
#pragma warning disable 618

namespace JalsaTia.Belterel.Presentation.View.Title
{
	/// <summary>
	/// ハートが増える・減らすButton
	/// </summary>
	[SuppressMessage("Java", "S110:Inheritance tree of classes should not be too deep", Justification = "Library is out of control.")]
	public class DebugButtonHeart : UIBehaviour, IButtonView
	{
		////////////////////////////////////////////////////////
		//
		//  パラメータ
		//
		////////////////////////////////////////////////////////

		#region パラメータ（非公開用）

		/// <summary>
		/// ハートを増加させる個数
		/// </summary>
		private int Step => step;

		#endregion


		#region パラメータ（シリアライズ用）

		/// <summary>
		/// ハートを増加させる個数
		/// </summary>
		[SerializeField]
		private int step;

		#endregion


		////////////////////////////////////////////////////////
		//
		//  ライフサイクルメソッド
		//
		////////////////////////////////////////////////////////

		#region ライフサイクルメソッド(EventSystem)

		protected override void Awake()
		{
			base.Awake();

			Activation();
		}

		protected override void Start()
		{
			base.Start();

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
		/// 有効/無効を設定する
		/// </summary>
		private void Activation()
		{
			// Debug.isDebugBuild is false in release players, so the button is removed there.
			// Unity's Destroy takes effect at the end of the frame rather than immediately.
			if (!Debug.isDebugBuild)
			{
				Destroy(gameObject);
			}
		}

		/// <summary>
		/// タップを監視を開始
		/// </summary>
		private void StartObservingOnPointerDown()
		{
			this
			.OnPointerDownAsObservable()
			.SelectMany(_ =>
			{
				// The second argument is false here, while the other title buttons pass true. With
				// Step set to 5, each press sends 5; a negative step such as -1 lowers the count.
				return this.TapAsObservable(true, false).Take(1);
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
			// ボタンイベント
			this.GetPresenter().DebugUpdateHeartCount(Step);
		}

		#endregion
	}
}
