using System;
using CAFU.Core.Data.DataStore;
using JalsaTia.Top.Data.Entity;
using UniRx;

namespace JalsaTia.Top.Data.DataStore
{
    /// <summary>
    /// Loads and saves one IZennoVikAppsEntity as a whole.
    /// </summary>
    public interface IZennoVikAppsDataStore : IDataStore
    {
        IObservable<IZennoVikAppsEntity> LoadAsObservable();

        IObservable<Unit> SaveAsObservable(IZennoVikAppsEntity zennoVikAppsEntity);
    }
}
