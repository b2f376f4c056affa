/*
 * Shows the floating icon that follows a cosmetic drag. When the presenter reports a drag start,
 * it takes the model's image and sizes its capsule collider by sticker type. It then follows each
 * reported position and hides when the drag ends. The presenter's make-up event plays this
 * object's audio and particle effect. Visibility is controlled only by the Image's alpha, so the
 * object and its collider stay active while hidden. Two subscriptions share a pause flag and hide
 * the icon on the frame after the application resumes, so a drag cut short by a pause does not
 * leave the icon showing.
 */
using System;
using CAFU.Core.DependencyInjection;
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Application.Enumerate;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;
using JalsaTia.Belterel.Domain.UseCase.MakeBox;
using JalsaTia.Belterel.Presentation.Presenter.Scene.DressUp;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;

namespace JalsaTia.Belterel.Presentation.View.Sticker
{
	/// <summary>
	/// メイクボックスのドラッグアイコン
	/// </summary>
	public class DragMakeBoxIcon : UIBehaviour, IView
	{
		////////////////////////////////////////////////////////
		//
		//  パラメータ
		//
		////////////////////////////////////////////////////////

		#region パラメータ（公開用）

		/// <summary>
		/// エフェクト
		/// </summary>
		public ParticleSystem Effect => effect;

		#endregion


		#region パラメータ（非公開用）

		/// <summary>
		/// 画像
		/// </summary>
		private Image Image { get; set; }

		/// <summary>
		/// コライダー
		/// </summary>
		private CapsuleCollider2D Collider { get; set; }

		/// <summary>
		/// オーディオソース
		/// </summary>
		private AudioSource AudioSource { get; set; }

		/// <summary>
		/// ポーズ中かどうか
		/// </summary>
		private bool IsPause { get; set; }

		#endregion


		#region パラメータ（シリアライズ用）

		/// <summary>
		/// エフェクト
		/// </summary>
		[SerializeField]
		private ParticleSystem effect;

		#endregion


		////////////////////////////////////////////////////////
		//
		//  ライフサイクルメソッド
		//
		////////////////////////////////////////////////////////

		#region ライフサイクルメソッド(EventSystems)

		protected override void Start()
		{
			base.Start();

			// Initialize must run first because it caches the Image, collider and AudioSource that
			// the drag and make-up handlers use.
			Initialize();
			StartOnBeginDrag();
			StartOnDrag();
			StartOnEndDrag();
			StartObservingOnMakeUp();
		}

		#endregion


		////////////////////////////////////////////////////////
		//
		//  非公開メソッド
		//
		////////////////////////////////////////////////////////

		#region 非公開メソッド

		/// <summary>
		/// 初期化
		/// </summary>
		private void Initialize()
		{
			Image = GetComponent<Image>();
			Collider = GetComponent<CapsuleCollider2D>();
			AudioSource = GetComponent<AudioSource>();

			// The flag is set on pause so that the resume handler below acts only when a pause was
			// actually seen.
			MainThreadDispatcher
				.OnApplicationPauseAsObservable()
				.Where(x => x)
				.Subscribe(_ =>
				{
					IsPause = true;
				})
				.AddTo(this);

			// After resuming from a recorded pause, the icon is hidden one frame later and the
			// flag is cleared, dropping whatever drag was on screen.
			MainThreadDispatcher
				.OnApplicationPauseAsObservable()
				.Where(x => !x && IsPause)
				.DelayFrame(1)
				.Subscribe(_ =>
				{
					Hide();
					IsPause = false;
				})
				.AddTo(this);
		}

		/// <summary>
		/// ドラッグ開始を監視を開始
		/// </summary>
		private void StartOnBeginDrag()
		{
			this
				.GetPresenter()
				.OnBeginDragCosmeticsAsObservable()
				.Subscribe(OnBeginDrag)
				.AddTo(this);
		}

		/// <summary>
		/// ドラッグ開始
		/// </summary>
		/// <param name="model"></param>
		private void OnBeginDrag(IMakeBoxModel model)
		{
			Image.sprite = model.CosmeticsImage;
			Image.SetNativeSize();
			// Model.Name is cast to StickersName to ask the presenter for the sticker type. Small
			// gets a 100×100 collider and Large gets 100×300; any other type throws before the
			// icon is shown.
			switch (this.GetPresenter().GetStickersType((StickersName)model.Name))
			{
				case StickersType.Small:
					Collider.size = new Vector2(100, 100);
					break;
				case StickersType.Large:
					Collider.size = new Vector2(100, 300);
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			Show();
		}

		private void Show()
		{
			// The icon becomes opaque at a far local position and stays there until OnDrag sets
			// its world position.
			this.transform.localPosition = new Vector3(-1000, -1000);
			GetComponent<Image>().color = new Color(1, 1, 1, 1);
		}

		/// <summary>
		/// ドラッグを監視を開始
		/// </summary>
		private void StartOnDrag()
		{
			this
				.GetPresenter()
				.OnDragCosmeticsAsObservable()
				.Subscribe(OnDrag)
				.AddTo(this);
		}

		private void OnDrag(Vector3 position)
		{
			// The position comes from the presenter in world space and is applied as is.
			this.transform.position = position;
		}

		/// <summary>
		/// ドラッグ終了を監視を開始
		/// </summary>
		private void StartOnEndDrag()
		{
			this
				.GetPresenter()
				.OnEndDragCosmeticsAsObservable()
				.Subscribe(_ =>
				{
					OnEndDrag();
				})
				.AddTo(this);
		}

		/// <summary>
		/// ドラッグ終了
		/// </summary>
		private void OnEndDrag()
		{
			Hide();
		}

		private void Hide()
		{
			// Alpha 0 hides the icon without disabling it, and the sprite and collider size stay
			// until the next drag start.
			GetComponent<Image>().color = new Color(1, 1, 1, 0);
		}

		private void StartObservingOnMakeUp()
		{
			this
				.GetPresenter()
				.OnMakeUpAsObservable()
				.Subscribe(_ =>
				{
					OnMakeUp();
				})
				.AddTo(this);
		}

		private void OnMakeUp()
		{
			// The sound and effect play on every make-up event, whether or not the icon is
			// currently visible.
			AudioSource.Play();
			Effect.Play();
		}

		#endregion
	}
}
