/*
 * Moves this object's world y in step with the flight timer, up to the presenter's finish time.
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
using JalsaTia.Evreto.Presentation.Presenter.Common;

namespace JalsaTia.Evreto.Presentation.View.Attendant
{
	public class ScrollCabin : UIBehaviour, IView
	{
		protected override void Start()
		{
			RectTransform objectRect = this.gameObject.GetComponent<RectTransform>();

			// 飛行タイマーが変更された場合
			this.GetPresenter<ITimerPresenter>()
				.OnChangeTimerAsObservable()
				.Where(time => time <= this.GetPresenter<ITimerPresenter>().FinishTime)
				.Subscribe(time => {
					// 値をずれなく加算するために一度再計算しておく.
					Vector3 pos = objectRect.position;
					// y is set from the timer value rather than added to. At time 4 with a
					// ScrollSpeed of 50, it becomes 200 whatever the previous position was.
					pos.y = time * ViewExtension.GetPresenter(this).ScrollSpeed;
					objectRect.position = pos;
				})
				.AddTo(this);
		}
	}
}
