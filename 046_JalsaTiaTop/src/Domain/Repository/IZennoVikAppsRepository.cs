/*
 * A repository contract for the apps entity. The parameterless load returns an IZennoVikAppsEntity
 * stream, and save returns a Unit stream.
 */
namespace JalsaTia.Top.Domain.Repository
{
    using System;

    using UniRx;

    using JalsaTia.Top.Data.Entity;

    using CAFU.Core.Domain.Repository;

    public interface IZennoVikAppsRepository : IRepository
    {
        IObservable<IZennoVikAppsEntity> LoadAsObservable();

        IObservable<Unit> SaveAsObservable(IZennoVikAppsEntity entity);
    }
}
