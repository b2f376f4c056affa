/*
 * Starts the exam-complete scene. After the usual input setup it loads the presenter, plays the
 * main music, draws the stored child and parent avatars with happy faces, and then starts the
 * presenter.
 */
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.Avatar.Application.Enumerate;
using JalsaTia.Common.Avatar.Domain.Model;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Presentation.Presenter;
using UnityEngine;
using UnityModule;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Soltadex.Presentation.View.ExamComplete
{
    public class Controller : Controller<Controller, ExamCompletePresenter, ExamCompletePresenter.Factory>
    {
        public JalsaTia.Common.Avatar.Presentation.View.SimpleAvatarRenderer ChildAvatarRenderer;

        public JalsaTia.Common.Avatar.Presentation.View.SimpleAvatarRenderer ParentAvatarRenderer;

        protected override void OnStart()
        {
            base.OnStart();

            Input.multiTouchEnabled = false;
            EventActivator.Instance.Activate();

            var presenter = this.GetPresenter<ExamCompletePresenter>();

            presenter.Load();
            this.GetPresenter<IMusicPresenter<MusicName>>().PlayMusic(MusicName.Main);
            Render(presenter);

            presenter.Start();
        }

        /// <summary>
        /// Called after Load in OnStart. The child's gender is copied to the presenter's
        /// ChildGenderType before the two avatars are drawn.
        /// </summary>
        private void Render(ExamCompletePresenter presenter)
        {
            var avatarModel = presenter.GetChildAvatarModel();
            this.GetPresenter<ExamCompletePresenter>().ChildGenderType = avatarModel.Info.Gender;
            ChildAvatarRenderer.Render(avatarModel, FaceType.Happy);

            var parentAvatarModel = presenter.GetParentAvatarModel();
            ParentAvatarRenderer.Render(parentAvatarModel, FaceType.Happy);
        }
    }
}
