/*
 * Makes a collect item draggable and gives it its result animations. Dragging is gated by the
 * injected model's IsDragging flag. Begin-drag sets it, saves the start position, raises the
 * canvas order and stops raycast blocking so the box underneath can take the drop. End-drag clears
 * it and returns the item unless a box has already marked the model as put, and an application
 * pause during a drag ends it the same way. Inject has to run before these events arrive, since
 * every filter reads the model.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Domain.Model;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.View.Cleaning {
	public class CollectItem : UIBehaviour, IInjectableView<ICollectItemModel> {
		[SerializeField] private Canvas Canvas;
		public ICollectItemModel CollectItemModel { get; private set; }
		private Vector3 OriginalPosition { get; set; }

		private const float ReleaseAnimSec = 0.5f;
		private const float ReleaseAnimX = 1800f;
		private const float ReleaseAnimY = 500f;


		public void Inject(ICollectItemModel model) {
			this.CollectItemModel = model;
		}

		protected override void Start() {
			base.Start();
			// Unityのイベントを受け取れるように設定
			this.RegisterEventActivationHandler(true);

			// イベントのサブスクライブ
			this.OnBeginDragAsObservable().Subscribe(this.OnBeginDrag).AddTo(this); // ドラッグ開始
			this.OnDragAsObservable().Where(_ => this.CollectItemModel.IsDragging).Subscribe(this.OnDrag).AddTo(this); // ドラッグ中
			this.OnEndDragAsObservable().Where(_ => this.CollectItemModel.IsDragging).Subscribe(this.OnEndDrag).AddTo(this); // ドラッグ終了
			UniRx.MainThreadDispatcher.OnApplicationPauseAsObservable().Where(_ => this.CollectItemModel.IsDragging).Subscribe(_ => this.CancelDrag()).AddTo(this); // 強制終了等
		}


		private void OnBeginDrag(PointerEventData pointer) {
			this.CollectItemModel.IsDragging = true;
			this.OriginalPosition = this.transform.localPosition;
			this.Canvas.sortingOrder = 500;
			this.SetBlockRaycasts(false);
		}

		private void OnDrag(PointerEventData pointer) {
			Vector3 p;
			p = new Vector3();
			// Projects the pointer's screen position onto the plane of the item's own
			// RectTransform through the main camera, so the item follows the pointer in world
			// space.
			RectTransformUtility.ScreenPointToWorldPointInRectangle(this.transform as RectTransform, pointer.position, Camera.main, out p);
			this.transform.position = p;
		}

		private void OnEndDrag(PointerEventData pointer) {
			this.CollectItemModel.IsDragging = false;
			this.SetBlockRaycasts(true);

			if (this.CollectItemModel.IsPut == false) {
				// Only an item that no box accepted goes back; a dropped item keeps its place and
				// its raised sorting order of 500.
				this.transform.localPosition = this.OriginalPosition;
				this.Canvas.sortingOrder = 100;
			}
		}

		/// <summary>
		/// 強制的にドラッグやめちゃう
		/// </summary>
		private void CancelDrag() {
			if (this.CollectItemModel.IsDragging) {
				this.OnEndDrag(null);
			}
		}

		/// <summary>
		/// ドラッグ中の判定を取りたくないのでこれより下にあるゲームオブジェクトのレイキャスト干渉のブロックをします
		/// </summary>
		/// <param name="blocksRaycasts"></param>
		private void SetBlockRaycasts(bool blocksRaycasts) {
			var canvasGroup = this.gameObject.GetComponent<CanvasGroup>();
			canvasGroup.blocksRaycasts = blocksRaycasts;
		}



		public void PlayCorrect() {
			this.GetComponent<Animator>().Play("Correct");
		}

		public void PlayIncorrect() {
			this.GetComponent<Animator>().Play("Incorrect");
		}

		/// <summary>
		/// Runs two half-second tweens from the drop point, each writing only its own axis: x moves
		/// 1800 units left or right, and y rises 500 units with OutCircular easing; a left release
		/// from (100, 200) ends at (-1700, 700).
		/// </summary>
		public void PlayReleaseItemAnim(bool left) {
			Vector3 DropPosition = this.transform.localPosition;
			UniRx.ObservableTween.Tween(0f, (left ? -ReleaseAnimX : ReleaseAnimX), ReleaseAnimSec).Subscribe(def => {
				this.transform.localPosition = new Vector2(DropPosition.x + def, this.transform.localPosition.y);
			}).AddTo(this);
			UniRx.ObservableTween.Tween(0f, ReleaseAnimY, ReleaseAnimSec, ObservableTween.EaseType.OutCircular).Subscribe(def => {
				this.transform.localPosition = new Vector2(this.transform.localPosition.x, DropPosition.y + def);
			}).AddTo(this);
		}
	}
}
