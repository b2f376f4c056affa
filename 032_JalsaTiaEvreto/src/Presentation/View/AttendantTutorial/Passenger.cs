/*
 * Builds a standing avatar for the tutorial, with generation and gender taken from serialized
 * fields rather than from a request model. Start instantiates the renderer and narrows the
 * presenter's avatar parts by pose, generation, gender, body, face and hair. It then randomizes
 * and assembles them into one model and renders a normal face. Nothing here changes the face
 * afterwards; any other caller can use the public Render.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using CAFU.Core.Domain.Model;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Domain.Model.AttendantTutorial;
using JalsaTia.Common.Avatar.Domain.Model;
using JalsaTia.Common.Avatar.Domain.Filter;
using JalsaTia.Common.Avatar.Domain.Filter.Generator;
using JalsaTia.Common.Avatar.Application.Enumerate;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.Avatar.Presentation.View;
using AvatarModel = JalsaTia.Common.Avatar.Domain.Model.AvatarModel;
using FaceType = JalsaTia.Common.Avatar.Application.Enumerate.FaceType;
using GenderType = JalsaTia.Common.Avatar.Application.Enumerate.GenderType;
using GenerationType = JalsaTia.Common.Avatar.Application.Enumerate.GenerationType;

namespace JalsaTia.Evreto.Presentation.View.AttendantTutorial
{
	public class Passenger : UIBehaviour, IView
	{
		// ========================================
		//	MonoBehaviour variables
		// ========================================
		[SerializeField] SimpleAvatarRenderer avatarRendererPrefab = default;
		[SerializeField] GenerationType generationType = default;
		[SerializeField] GenderType genderType = default;

		// private variables
		// ========================================
		SimpleAvatarRenderer avatarRenderer;
		AvatarModel avatarModel;

		protected override void Start()
		{
			base.Start();

			avatarRenderer = Instantiate(avatarRendererPrefab, transform);
			var entities = this.GetPresenter<IAvatarPartsPresenter>().GetAvatarParts();
			avatarModel = entities
							.Filter(new PoseFilter(PoseType.Stand))
							.Filter(new GenerationFilter(generationType))
							.Filter(new GenderFilter(genderType))
							.Filter(new BodyFilterGenerator())
							.Filter(new FaceFilterGenerator())
							.Filter(new HairFilterGenerator())
							.Randomize()
							.Assembly();

			Render(FaceType.Normal);
		}

		public void Render(FaceType faceType)
		{
			// Render does nothing until Start has created both the renderer and the model, so
			// calls made before then are dropped.
			if (avatarRenderer != null && avatarModel != null)
			{
				avatarRenderer.Render(avatarModel, faceType);
			}
		}
	}
}
