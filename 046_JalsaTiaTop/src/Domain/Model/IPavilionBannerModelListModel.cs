/*
 * Read-only list of banner models that also keeps a LinkedList of information models, one banner
 * model plus reactive position values each. It declares InitializeMovementInformationList and
 * RefreshRelativeIndex for that list, and Next and Previous, which each return one
 * IPavilionBannerInformationModel. A caller that needs to write to the banners themselves works
 * with an IList instead, as the summary below notes.
 */
using UnityEngine;
using CAFU.Core.Domain.Model;
using JalsaTia.Top.Data.Entity;
using JalsaTia.Common.Projects.Application.Enumerates;
using System.Collections.Generic;
using Domain.Model;
using UniRx;

namespace JalsaTia.Top.Domain.Model
{
    /// <summary>
    /// 表示対象のプロダクトリスト
    /// <description>IListModelを継承しているListModelはIReadOnlyListを継承している。
    /// 書き込みを行いたい場合は、ListModelを使用せず、IListをそのまま使う</description>
    /// </summary>
    public interface IPavilionBannerModelListModel : IListModel<IPavilionBannerModel>
    {
        /// <summary>
        /// A LinkedList gives constant-time insertion and removal at either end.
        /// </summary>
        LinkedList<IPavilionBannerInformationModel> PavilionBannerInformationList { get; }

        void InitializeMovementInformationList();
        void RefreshRelativeIndex();

        /// <summary>
        /// 次の次周リスト情報を返す
        /// </summary>
        IPavilionBannerInformationModel Next();

        /// <summary>
        /// 前の次周リスト情報を返す
        /// </summary>
        IPavilionBannerInformationModel Previous();

    }
}
