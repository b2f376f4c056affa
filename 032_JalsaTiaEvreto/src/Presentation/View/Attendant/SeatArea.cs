/*
 * Keeps six rows of seats scrolling past, recycling rows as they leave the view. Initialize stacks
 * the rows 400 units apart, starting at local y 520. CreateSeats fills each child slot of a row
 * prefab with a Seat. On each timer tick up to the finish time, the oldest row found above the top
 * of the viewport is destroyed and a new one is placed below the lowest.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using CAFU.Core.Domain.Model;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Evreto.Presentation.Presenter.Common;

namespace JalsaTia.Evreto.Presentation.View.Attendant
{
	public class SeatArea : UIBehaviour, IView
	{
		// ========================================
		//	private const variables
		// ========================================
		const int SetRowOfSeatsNum = 6;
		const float SpanSeats = 400f;

		// ========================================
		//	MonoBehaviour variables
		// ========================================
		[SerializeField] RectTransform seatsPrefab = default;
		[SerializeField] Seat seatPrefab = default;

		private readonly List<RectTransform> listSeats = new List<RectTransform>();

		protected override void Start()
		{
			Initialize();

			var presenter = this.GetPresenter();
			presenter.OnChangeTimerAsObservable()
				.Where(time => time <= presenter.FinishTime)
				.Subscribe(_ =>
				{
					var worldMax = Camera.main.ViewportToWorldPoint(new Vector2(0, 1f));
					RectTransform passedRect = listSeats.Find(rect => rect.position.y > worldMax.y);
					if (passedRect != null)
					{
						// A new row goes six spans below the row leaving. The row at 520 is
						// replaced by one at 520 - 2400 = -1880, which is 400 below the lowest
						// initial row at -1480.
						RectTransform newRect = CreateSeats(0f, passedRect.localPosition.y - SpanSeats * SetRowOfSeatsNum);
						listSeats.Add(newRect);

						listSeats.Remove(passedRect);
						Destroy(passedRect.gameObject);
					}
				})
				.AddTo(this);
		}

		private void Initialize()
		{
			for (int i = 0; i < SetRowOfSeatsNum; i++)
			{
				RectTransform newRect = CreateSeats(0f, 520f - SpanSeats * i);
				listSeats.Add(newRect);
			}
		}

		private RectTransform CreateSeats(float x, float y)
		{
			var rect = Instantiate(seatsPrefab, transform);
			foreach (Transform trans in rect)
			{
				Instantiate(seatPrefab, trans);
			}

			rect.SetAsLastSibling();
			rect.localPosition = new Vector3(x, y, 0f);

			return rect;
		}
	}
}
