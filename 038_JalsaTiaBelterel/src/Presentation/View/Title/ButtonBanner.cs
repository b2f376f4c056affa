/*
 * A title-screen banner that loads its image from a banner model. For each model the presenter
 * emits, SelectMany starts a load of that model's icon, and each loaded texture replaces the
 * RawImage's previous texture. After each texture is set, the animator's "Show" trigger fires.
 * Presses pass through a one-second ThrottleFirst before the presenter is asked to load the title
 * advertise scene.
 */
using JalsaTia.Common.Button.Presentation.View;
using AccessorUtility; 
using System;
using CAFU.Core.DependencyInjection;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.Model;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Belterel.Presentation.View.Title
{
	/// <summary>
	/// タイトル画面の広告面の画像に紐づけるButton
	/// </summary>
	#pragma warning disable 618
	public class ButtonBanner : UIBehaviour, IButtonView, IAnimatorAccessor
	{
		////////////////////////////////////////////////////////
		//
		//  定数
		//
		////////////////////////////////////////////////////////

		#region 定数

		/// <summary>
		/// trigger名：表示
		/// </summary>
		private const string TRIGGER_NAME_SHOW = "Show";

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

			StartObservingOnGetBannerModel();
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
		/// 広告面の画像のモデル取得を監視を開始
		/// </summary>
		private void StartObservingOnGetBannerModel()
		{
			this
			.GetPresenter()
			.GetBannerModelAsObservable()
			.SelectMany(model => // モデルから画像を読み込む
			{
				return model.LoadIconAsObservable();
			})
			.Subscribe(texture =>
			{
				OnGetBannerModel(texture);
			})
			.AddTo(this);
		}

		/// <summary>
		/// 広告面の画像を取得した時のイベント
		/// </summary>
		private void OnGetBannerModel(UnityEngine.Texture texture)
		{
			// 画像を反映し、バナーの表示
			GetComponent<RawImage>().texture = texture;
			// The trigger fires after the texture is assigned, so the animation plays with the new
			// image already in place.
			this.Animator().SetTrigger(TRIGGER_NAME_SHOW);
		}
			
		/// <summary>
		/// タップを監視を開始
		/// </summary>
		private void StartObservingOnPointerDown()
		{
			// ThrottleFirst passes a press and drops any others within the next second. For
			// example, presses at 0 s, 0.4 s and 1.2 s produce calls at 0 s and 1.2 s. Presses are
			// accepted whether or not a banner image has loaded yet.
			this
			.OnPointerDownAsObservable()
			.ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
			.Subscribe(_ => // 連打防止処理後
			{
				OnPointerDown();
			})
			.AddTo(this);
		}

		/// <summary>
		/// タップ時
		/// </summary>
		private void OnPointerDown()
		{
			this
			.GetPresenter()
			.LoadTitleAdvertiseScene();
		}

		#endregion
	}
}
