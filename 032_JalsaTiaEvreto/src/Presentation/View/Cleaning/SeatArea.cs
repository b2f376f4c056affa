/*
 * Recycles six rows of seats as the view scrolls. Start lays them out 400 units apart. On each
 * timer tick up to FinishTime, the first row found below the bottom of the camera's view is
 * replaced by a new row six spans higher and then destroyed, so at most one row is recycled per
 * tick.
 */
using System.Collections.Generic;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter.Common;

namespace JalsaTia.Evreto.Presentation.View.Cleaning {
	public class SeatArea : UIBehaviour, IView {
		private const int SetRowOfSeatsNum = 6;
		private const float SpanSeats = 400f;
		[SerializeField] private RectTransform seatsPrefab;
		private readonly List<RectTransform> listSeats = new List<RectTransform>();


		protected override void Start() {
			this.Initialize();

			var presenter = this.GetPresenter<ITimerPresenter>();
			presenter.OnChangeTimerAsObservable().Where(time => time <= presenter.FinishTime).Subscribe(_ => {
				var worldMin = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
				var target = listSeats.Find((rect) => rect.position.y < worldMin.y);
				if (target != null){
					// Six spans of 400 is the full stack height, so the row first placed at -520
					// comes back at 1880, one span above the top row at 1480.
					var seats = this.CreateSeats(0, target.localPosition.y + SpanSeats * 6);
					listSeats.Add(seats);
					listSeats.Remove(target);
					GameObject.Destroy(target.gameObject);
				}
			}).AddTo(this);
		}

		private void Initialize(){
			for(int i = 0; i < SetRowOfSeatsNum; i++){
				var seats = this.CreateSeats(0, -520 + SpanSeats * i);
				this.listSeats.Add(seats);
			}
		}

		private RectTransform CreateSeats(float x, float y){
			var seats = Instantiate(seatsPrefab, this.transform);
			seats.transform.SetAsFirstSibling();
			seats.localPosition = new Vector3(x, y, 0);
			return seats;
		}
	}
}
