/*
 * An entry in the make-box scroll list that decides whether a drag on it scrolls the list or lifts
 * out a cosmetic. Its model arrives through Inject and is read in Start for the icon sprite, so
 * injection must happen before Start. On drag start it records the pointer's world position and
 * tells the presenter to prepare both the scroll and the cosmetic drag. Each drag update then
 * either moves the cosmetic drag, waits while the presenter cannot yet decide, or commits to one
 * of the two. Both drag end and resume after a pause restore the icon and end the cosmetic drag.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Domain.UseCase.MakeBox;
using JalsaTia.Belterel.Presentation.Presenter.Component;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Belterel.Presentation.View.Sticker
{
	/// <summary>
	/// メイクボックスのアイコン
	/// </summary>
	public class MakeBoxIcon : UIBehaviour, IView, IInjectableView<IMakeBoxModel>
	{
		////////////////////////////////////////////////////////
		//
		//  パラメータ
		//
		////////////////////////////////////////////////////////

		#region パラメータ（非公開用）

		/// <summary>
		/// モデル
		/// </summary>
		private IMakeBoxModel MakeBoxModel { get; set; }

		/// <summary>
		/// オリジナルの位置
		/// </summary>
		private Vector3 OriginalPosition { get; set; }

		/// <summary>
		/// This is set when the application pauses and checked on resume, so the restore runs only
		/// after a pause this icon observed.
		/// </summary>
		private bool IsPause { get; set; }

		#endregion


		////////////////////////////////////////////////////////
		//
		//  公開メソッド
		//
		////////////////////////////////////////////////////////

		#region 公開メソッド

		/// <summary>
		/// モデルを注入する
		/// </summary>
		/// <param name="model"></param>
		public void Inject(IMakeBoxModel model)
		{
			MakeBoxModel = model;
		}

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

			Initialize();
			StartOnBeginDrag();
			StartOnDrag();
			StartOnEndDrag();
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
			GetComponent<Image>().sprite = MakeBoxModel.MakeIconImage;

			MainThreadDispatcher
				.OnApplicationPauseAsObservable()
				.Where(x => x)
				.Subscribe(_ =>
				{
					IsPause = true;
				})
				.AddTo(this);

			// One frame after resuming, the icon is shown again and the cosmetic drag is ended,
			// just as a drag end would do.
			MainThreadDispatcher
				.OnApplicationPauseAsObservable()
				.Where(x => !x && IsPause)
				.DelayFrame(1)
				.Subscribe(_ =>
				{
					Show();
					this.GetPresenter().EndDragCosmetics();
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
				.OnBeginDragAsObservable()
				.Subscribe(OnBeginDrag)
				.AddTo(this);
		}

		/// <summary>
		/// ドラッグ開始
		/// </summary>
		/// <param name="pointerEventData"></param>
		private void OnBeginDrag(PointerEventData pointerEventData)
		{
			this.GetPresenter().OutsideAvatarFace();

			this.GetPresenter().BeginDragScrollView(pointerEventData);
			// OriginalPosition is the pointer's world position at drag start, not the icon's
			// position, and later updates measure from it.
			OriginalPosition = this.GetPosition(pointerEventData);

			this.GetPresenter().ReadyDragCosmetics(MakeBoxModel);
		}

		/// <summary>
		/// ドラッグを監視を開始
		/// </summary>
		private void StartOnDrag()
		{
			this
				.OnDragAsObservable()
				.Subscribe(OnDrag)
				.AddTo(this);
		}

		private void OnDrag(PointerEventData pointerEventData)
		{
			var position = this.GetPosition(pointerEventData);

			// Once a cosmetic drag is under way, each update only moves it and never falls back to
			// scrolling.
			if (this.GetPresenter().GetIsDraggingCosmetics())
			{
				this.GetPresenter().DragCosmetics(position);
				return;
			}

			if (!this.GetPresenter().GetIsStartableDragCosmetics(OriginalPosition, position))
			{
				return; // ドラッグでシール作成とスクロールをするか判定中
			}

			// The presenter compares the start and current positions. If the cosmetic is
			// draggable, this list icon is hidden and the cosmetic drag begins; otherwise the
			// motion goes to the scroll view.
			if (this.GetPresenter().GetIsDraggableCosmetics(OriginalPosition, position))
			{
				Hide();
				this.GetPresenter().BeginDragCosmetics();
			}
			else
			{
				this.GetPresenter().DragScrollView(pointerEventData);
			}
		}

		/// <summary>
		/// ドラッグ終了を監視を開始
		/// </summary>
		private void StartOnEndDrag()
		{
			this
				.OnEndDragAsObservable()
				.Subscribe(OnEndDrag)
				.AddTo(this);
		}

		/// <summary>
		/// ドラッグ終了
		/// </summary>
		/// <param name="pointerEventData"></param>
		private void OnEndDrag(PointerEventData pointerEventData)
		{
			// This runs at every drag end, whether the drag scrolled the list or lifted a
			// cosmetic, so the icon is always made opaque again and EndDragCosmetics is always
			// called.
			this.GetPresenter().EndDragScrollView(pointerEventData);

			Show();
			this.GetPresenter().EndDragCosmetics();
		}

		private void Show()
		{
			GetComponent<Image>().color = new Color(1, 1, 1, 1);
		}

		private void Hide()
		{
			GetComponent<Image>().color = new Color(1, 1, 1, 0);
		}

		private Vector3 GetPosition(PointerEventData pointerEventData)
		{
			var position = default(Vector3);
			// Projects the screen point onto the plane of this icon's RectTransform using the main
			// camera. The method's boolean result is not checked, and the out value is returned as
			// is.
			RectTransformUtility.ScreenPointToWorldPointInRectangle(
				transform as RectTransform,
				pointerEventData.position,
				Camera.main,
				out position);
			return position;
		}

		#endregion
	}
}
