/*
 * Serves banner entities to the domain layer by delegating to the banner data store, which the
 * factory creates and assigns in Initialize. Both queries read the store's shared cached stream,
 * so filtering by place code happens in memory on the already loaded list.
 */
using CAFU.Core.Domain.Repository;
using JalsaTia.Common.Advertise.Domain.Translator;
using JalsaTia.Common.Advertise.Data.DataStore;
using UnityEngine;
using JalsaTia.Common.Advertise.Data.Entity;
using UniRx;
using System.Collections.Generic;
using JalsaTia.Common.Advertise.Domain.Model;
using System;
using static JalsaTia.Common.Advertise.Domain.Enumerates.TimelineName;
using CAFU.Core.Utility;

namespace JalsaTia.Common.Advertise.Domain.Repository
{
    public class BannerRepository : IBannerRepository
    {
        public class Factory : DefaultRepositoryFactory<BannerRepository> 
        {
            protected override void Initialize(BannerRepository instance)
            {
                base.Initialize(instance);
                instance.BannerDataStore = new BannerDataStore.Factory().Create();
            }
        }

        private IBannerDataStore BannerDataStore { get; set; }

        public IObservable<List<IBannerEntity>> FindAllAsObservable()
        {
            return BannerDataStore.LoadAsObservable();
        }

        public IObservable<List<IBannerEntity>> FindAllByPlaceCodeAsObservable(string placeCode)
        {
            // The match is plain string equality, so place codes must agree exactly, including
            // case; when no banner matches, the stream emits nothing.
            return BannerDataStore.LoadAsObservable(bannerEntity => bannerEntity.PlaceCode == placeCode);
        }
    }
}
