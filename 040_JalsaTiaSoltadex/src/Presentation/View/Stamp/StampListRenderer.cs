/*
 * Shows a page of stamp avatars from the store list named StampAvatarList. It fills the stamp
 * slots starting at an offset and hides slots past the end of the list. It can first advance the
 * pager to the last page.
 */
using JalsaTia.Common.Avatar.Domain.Model;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.Avatar.Presentation.View;
using JalsaTia.Soltadex.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.Pager.Presentation.Presenter;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using System;

namespace JalsaTia.Soltadex.Presentation.View.Stamp
{
    public class StampListRenderer : UIBehaviour, IView
    {
        [SerializeField] private bool _GotoLastPage = false;
        public StampRenderer[] Stamps;
        /// <summary>
        /// Page number times five gives the first list item shown, e.g. page 2 starts at item 10.
        /// </summary>
        [SerializeField] private int PageIndex;

        protected override void Start()
        {
            base.Start();
            this.GetPresenter<IStampListRenderablePresenter>().LoadStampAvatars();
            if(_GotoLastPage)
            {
                var stampCount = this.GetPresenter<IAvatarStorePresenter>().GetAvatarModelList("StampAvatarList").Count;
                // Five stamps per page: 12 stamps give ceil(2.4) = 3 pages, so the pager advances
                // twice; zero stamps give zero pages and no advance.
                double totalPage = Math.Ceiling(stampCount / 5.0f);
                for (int i = 0; i < totalPage -1; i++)
                {
                    this.GetPresenter<IPagerPresenter>().GoToNextPage();
                }
            }
            Render(PageIndex * 5);
        }

        /// <summary>
        /// pageIndex is an item offset: slot i shows list item pageIndex + i, and slots past the
        /// list count are deactivated.
        /// </summary>
        private void Render(int pageIndex)
        {
            var avatarStorePresenter = this.GetPresenter<IAvatarStorePresenter>();
            IList<AvatarModel> list = avatarStorePresenter.GetAvatarModelList("StampAvatarList");
            for (int u_stampIndex = 0; u_stampIndex < Stamps.Length; u_stampIndex++)
            {
                int getIndex = pageIndex + u_stampIndex;
                if (getIndex < list.Count)
                {
                    AvatarModel avatarModel = list[getIndex];
                    Stamps[u_stampIndex].Render(avatarModel);
                    Stamps[u_stampIndex].gameObject.SetActive(true);
                }
                else
                {
                    Stamps[u_stampIndex].gameObject.SetActive(false);
                }
            }
        }
    }
}
