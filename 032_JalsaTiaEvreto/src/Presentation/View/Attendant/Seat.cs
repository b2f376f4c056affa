/*
 * Runs one seat. It draws a random service request from the presenter and hands that same model to
 * its Passenger and ItemRequest children, which react to its Status. It also adds an Answer child
 * for feedback. The status moves from None to Waiting once the flight timer reaches the request's
 * start time. While the seat is Waiting, an Item dropped here is compared with the requested
 * ServiceType. A match sets Received, adds score and plays the correct animation; a mismatch only
 * plays the incorrect one, leaving the seat Waiting for another try.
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
	public class Seat : UIBehaviour, IView
	{
		// ========================================
		//	MonoBehaviour variables
		// ========================================
		[SerializeField] Passenger passengerPrefab = default;
		[SerializeField] ItemRequest itemRequestPrefab = default;
		[SerializeField] Answer answerPrefab = default;

		// ========================================
		//	private variables
		// ========================================
		IServiceRequestModel serviceRequestModel;
		Answer answer;

		protected override void Start()
		{
			base.Start();

			serviceRequestModel = this.GetPresenter().GetServiceRequestModelRandomly();
			CAFU.Core.Presentation.View.ViewExtension.AddChildView<Passenger, IServiceRequestModel>(transform, passengerPrefab, serviceRequestModel);
			CAFU.Core.Presentation.View.ViewExtension.AddChildView<ItemRequest, IServiceRequestModel>(transform, itemRequestPrefab, serviceRequestModel);
			answer = CAFU.Core.Presentation.View.ViewExtension.AddChildView<Answer>(transform, answerPrefab);

			this.StartObservingRequestTimer();

			this.OnDropAsObservable()
				.Where(_ => serviceRequestModel.Status.Value == PassengerStatus.Waiting)
				.Subscribe(OnDrop)
				.AddTo(this);
		}

		private void StartObservingRequestTimer()
		{
			var presenter = this.GetPresenter();
			float requestStartTime = presenter.GetRequestStartTime();

			presenter.OnChangeTimerAsObservable()
				.Where(time => time >= requestStartTime)
				.Where(_ => serviceRequestModel.Status.Value == PassengerStatus.None)
				.Take(1)
				.Subscribe(_ =>
				{
					serviceRequestModel.Status.Value = PassengerStatus.Waiting;
				})
				.AddTo(this);
		}

		private void OnDrop(PointerEventData pointer)
		{
			// pointerDrag is the object being dragged, so a dragged object without an Item
			// component is ignored.
			GameObject target = pointer.pointerDrag.gameObject;
			var item = target.GetComponent<Item>();
			if (item == null)
			{
				return;
			}

			if (this.IsCorrect(item.Type))
			{
				this.Correct();
			}
			else
			{
				this.Incorrect();
			}
		}

		private bool IsCorrect(ServiceType type)
		{
			return serviceRequestModel.ServiceType == type;
		}

		private void Correct()
		{
			serviceRequestModel.Status.Value = PassengerStatus.Received;

			bool isHigh = serviceRequestModel.GenerationType == JalsaTia.Common.Avatar.Application.Enumerate.GenerationType.High;
			// High-generation passengers give 3 points, and all others give 1.
			this.GetPresenter().AddScore(isHigh ? 3 : 1);

			answer.PlayCorrectAnimation(isHigh);
		}

		private void Incorrect()
		{
			answer.PlayIncorrectAnimation();
		}
	}
}
