/*
 * Picks a random avatar from the loaded parts pool and draws it through a SimpleAvatarRenderer,
 * either on Start when ShouldRenderOnLoad is set or whenever Render is called. The public pose,
 * gender and generation fields limit which parts can be chosen, and FaceType is handed to the
 * renderer.
 */
using JalsaTia.Common.Avatar.Domain.Filter;
using JalsaTia.Common.Avatar.Domain.Filter.Generator;
using JalsaTia.Common.Avatar.Domain.Model;
using JalsaTia.Common.Avatar.Presentation.Presenter;

using CAFU.Core.Presentation.View;

using UnityEngine;


namespace JalsaTia.Common.Avatar.Presentation.View
{
    public class RandomAvatarRenderer : MonoBehaviour, IView
    {
        public bool ShouldRenderOnLoad;

        public SimpleAvatarRenderer AvatarRenderer;

        public Application.Enumerate.PoseType PoseType;
        public Application.Enumerate.GenderType Gender;
        public Application.Enumerate.GenerationType Generation;
        public Application.Enumerate.FaceType FaceType;

        private void Start()
        {
            if (ShouldRenderOnLoad)
            {
                Render();
            }
        }

        public AvatarModel Render()
        {
            // The parts pool must already be loaded, since GetAvatarParts only reads PartsPool.
            var presenter = this.GetPresenter<IAvatarPartsPresenter>();
            var partsModel = presenter.GetAvatarParts();
            var model = Select(partsModel);
            AvatarRenderer.Render(model, FaceType);
            return model;
        }

        private AvatarModel Select(AvatarPartsPoolModel model)
        {
            // Each filter works on the result of the one before it: first the fixed pose,
            // generation and gender, then the generators and the face accessory filter, and only
            // then is one random set of parts assembled into a model.
            model = model.Filter(new PoseFilter(PoseType));
            model = model.Filter(new GenerationFilter(Generation));
            model = model.Filter(new GenderFilter(Gender));
            model = model.Filter(new BodyFilterGenerator());
            model = model.Filter(new HairFilterGenerator());
            model = model.Filter(new FaceFilterGenerator());
            model = model.Filter(new FaceAccessoryFilter());
            return model
            	.Randomize()
                .Assembly();
        }
    }
}
