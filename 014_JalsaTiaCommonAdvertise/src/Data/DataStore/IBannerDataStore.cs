/*
 * Contract for the banner store: load the whole banner list, or only the banners matching a
 * predicate, as observables under CAFU's singleton data-store interface.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Common.Advertise.Data.Entity;
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace JalsaTia.Common.Advertise.Data.DataStore
{
    public interface IBannerDataStore : ISingletonDataStore
    {
        IObservable<List<IBannerEntity>> LoadAsObservable();
        IObservable<List<IBannerEntity>> LoadAsObservable(System.Predicate<IBannerEntity> predicate);
    }
}
