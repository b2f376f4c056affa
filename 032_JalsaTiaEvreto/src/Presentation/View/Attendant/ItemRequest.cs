/*
 * Shows a balloon for the requested item and opens and closes it as the shared request model's
 * Status changes. Inject must run before Start, because Start reads the model. A request with no
 * ItemSprite hides this object instead. Each subscription skips the first Status value, so only
 * later changes act on it. Waiting opens the balloon unless the timer has finished, None closes
 * it, and Received closes it one second later.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using CAFU.Core.Domain.Model;
using UniRx;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Presentation.Presenter.Common;

namespace JalsaTia.Evreto.Presentation.View.Attendant
{
	public class ItemRequest : UIBehaviour, IInjectableView<IServiceRequestModel>
	{
		// ========================================
		//	MonoBehaviour variables
		// ========================================
		[SerializeField] Balloon balloonPrefab = default;

		// ========================================
		//	private variables
		// ========================================
		IServiceRequestModel serviceRequestModel;

        public void Inject(IServiceRequestModel model)
		{
			serviceRequestModel = model;
		}

		protected override void Start()
		{
			if (serviceRequestModel.ItemSprite == null)
			{
				this.gameObject.SetActive(false);
				return;
			}

			var balloon = CAFU.Core.Presentation.View.ViewExtension.AddChildView<Balloon>(transform, balloonPrefab);
			balloon.Set(serviceRequestModel);

			serviceRequestModel.Status
				.AsObservable()
				.Skip(1)
				.Where(status => status == PassengerStatus.Waiting)
				.Where(_ => !this.GetPresenter<ITimerPresenter>().IsFinished())
				.Subscribe(_ =>
				{
					balloon.Open();
				})
				.AddTo(this);

			serviceRequestModel.Status
				.AsObservable()
				.Skip(1)
				.Where(status => status == PassengerStatus.None)
				.Subscribe(_ =>
				{
					balloon.Close();
				})
				.AddTo(this);

			serviceRequestModel.Status
				.AsObservable()
				.Skip(1)
				.Where(status => status == PassengerStatus.Received)
				.SelectMany(_ => Observable.Timer(System.TimeSpan.FromSeconds(1f)))
				.Subscribe(_ =>
				{
					balloon.Close();
				})
				.AddTo(this);
		}
	}
}
