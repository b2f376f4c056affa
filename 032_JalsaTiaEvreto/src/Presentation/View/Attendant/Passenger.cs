/*
 * Creates a standing avatar for one seat's passenger and changes its face when that passenger is
 * served. The request model arrives through Inject, which must happen before Start. Start narrows
 * the presenter's avatar parts by pose, the request's generation, gender, body, face and hair. It
 * then randomizes and assembles them into one model and renders it with a normal face. The first
 * time the request's Status becomes Received, the face switches to the positive one.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using CAFU.Core.Domain.Model;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Common.Avatar.Domain.Model;
using JalsaTia.Common.Avatar.Domain.Filter;
using JalsaTia.Common.Avatar.Domain.Filter.Generator;
using JalsaTia.Common.Avatar.Application.Enumerate;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.Avatar.Presentation.View;
using AvatarModel = JalsaTia.Common.Avatar.Domain.Model.AvatarModel;
using FaceType = JalsaTia.Common.Avatar.Application.Enumerate.FaceType;

namespace JalsaTia.Evreto.Presentation.View.Attendant
{
	public class Passenger : UIBehaviour, IInjectableView<IServiceRequestModel>
	{
		// ========================================
		//	MonoBehaviour variables
		// ========================================
		[SerializeField] SimpleAvatarRenderer avatarRendererPrefab = default;

		// private variables
		// ========================================
		IServiceRequestModel serviceRequestModel;
		SimpleAvatarRenderer avatarRenderer;
		AvatarModel avatarModel;

        public void Inject(IServiceRequestModel model)
		{
			serviceRequestModel = model;
		}

		protected override void Start()
		{
			base.Start();

			avatarRenderer = Instantiate(avatarRendererPrefab, transform);
			var entities = this.GetPresenter<IAvatarPartsPresenter>().GetAvatarParts();
			avatarModel = entities
							.Filter(new PoseFilter(PoseType.Stand))
							.Filter(new GenerationFilter(serviceRequestModel.GenerationType))
							.Filter(new GenderFilter())
							.Filter(new BodyFilterGenerator())
							.Filter(new FaceFilterGenerator())
							.Filter(new HairFilterGenerator())
							.Randomize()
							.Assembly();

			Render(FaceType.Normal);

			// Take(1) ends the subscription after the first Received, so the positive face is set
			// only once.
			serviceRequestModel.Status
				.AsObservable()
				.Where(status => status == PassengerStatus.Received)
				.Take(1)
				.Subscribe(_ =>
				{
					Render(FaceType.PositiveFace);
				})
				.AddTo(this);
		}

		public void Render(FaceType faceType)
		{
			// Both fields are set only in Start, so any call made earlier does nothing.
			if (avatarRenderer != null && avatarModel != null)
			{
				avatarRenderer.Render(avatarModel, faceType);
			}
		}
	}
}
