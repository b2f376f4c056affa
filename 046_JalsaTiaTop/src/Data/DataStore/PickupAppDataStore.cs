/*
 * Chooses and implements the stores for the single pickup app entry. Offline, loading reads the
 * cached JSON file when it exists and otherwise the ScriptableObject store; online, loading always
 * uses the ScriptableObject store. Saving always goes to the cache file, which only the offline
 * branch reads back. The ScriptableObject store picks the entry for the running platform from the
 * container's platform map.
 */
using System;
using System.IO;
using System.Linq;
using CAFU.Core.Data.DataStore;
using CAFU.Generics.Data.DataStore;
using JalsaTia.Top.Data.Entity;
using JalsaTia.Top.Data.Entity.LocalCache;
using UniRx;
using UnityEngine;

namespace JalsaTia.Top.Data.DataStore
{
    public static partial class PickupAppDataStore
    {
        /// <summary>
        /// The cache lives at persistentDataPath/JalsaTia/Top/PickupApps.json. Unlike the pavilion
        /// stores, there is a single file and no list type.
        /// </summary>
        static readonly string CacheDirectoryName = Path.Combine("JalsaTia", "Top");

        const string CacheFileName = "PickupApps.json";

        static string GenerateCachePath() =>
            Path.Combine(
                UnityEngine.Application.persistentDataPath,
                CacheDirectoryName,
                CacheFileName);

        static bool HasCache() =>
            File.Exists(GenerateCachePath());

        /// <summary>
        /// Adds nothing to the base factory; the constraint limits it to pickup app stores.
        /// </summary>
        public class Factory<TDataStore> : DefaultDataStoreFactory<TDataStore>
            where TDataStore : IDataStore, IPickupAppDataStore, new()
        {
        }

        public class DefaultResolverToLoad : IDataStoreResolver<IPickupAppDataStore>
        {
            public IPickupAppDataStore Resolve()
            {
                if (UnityEngine.Application.internetReachability == NetworkReachability.NotReachable)
                {
                    return HasCache()
                        ? new Factory<LocalCache>().Create()
                        : new Factory<ScriptableObject>().Create() as IPickupAppDataStore;
                }

                // Online, the cache is never read, so a saved copy is used only when offline.
                return new Factory<ScriptableObject>().Create();
            }
        }

        public class DefaultResolverToSave : IDataStoreResolver<IPickupAppDataStore>
        {
            public IPickupAppDataStore Resolve() =>
                new Factory<LocalCache>().Create();
        }

        public class LocalCache : IPickupAppDataStore
        {
            /// <summary>
            /// Reads and parses at call time, so a missing or malformed file throws here rather
            /// than through the observable.
            /// </summary>
            public IObservable<IPickupAppEntity> LoadAsObservable()
            {
                var pickupAppEntity = new PickupAppEntity();

                JsonUtility.FromJsonOverwrite(
                    File.ReadAllText(GenerateCachePath()),
                    pickupAppEntity);

                return Observable.Return(pickupAppEntity);
            }

            /// <summary>
            /// The write runs inside Observable.Start. SubscribeOnMainThread moves the subscription
            /// onto the main thread, whereas the pavilion store moves the notifications instead.
            /// </summary>
            public IObservable<Unit> SaveAsObservable(IPickupAppEntity pickupAppEntity)
            {
                var localStoragePath = GenerateCachePath();

                return Observable
                    .Start(() =>
                    {
                        if (!Directory.Exists(localStoragePath))
                        {
                            // Creates the cache folder; nothing happens if it already exists.
                            Directory.CreateDirectory(Path.GetDirectoryName(localStoragePath));
                        }

                        File.WriteAllText(
                            localStoragePath,
                            JsonUtility.ToJson(pickupAppEntity));
                    })
                    .SubscribeOnMainThread();
            }
        }

        public partial class ScriptableObject : IPickupAppDataStore
        {
            public IObservable<IPickupAppEntity> LoadAsObservable()
            {
                var appEntityMapEntity = GenericEntityContainerDataStore.CreateDefaultInstance().GetEntity<IPickupAppMapEntity>();
                // Prefers the entry whose key is the running platform; if none matches or its
                // value is null, it takes the first entry. On Android with entries for
                // IPhonePlayer and Android, it returns the Android value; with only IPhonePlayer,
                // it returns that one. An empty list makes First throw InvalidOperationException.
                var appEntity = appEntityMapEntity.List
                                                  .FirstOrDefault(x => x.Key == UnityEngine.Application.platform)
                                                  ?.Value ??
                                appEntityMapEntity.List
                                                  .First()
                                                  ?.Value;

                return UniRx.Observable.Return(appEntity);
            }
        }

        public partial class WebAPI : IPickupAppDataStore
        {
        }
    }
}
