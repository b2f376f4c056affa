/*
 * Shows a window of saved stamp avatars. Each pager offset from the pager presenter becomes a
 * start index into the stored "StampAvatarList", and the list is read again for every offset. Each
 * StampRenderer slot shows the avatar at the offset plus its slot position, or is hidden when the
 * list runs out.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Pager.Presentation.Presenter;
using JalsaTia.Common.Avatar.Domain.Model;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.Avatar.Presentation.View;
using JalsaTia.Soltadex.Presentation.Prototype.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Soltadex.Presentation.Prototype.View.StampNote
{
    public class StampListRenderer : UIBehaviour, IView
    {
        [SerializeField]
        public StampRenderer[] Stamps;

        protected override void Start()
        {
            base.Start();

            // Load is called here as well as in the StampNote controller.
            this.GetPresenter<PrototypeStampNotePresenter>().Load();

            this.GetPresenter<IPagerPresenter>()
                .GetPagerOffsetAsObservable()
                .Subscribe(pageIndex => this.Render(pageIndex))
                .AddTo(this);
        }

        private void Render(int pageIndex)
        {
            var avatarStorePresenter = this.GetPresenter<IAvatarStorePresenter>();
            var avatarModelList = avatarStorePresenter.GetAvatarModelList("StampAvatarList");

            for (var i = 0; i < this.Stamps.Length; i++)
            {
                // The offset is an item index, not a page number: with 6 slots, offset 24 and 28
                // stored avatars, slots 0 to 3 show avatars 24 to 27 and slots 4 and 5 are hidden.
                var index = pageIndex + i;

                if (index < avatarModelList.Count)
                {
                    var avatarModel = avatarModelList[index];
                    this.Stamps[i].Render(avatarModel);
                    this.Stamps[i].gameObject.SetActive(true);
                }
                else
                {
                    this.Stamps[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
