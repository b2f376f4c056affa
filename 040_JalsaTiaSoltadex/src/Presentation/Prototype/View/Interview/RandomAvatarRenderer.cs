/*
 * Builds a random avatar from the avatar parts pool, narrowed by the pose, generation and gender
 * chosen in the inspector. It draws the result with FaceType through SimpleAvatarRenderer and
 * returns the model. It renders on Start only when ShouldRenderOnLoad is set; otherwise other code
 * calls Render, as the Interview controller does.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Avatar.Application.Enumerate;
using JalsaTia.Common.Avatar.Domain.Filter;
using JalsaTia.Common.Avatar.Domain.Filter.Generator;
using JalsaTia.Common.Avatar.Domain.Model;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.Avatar.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Soltadex.Presentation.Prototype.View.Interview
{
    public class RandomAvatarRenderer : UIBehaviour, IView
    {
        /// <summary>
        /// When false, nothing is drawn until Render is called from outside.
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

            if (this.ShouldRenderOnLoad)
            {
                this.Render();
            }
        }

        /// <summary>
        /// Each call fetches the parts pool again and makes a fresh random pick, so repeated calls
        /// can return different avatars.
        /// </summary>
        public AvatarModel Render()
        {
            var avatarPartsPresenter = this.GetPresenter<IAvatarPartsPresenter>();
            var avatarPartsPool = avatarPartsPresenter.GetAvatarParts();
            var avatarModel = this.Select(avatarPartsPool);

            this.AvatarRenderer.Render(avatarModel, this.FaceType);

            return avatarModel;
        }

        /// <summary>
        /// Each filter is applied to the previous result in turn; Randomize and Assembly then turn
        /// the narrowed pool into one AvatarModel.
        /// </summary>
        private AvatarModel Select(AvatarPartsPoolModel model)
        {
            model = model.Filter(new PoseFilter(this.PoseType));
            model = model.Filter(new GenerationFilter(this.Generation));
            model = model.Filter(new GenderFilter(this.Gender));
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
