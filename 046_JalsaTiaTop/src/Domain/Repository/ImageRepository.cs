/*
 * Loads and saves image textures through data stores chosen by two resolvers: the load resolver
 * picks a store from the image entity it is given, while the save resolver takes no entity. Both
 * resolvers are created only in Factory.Initialize, so a repository built any other way has null
 * resolvers and its calls fail. Each call resolves a store again and returns that store's
 * observable as is.
 */
using System;
using CAFU.Core.Domain.Repository;
using CAFU.Core.Data.DataStore;
using JalsaTia.Top.Data.DataStore;
using JalsaTia.Top.Data.Entity;
using UnityEngine;
using UniRx;

namespace JalsaTia.Top.Domain.Repository
{
    public class ImageRepository<TDataStoreResolverToLoad, TDataStoreResolverToSave> : IImageRepository
        where TDataStoreResolverToLoad : IDataStoreResolver<IImageDataStore, IImageEntity>, new()
        where TDataStoreResolverToSave : IDataStoreResolver<IImageDataStore>, new()
    {
        #region Factory
        public class Factory : DefaultRepositoryFactory<ImageRepository<TDataStoreResolverToLoad, TDataStoreResolverToSave>>
        {
            protected override void Initialize(ImageRepository<TDataStoreResolverToLoad, TDataStoreResolverToSave> instance)
            {
                base.Initialize(instance);
                
                instance.DataStoreToLoad = new TDataStoreResolverToLoad();
                instance.DataStoreToSave = new TDataStoreResolverToSave();
            }
        }
        #endregion

        IDataStoreResolver<IImageDataStore, IImageEntity> DataStoreToLoad { get; set; }
        IDataStoreResolver<IImageDataStore> DataStoreToSave { get; set; }

        public IObservable<Texture2D> LoadAsObservable<TImageEntity>(TImageEntity imageEntity) where TImageEntity : IImageEntity
        {
            // Passing the entity to Resolve lets the store depend on the entity being loaded,
            // whereas a save always resolves without it.
            return DataStoreToLoad.Resolve(imageEntity).LoadAsObservable(imageEntity);
        }

        public IObservable<Unit> SaveAsObservable<TImageEntity>(TImageEntity imageEntity) where TImageEntity : IImageEntity
        {
            return DataStoreToSave.Resolve().SaveAsObservable(imageEntity);
        }
    }
}
