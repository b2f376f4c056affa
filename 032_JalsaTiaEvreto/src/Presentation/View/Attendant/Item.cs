/*
 * Makes a UI item that the player drags onto a target and that returns to its place afterwards.
 * The item carries a ServiceType that drop targets read. Awake stores the resting local position,
 * and Start wires up the drag observables. The isDragging flag gates the drag, end-drag and pause
 * handlers. While the item is dragged, its canvas overrides sorting so it draws on top, and its
 * CanvasGroup stops blocking raycasts so the pointer reaches whatever lies underneath. Ending the
 * drag, or pausing the application mid-drag, undoes both and puts the item back at its stored
 * position.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using CAFU.Core.Domain.Model;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Presentation.Presenter;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.View.Attendant
{
	public class Item : UIBehaviour, IView
	{
		const string OverrideSortingLayerName = "+3";
		const int OverrideSortingOrder = 100;

		// ========================================
		//	MonoBehaviour variables
		// ========================================
		[SerializeField] ServiceType type = default;

		// ========================================
		//	MonoBehaviour variables
		// ========================================
		[SerializeField] Canvas canvas = default;
		/// <summary>
		/// While dragging, blocksRaycasts is switched off on this group; otherwise the item would
		/// sit under the pointer and hide the drop target beneath it.
		/// </summary>
		[SerializeField] CanvasGroup canvasGroup = default;

		// ========================================
		//	private variables
		// ========================================
		Vector3 originalPosition;
		bool isDragging;

		// ========================================
		//	public accessor variables
		// ========================================
		public ServiceType Type { get { return type; } }

		protected override void Awake()
		{
			base.Awake();

			// ========================================
			//	初期位置を覚えておく
			// ------------------------------
			originalPosition = transform.localPosition;
		}

		protected override void Start()
		{
			base.Start();

			ComponentExtension.RegisterEventActivationHandler(this, true);

			isDragging = false;

			this.SetOverrideSorting(false);
			this.SetBlockRaycasts(true);
			this.OnBeginDragAsObservable().Subscribe(OnBeginDrag).AddTo(this);
			// The isDragging checks ignore drag and end-drag events that arrive after CancelDrag
			// has already reset the item, so the reset does not run twice.
			this.OnDragAsObservable().Where(_ => isDragging).Subscribe(OnDrag).AddTo(this);
			this.OnEndDragAsObservable().Where(_ => isDragging).Subscribe(OnEndDrag).AddTo(this);

			// アプリ中断したらキャンセル
			MainThreadDispatcher.OnApplicationPauseAsObservable().Where(_ => isDragging).Subscribe(_ => CancelDrag()).AddTo(this);
		}

		private void OnBeginDrag(PointerEventData pointer)
		{
			isDragging = true;

			this.SetOverrideSorting(true);
			this.SetBlockRaycasts(false);
		}

		private void OnDrag(PointerEventData pointer)
		{
			Vector3 worldPoint = Vector3.zero;

			// Projects the pointer's screen position onto the plane of this item's RectTransform
			// as seen by Camera.main, and the item's pivot follows that point.
			RectTransformUtility.ScreenPointToWorldPointInRectangle(transform as RectTransform, pointer.position, Camera.main, out worldPoint);

			transform.position = worldPoint;
		}

		private void OnEndDrag(PointerEventData pointer)
		{
			isDragging = false;

			this.SetOverrideSorting(false);
			this.SetBlockRaycasts(true);

			this.transform.localPosition = originalPosition;
		}

		private void CancelDrag()
		{
			// OnEndDrag never reads its argument, so passing null gives the same reset as a real
			// drag end.
			this.OnEndDrag(null);
		}

		private void SetOverrideSorting(bool overrideSorting)
		{
			canvas.overrideSorting = overrideSorting;
			// The layer name and order are written on every call, but the canvas only uses them
			// while overrideSorting is true; otherwise it sorts with its parent canvas.
			canvas.sortingLayerName = OverrideSortingLayerName;
			canvas.sortingOrder = OverrideSortingOrder;
		}

		private void SetBlockRaycasts(bool blocksRaycasts)
		{
			canvasGroup.blocksRaycasts = blocksRaycasts;
		}
	}
}
