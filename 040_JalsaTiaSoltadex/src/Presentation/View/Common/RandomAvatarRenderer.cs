/*
 * Builds a random avatar from the presenter's parts pool by narrowing it with pose, generation,
 * gender and part filters, then draws it with the chosen face type and returns the model.
 */
using JalsaTia.Common.Avatar.Presentation.View;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.Avatar.Domain.Model;
using JalsaTia.Common.Avatar.Domain.Filter;
using JalsaTia.Common.Avatar.Domain.Filter.Generator;
using JalsaTia.Common.Avatar.Application.Enumerate;
using ExtraLinq;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using System.Linq;

namespace JalsaTia.Soltadex.Presentation.View.Common
{
	public class RandomAvatarRenderer : UIBehaviour, IView
	{
		/// <summary>
		/// When true, Start renders once on its own; otherwise callers must invoke Render
		/// themselves.
		/// </summary>
		public bool ShouldRenderOnLoad;
		public SimpleAvatarRenderer AvatarRenderer;
		public PoseType PoseType;
		public GenderType Gender;
		public GenerationType Generation;
		public FaceType FaceType;
		protected override void Start()
		{
			base.Start();
			if (ShouldRenderOnLoad)
			{
				Render();
			}
		}
		public AvatarModel Render()
		{
			var presenter = this.GetPresenter<IAvatarPartsPresenter>();
			var partsPoolModel = presenter.GetAvatarParts();
			var avatarModel = Select(partsPoolModel);
			AvatarRenderer.Render(avatarModel, FaceType);
			return avatarModel;
		}
		
		private AvatarModel Select(AvatarPartsPoolModel model)
		{
			model = model.Filter(new PoseFilter(PoseType));
			model = model.Filter(new GenerationFilter(Generation));

			var gender = Gender;
			// GenderType.None stands for either gender: Boy or Girl is picked at random, so each
			// render may differ.
			if (gender == GenderType.None)
			{
				gender = new[] { GenderType.Boy, GenderType.Girl }.Shuffle().First();
			}
			model = model.Filter(new GenderFilter(gender));

			// The configured filters run first, then the generated body, hair and face filters,
			// then the face accessory filter; Randomize picks from what remains and Assembly
			// builds the model.
			model = model.Filter(new BodyFilterGenerator());
			model = model.Filter(new HairFilterGenerator());
			model = model.Filter(new FaceFilterGenerator());

			model = model.Filter(new FaceAccessoryFilter());

			return model.Randomize().Assembly();
		}
	}
}
