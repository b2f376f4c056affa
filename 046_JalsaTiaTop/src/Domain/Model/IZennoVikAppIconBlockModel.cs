/*
 * Groups app models into blocks: each block is a writable list of IAppModel with its own Index,
 * and the block list is a writable list of blocks with a reactive DisplayedIndex.
 */
using UnityEngine;
using CAFU.Core.Domain.Model;
using JalsaTia.Top.Data.Entity;
using JalsaTia.Common.Projects.Application.Enumerates;
using UniRx;
using System.Collections.Generic;
using Domain.Model;

namespace JalsaTia.Top.Domain.Model
{
    /// <summary>
    /// 表示対象のプロダクトリスト
    /// <description>IListModelを継承しているListModelはIReadOnlyListを継承している。
    /// 書き込みを行いたい場合は、ListModelを使用せず、IListをそのまま使う</description>
    /// </summary>
    public interface IZennoVikAppIconBlockModel : IList<IAppModel>, IModel
    {
        int Index { get; }
    }

    public interface IZennoVikAppIconBlockListModel : IList<IZennoVikAppIconBlockModel>, IModel
    {
        /// <summary>
        /// Reactive, so views can follow which block is displayed as it changes.
        /// </summary>
        ReactiveProperty<int> DisplayedIndex { get; }
    }
}
