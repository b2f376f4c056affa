/*
 * Starts the exam scene. It turns off multitouch, activates event handling, loads the presenter,
 * renders random child and parent avatars and stages both in the avatar store, then starts the
 * presenter. The child's gender is passed to the presenter, and the child is added to the stamp
 * avatar list only while that list holds fewer than 30 entries.
 */
using JalsaTia.Common.Avatar.Domain.Model;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Soltadex.Presentation.Presenter;
using JalsaTia.Soltadex.Presentation.View.Common;
using UnityEngine;
using UnityModule;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Soltadex.Presentation.View.Exam
{
    public class Controller : Controller<Controller, ExamPresenter, ExamPresenter.Factory>
    {
        public RandomAvatarRenderer ChildAvatarRenderer;

        public RandomAvatarRenderer ParentAvatarRenderer;

        protected override void OnStart()
        {
            base.OnStart();

            Input.multiTouchEnabled = false;
            EventActivator.Instance.Activate();

            var presenter = this.GetPresenter<ExamPresenter>();

            // The avatars are rendered and stored between Load and Start, so both lists are saved
            // before the presenter starts.
            presenter.Load();
            RenderAndSave(presenter);
            SaveParentAvatar(presenter);

            presenter.Start();
        }

        private void RenderAndSave(JalsaTia.Common.Avatar.Presentation.Presenter.IAvatarStorePresenter presenter)
        {
            var avatarModel = ChildAvatarRenderer.Render();
            this.GetPresenter<ExamPresenter>().ChildGenderType = avatarModel.Info.Gender;
            var avatarListForStamp = presenter.GetAvatarModelList("StampAvatarList");
            {
                // With 29 stored stamps the child becomes the 30th entry and the list is saved
                // under the temporary key. With 30 or more, nothing is written or saved.
                if (avatarListForStamp.Count < 30)
                {
                    avatarListForStamp.Add(avatarModel);
                    presenter.SetAvatarModelList("TempStampAvatarList", avatarListForStamp);
                    presenter.SaveAvatarStore();
                }
            }
        }

        /// <summary>
        /// Stores a new one-element list holding the freshly rendered parent under the temporary
        /// parent key, then saves the store.
        /// </summary>
        private void SaveParentAvatar(JalsaTia.Common.Avatar.Presentation.Presenter.IAvatarStorePresenter presenter)
        {
            var avatarModel = ParentAvatarRenderer.Render();
            var avatarList = new System.Collections.Generic.List<AvatarModel>();
            avatarList.Add(avatarModel);
            presenter.SetAvatarModelList("TempParentAvatarList", avatarList);
            presenter.SaveAvatarStore();
        }
    }
}
