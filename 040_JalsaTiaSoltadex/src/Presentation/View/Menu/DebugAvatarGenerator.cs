/*
 * Debug-only helper that builds one random avatar from the pool supplied by the avatar parts
 * presenter. It narrows that pool by the pose, generation and gender set in the inspector, then by
 * the generator filters. Outside debug builds the component destroys its own game object at Start.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Avatar.Application.Enumerate;
using JalsaTia.Common.Avatar.Domain;
using JalsaTia.Common.Avatar.Domain.Filter;
using JalsaTia.Common.Avatar.Domain.Filter.Generator;
using JalsaTia.Common.Avatar.Domain.Model;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using GenderType = JalsaTia.Common.Avatar.Application.Enumerate.GenderType;

namespace JalsaTia.Soltadex.Presentation.View.Menu
{
    public class DebugAvatarGenerator : UIBehaviour, IView
    {
        public PoseType PoseType;
        public GenderType Gender;
        public GenerationType Generation;
        public FaceType FaceType;

        private void Start()
        {
            // Debug.isDebugBuild is true in the editor and in development builds.
            if (!Debug.isDebugBuild)
            {
                Destroy(gameObject);
            }
        }

        public AvatarModel Generate()
        {
            var avatarPresenter = this.GetPresenter<IAvatarPartsPresenter>();

            var parts = avatarPresenter.GetAvatarParts();

            return Select(parts);
        }

        /// <summary>
        /// The fixed-value filters narrow the pool first, then the body, hair and face generator
        /// filters and the face accessory filter run. Each result replaces model, so filters apply
        /// in the order written. Randomize then picks parts, and Assembly builds the returned
        /// AvatarModel.
        /// </summary>
        private AvatarModel Select(AvatarPartsPoolModel model)
        {
            model = model.Filter(new PoseFilter(PoseType));
            model = model.Filter(new GenerationFilter(Generation));
            model = model.Filter(new GenderFilter(Gender));

            model = model.Filter(new BodyFilterGenerator());
            model = model.Filter(new HairFilterGenerator());
            model = model.Filter(new FaceFilterGenerator());
            model = model.Filter(new FaceAccessoryFilter());

            return model.Randomize().Assembly();
        }
    }
}
