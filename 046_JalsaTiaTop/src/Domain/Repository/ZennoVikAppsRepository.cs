/*
 * Loads and saves the app-list entity through data stores from two resolvers, whose types come
 * from the two type arguments and may differ, so the data can be read from one store and written
 * to another. Only the Factory creates the resolvers; without it both are null. Each call resolves
 * a store again and returns that store's observable directly.
 */
using System;
using CAFU.Core.Domain.Repository;
using CAFU.Core.Data.DataStore;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Top.Data.DataStore;
using JalsaTia.Top.Data.Entity;
using UniRx;

namespace JalsaTia.Top.Domain.Repository
{
    public class ZennoVikAppsRepository<TDataStoreResolverToLoad, TDataStoreResolverToSave> : IZennoVikAppsRepository
        where TDataStoreResolverToLoad : IDataStoreResolver<IZennoVikAppsDataStore>, new()
        where TDataStoreResolverToSave : IDataStoreResolver<IZennoVikAppsDataStore>, new()
    {
        #region Factory
        public class Factory : DefaultRepositoryFactory<ZennoVikAppsRepository<TDataStoreResolverToLoad, TDataStoreResolverToSave>>
        {
            protected override void Initialize(ZennoVikAppsRepository<TDataStoreResolverToLoad, TDataStoreResolverToSave> instance)
            {
                base.Initialize(instance);
                
                instance.DataStoreResolverToLoad = new TDataStoreResolverToLoad();
                instance.DataStoreResolverToSave = new TDataStoreResolverToSave();
            }
        }
        #endregion

        IDataStoreResolver<IZennoVikAppsDataStore> DataStoreResolverToLoad { get; set; }
        IDataStoreResolver<IZennoVikAppsDataStore> DataStoreResolverToSave { get; set; }

        public IObservable<IZennoVikAppsEntity> LoadAsObservable()
        {
            // Resolve takes no argument here, unlike in the image repository, so the store depends
            // only on the resolver type.
            return DataStoreResolverToLoad.Resolve().LoadAsObservable();
        }

        public IObservable<Unit> SaveAsObservable(IZennoVikAppsEntity entity)
        {
            return DataStoreResolverToSave.Resolve().SaveAsObservable(entity);
        }
    }
}
