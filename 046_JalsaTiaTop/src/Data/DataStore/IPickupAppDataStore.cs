using System;
using CAFU.Core.Data.DataStore;
using JalsaTia.Top.Data.Entity;
using UniRx;

namespace JalsaTia.Top.Data.DataStore
{
    /// <summary>
    /// Same load and save shape as IZennoVikAppsDataStore, for one pickup entity.
    /// </summary>
    public interface IPickupAppDataStore : IDataStore
    {
        IObservable<IPickupAppEntity> LoadAsObservable();
        IObservable<Unit> SaveAsObservable(IPickupAppEntity pickupAppEntity);
    }
}
