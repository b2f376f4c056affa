/*
 * Keeps the window graphic in view by nudging it as the flight timer runs. On each tick up to the
 * finish time, if windowParts has moved below the bottom of the viewport, windowRect is raised by
 * half of windowParts' height. If it has moved above the top, windowRect is lowered by the same
 * amount. With a height of 800, each shift is 400.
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
	public class Window : UIBehaviour, IView
	{
		[SerializeField] RectTransform windowRect = default;
		[SerializeField] RectTransform windowParts = default;

		protected override void Start()
		{
			var presenter = this.GetPresenter();
			// 飛行タイマーが変更された場合
			presenter.OnChangeTimerAsObservable()
				.Where(time => time <= presenter.FinishTime)
				.Subscribe(_ => this.UpdateWindowPosition())
				.AddTo(this);
		}

		private void UpdateWindowPosition()
		{
			// ========================================
			//	上空
			// ------------------------------
			float windowPartsHeight = windowParts.sizeDelta.y;

			Vector3 originMin = Camera.main.ViewportToWorldPoint(Vector2.zero);
			if (windowParts.position.y < originMin.y)
			{
				Vector3 seatsPos = windowRect.localPosition;
				seatsPos.y += windowPartsHeight / 2f;
				windowRect.localPosition = seatsPos;
			}

			// ========================================
			//	地上
			// ------------------------------
			Vector3 originMax = Camera.main.ViewportToWorldPoint(Vector2.one);
			if (windowParts.position.y > originMax.y)
			{
				Vector3 seatsPos = windowRect.localPosition;
				seatsPos.y -= windowPartsHeight / 2f;
				windowRect.localPosition = seatsPos;
			}
		}
	}
}
