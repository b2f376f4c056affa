/*
 * Fetches the banner list as JSON over HTTP, from a different host in debug builds, parses it with
 * JsonUtility and shares the result through one BehaviorSubject held by the store. Every caller of
 * LoadAsObservable gets a stream that skips the subject's initial null, so it emits the list once
 * it is loaded, and at once for late subscribers. The predicate overload narrows that same cached
 * list.
 */
using CAFU.Core.Data.DataStore;
using UniRx;
using JalsaTia.Common.Advertise.Data.Entity;
using System;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

namespace JalsaTia.Common.Advertise.Data.DataStore
{
    public class BannerDataStore : IBannerDataStore
    {
        public class Factory : DefaultDataStoreFactory<BannerDataStore> {}

        /// <summary>
        /// Null until the first load, and set back to null when the request errors so the next call
        /// starts a fresh request.
        /// </summary>
        private BehaviorSubject<List<IBannerEntity>> LoadBehaviorSubject { get; set; } = null;
        private IObservable<List<IBannerEntity>> CachedLoadAllObservable { get; set; }

        public IObservable<List<IBannerEntity>> LoadAsObservable()
        {
            // Only the first call starts the request; later calls reuse the same subject, so the
            // list is fetched at most once unless a request fails.
            if (LoadBehaviorSubject == null)
            {
                LoadBehaviorSubject = new BehaviorSubject<List<IBannerEntity>>(null);

                ObservableUnityWebRequest.GetText($"https://dlc{(Debug.isDebugBuild ? "-dev" : string.Empty)}.content.example/Data/ad/banner.json")
                    .Select(UnityEngine.JsonUtility.FromJson<BannerEntityListEntity>)
                    .Select(x => x.BannerList.Cast<IBannerEntity>().ToList())
                    .SubscribeWithState(LoadBehaviorSubject, (x, l) => l.OnNext(x), (e, l) =>
                    {
                        // Clears the field only if it still holds this request's subject, so an
                        // old failure cannot drop a newer subject created by a later call.
                        if (LoadBehaviorSubject == l)
                        {
                            LoadBehaviorSubject = null;
                        }
                        l.OnError(e);
                    });
            }

            // The null seed is filtered out, so subscribers only ever see a loaded list.
            return LoadBehaviorSubject.Where(x => x != null);
        }

        public IObservable<List<IBannerEntity>> LoadAsObservable(System.Predicate<IBannerEntity> predicate)
        {
            // Lists with no matching banner are dropped, so the stream emits nothing rather than
            // an empty list; for example, banners with place codes A and B filtered for C give no
            // emission.
            return LoadAsObservable()
                .Where(x => x.Any(y => predicate(y)))
                .Select(x => x.FindAll(predicate));
        }
    }
}
