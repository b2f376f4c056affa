/*
 * A repository contract for the pickup app entity. The parameterless load returns an
 * IPickupAppEntity stream, and save returns a Unit stream.
 */
namespace JalsaTia.Top.Domain.Repository
{
    using System;

    using UniRx;

    using JalsaTia.Top.Data.Entity;

    using CAFU.Core.Domain.Repository;

    public interface IPickupAppRepository : IRepository
    {
        IObservable<IPickupAppEntity> LoadAsObservable();

        IObservable<Unit> SaveAsObservable(IPickupAppEntity pickupAppEntity);
    }
}
