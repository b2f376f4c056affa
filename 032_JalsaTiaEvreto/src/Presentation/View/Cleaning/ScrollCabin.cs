/*
 * Moves the cabin with the timer until FinishTime: each tick sets its world y to minus time times
 * the presenter's ScrollSpeed, so the position is absolute rather than accumulated; time 2 at
 * speed 100 gives y = -200.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter.Common;

namespace JalsaTia.Evreto.Presentation.View.Cleaning {
	public class ScrollCabin : UIBehaviour, IView {

		protected override void Start() {
			var objectRect = this.gameObject.GetComponent<RectTransform>();

			this.GetPresenter<ITimerPresenter>().OnChangeTimerAsObservable().Where(time => time <= this.GetPresenter().FinishTime).Subscribe(time => {
				Vector3 Position = objectRect.position;
				Position.y = -(time * this.GetPresenter().ScrollSpeed);
				objectRect.position = Position;
			}).AddTo(this);
		}
	}
}
