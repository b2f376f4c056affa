/*
 * Makes an image draggable once a given timeline point is reached. Pointer positions are converted
 * from screen space into ParentTransform's local space, and the item follows the pointer while
 * keeping the offset from where it was grabbed. On release, the item is dropped if CanDrop is
 * true, which is never set in this class. Otherwise it snaps back to its start. A drop hides the
 * item, reports it, and asks the presenter to play the wear timeline.
 */
using CAFU.Core.Presentation.View;

using UnityEngine;

using JalsaTia.Soltadex.Presentation.Presenter;
using JalsaTia.Soltadex.Presentation.View.CharacterWear;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using UniRx;
using UniRx.Triggers;

using JalsaTia.Soltadex.Util;
using JalsaTia.Soltadex.Application.Enumerates;
using TimelineName = JalsaTia.Soltadex.Application.Enumerates.TimelineName;

namespace Jalsatia.Soltadex.Presentation.View.CharacterWear
{
	[RequireComponent(typeof(Image))]
	public class DragAndDrop : UIBehaviour, IView, IDroppable
	{
		public RectTransform ParentTransform;

		[SerializeField] private TimelineName.CharacterWear enableAfter;
		[SerializeField] private TimelineName.CharacterWear onDrop;

		[SerializeField] private CanvasGroup _parentGroup;

		public bool CanDrop { get; set; }
		public bool CanDrag { get; set; }

		private Vector3 firstPosition = Vector3.zero;
		private Vector2 startPositionOffset = Vector2.zero;
		private RectTransform rectTransform;

		protected override void Start()
		{
			base.Start();

			rectTransform = GetComponent<RectTransform>();
			// This is the home position for a failed drop. It is captured once in Start.
			firstPosition = rectTransform.localPosition;

			var presenter = this.GetPresenter<CharacterWearPresenter>();

			// Timelineの一定時間が経過したらDrag出来るようにする
			presenter.ObserveTimeline(enableAfter).Subscribe(_ =>
			{
				CanDrag = true;
				_parentGroup.alpha = 1;
			}).AddTo(this);
			
			// DragStart時にDrag開始位置を記録
			this.OnBeginDragAsObservable()
				.Where(_ => CanDrag)
				.Select(data =>
				{
					return ParentTransform.GetLocalPositionByScreenPointOnScreenSpaceCamera(
						Camera.main,
						data.position
					);
				})
				.Select(it => (Vector3) it)
				.Subscribe(it =>
				{
					// The offset keeps the grab point under the finger. Grabbing 20 units right of
					// the item's origin gives (20,0), and Drag subtracts it, so the item does not
					// jump its origin onto the pointer.
					startPositionOffset = it - rectTransform.localPosition;
				})
				.AddTo(this);

			// Drag
			this.OnDragAsObservable()
				.Where(_ => CanDrag)
				.Subscribe(it =>
				{
					Drag(it);
				})
				.AddTo(this);

			// DragEnd
			this.OnEndDragAsObservable()
				.Where(_ => CanDrag)
				.Subscribe(it =>
				{
					if (CanDrop)
					{
						OnDrop();
					}
					else
					{
						rectTransform.localPosition = firstPosition;
					}
				})
				.AddTo(this);

			// When the app resumes from pause (false means not paused), CanDrag is set true one
			// frame later, whether or not the timeline has enabled it yet.
			MainThreadDispatcher.OnApplicationPauseAsObservable()
				.Where(x => !x)
				.DelayFrame(1)
				.Subscribe(_ =>
				{
					CanDrag = true;
				})
				.AddTo(this);
		}

		private void Drag(PointerEventData data)
		{
			// ドラッグで相対位置移動
			var p = ParentTransform.GetLocalPositionByScreenPointOnScreenSpaceCamera(
				Camera.main,
				data.position
			);

			rectTransform.localPosition = p - startPositionOffset;
		}

		public void OnDrop()
		{
			var presenter = this.GetPresenter<CharacterWearPresenter>();

			// Any onDrop other than WearCloth is reported as "wear_stethoscope".
			var clothName = onDrop == TimelineName.CharacterWear.WearCloth ? "wear_clothes" : "wear_stethoscope";
			presenter.OnDropped(clothName);
			
			gameObject.SetActive(false);

			presenter.PlayWearClothes(onDrop);
		}
	}
}
