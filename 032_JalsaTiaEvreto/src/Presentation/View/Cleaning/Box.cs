/*
 * Sorts collect items dropped on this box: it checks whether the item's type belongs here, then
 * plays the box, item and staff animations for the result. A correct drop also adds to the
 * presenter's score and redraws the NumberArea, and a wrong drop sends the item flying out. Each
 * left mouse press records the presenter timer as the start of idle time and plays Idle, and timer
 * ticks more than DispArrowTime seconds later switch the box to Arrow.
 */
using System.Collections.Generic;
using ExtraLinq;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Presentation.Presenter.Common;

namespace JalsaTia.Evreto.Presentation.View.Cleaning {
	public class Box : UIBehaviour, IView {
		[SerializeField] private BoxType BoxType;
		[SerializeField] private NumberArea NumberArea;
		[SerializeField] private Staff Staff;
		/// <summary>
		/// Animation numbers that may be picked next; after the first pick it holds the four
		/// numbers other than the one just played.
		/// </summary>
		private List<int> CorrectAnimList = new List<int>();
		private int PrevAnimNumber = 1;
		private const int CorrectAnimNum = 5;
		private float DispArrowTime = 5f;
		private float NoInputStartTime;

		protected override void Start() {
			this.OnDropAsObservable().Subscribe(this.OnDrop).AddTo(this);
			this.UpdateAsObservable().Where(time => Input.GetMouseButtonDown(0)).Subscribe(_ => {
				this.NoInputStartTime = this.GetPresenter().GetTimer();
				this.PlayIdle();
			}).AddTo(this);
			this.GetPresenter<ITimerPresenter>().OnChangeTimerAsObservable().Where(time => time - this.NoInputStartTime > this.DispArrowTime).Subscribe(_ => this.PlayArrow()).AddTo(this);

			for (int i = 1; i <= CorrectAnimNum; i++) {
				this.CorrectAnimList.Add(i);
			}
		}


		/// <summary>
		/// The drop reaches this box because the dragged item stops blocking raycasts while
		/// dragging; IsPut is set after either outcome so the item's end-drag handler leaves it
		/// where it is.
		/// </summary>
		private void OnDrop(PointerEventData pointer) {
			var obj = pointer.pointerDrag.gameObject;
			var itemScript = obj.GetComponent<CollectItem>();

			if (this.IsCorrectBox(itemScript.CollectItemModel.Type)) this.PlayCorrect(itemScript); else this.PlayIncorrect(itemScript);
			itemScript.CollectItemModel.IsPut = true;
		}

		private bool IsCorrectBox(CollectItemType type) {
			switch (type) {
				case CollectItemType.Blanket:
				case CollectItemType.Magazine:
					return this.BoxType == BoxType.CollectBox;
				case CollectItemType.Bottle:
				case CollectItemType.Snack:
					return this.BoxType == BoxType.TrashBox;
				default:
					return false;
			}
		}


		private void PlayCorrect(CollectItem itemScript) {
			itemScript.PlayCorrect();

			// Example: list {1..5} with previous 1, a pick of 3 leaves {1,2,4,5}; a next pick of 5
			// re-adds 3 and leaves {1,2,4,3}, so one animation never plays twice in a row.
			var number = this.CorrectAnimList.Random();
			this.GetComponent<Animator>().Play("Correct" + number.ToString());
			if (!this.CorrectAnimList.Contains(this.PrevAnimNumber)) {
				this.CorrectAnimList.Add(this.PrevAnimNumber);
			}
			this.CorrectAnimList.Remove(number);
			this.PrevAnimNumber = number;

			this.GetPresenter().AddScore();
			this.NumberArea.SetDigit(this.GetPresenter().GetScore());

			if (this.BoxType == BoxType.CollectBox) this.Staff.PlayCorrectLeft(); else this.Staff.PlayCorrectRight();
		}

		private void PlayIncorrect(CollectItem itemScript) {
			itemScript.PlayIncorrect();
			itemScript.PlayReleaseItemAnim(this.BoxType == BoxType.CollectBox);

			this.GetComponent<Animator>().Play("Incorrect");

			if (this.BoxType == BoxType.CollectBox) this.Staff.PlayIncorrectLeft(); else this.Staff.PlayIncorrectRight();
		}

		private void PlayArrow() {
			var anim = this.GetComponent<Animator>();
			if (anim.GetCurrentAnimatorStateInfo(0).fullPathHash != Animator.StringToHash("Arrow")){
				anim.Play("Arrow");
			}
		}

		private void PlayIdle() {
			this.GetComponent<Animator>().Play("Idle");
		}
	}
}
