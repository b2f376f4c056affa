/*
 * Interview scene controller that loads the avatar store on start, renders a random child avatar,
 * and appends that avatar to the stored "StampAvatarList" unless 30 entries are already there. The
 * same presenter instance serves as the IAvatarStorePresenter for reading, writing and saving the
 * list.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.Avatar.Presentation.View;
using JalsaTia.Soltadex.Presentation.Prototype.Presenter;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.Prototype.View.Interview
{
    public class Controller : Controller<Controller, InterviewPresenter, InterviewPresenter.Factory>
    {
        [SerializeField]
        public RandomAvatarRenderer ChildAvatarRenderer;

        protected override void OnStart()
        {
            base.OnStart();

            Input.multiTouchEnabled = false;
            Singleton<EventActivator>.Instance.Activate();

            var presenter = this.GetPresenter<InterviewPresenter>();
            // Load runs before RenderAndSave, which reads the list from this presenter.
            presenter.Load();
            this.RenderAndSave(presenter);
        }

        private void RenderAndSave(IAvatarStorePresenter presenter)
        {
            var avatar = this.ChildAvatarRenderer.Render();
            var stampAvatarList = presenter.GetAvatarModelList("StampAvatarList");

            // The avatar is still drawn when the list is full; with 30 or more entries, nothing is
            // added and nothing is saved.
            if (stampAvatarList.Count >= 30)
            {
                return;
            }

            stampAvatarList.Add(avatar);
            presenter.SetAvatarModelList("StampAvatarList", stampAvatarList);
            presenter.SaveAvatarStore();
        }
    }
}
