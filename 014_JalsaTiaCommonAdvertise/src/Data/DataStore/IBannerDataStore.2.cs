using System;
using System.Collections.Generic;
using JalsaTia.Common.Advertise.Data.Entity;
using JalsaTia.Common.Advertise.Domain.Enumerates;
using UniRx;

namespace JalsaTia.Common.Advertise.Data.DataStore
{
    /// <summary>
    /// Singleton data store. The predicate overload lets callers filter entities, for example by
    /// PlaceCode.
    /// </summary>
    public interface IBannerDataStore : CAFU.Core.Data.DataStore.ISingletonDataStore
    {
        IObservable<List<IBannerEntity>> LoadAsObservable();
        IObservable<List<IBannerEntity>> LoadAsObservable(Predicate<IBannerEntity> predicate);
    }
}
