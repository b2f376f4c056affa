/*
 * A repository contract for pavilion lists keyed by PavilionListType, with observable load and
 * save of an IPavilionsEntity.
 */
namespace JalsaTia.Top.Domain.Repository
{
    using System;

    using UniRx;

    using JalsaTia.Top.Data.Entity;
    using JalsaTia.Top.Application.Enumerate;

    using CAFU.Core.Domain.Repository;

    public interface IPavilionRepository : IRepository
    {
        IObservable<IPavilionsEntity> LoadPavilionListAsObservable(PavilionListType pavilionListType);

        IObservable<Unit> SavePavilionListAsObservable(PavilionListType pavilionListType, IPavilionsEntity entity);

        /// <summary>
        /// Unlike load and save, this check is synchronous and returns a bool, so callers can test
        /// it without subscribing.
        /// </summary>
        bool CanRenderPavilionList(PavilionListType pavilionListType);
    }
}
