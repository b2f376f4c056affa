/*
 * Chooses and implements the stores that load and save the normal and pickup pavilion lists. The
 * load resolver checks network reachability. Offline, it reads the local JSON cache if the file
 * exists, and otherwise the entity container behind the ScriptableObject store. Online, it sends
 * the first request for each list type to the web and later ones to the cache. The default save
 * resolver always writes the cache, so what the web store returned must be saved before the cache
 * is read. The cache path and the web URL both take their file name from the same list-type map.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CAFU.Core.Data.DataStore;
using CAFU.Generics.Data.DataStore;
using JalsaTia.Top.Application.Enumerate;
using JalsaTia.Top.Data.Entity;
using JalsaTia.Top.Data.Entity.LocalCache;
using JalsaTia.Top.Data.Entity.WebAPI;
using Semver;
using UniRx;
using UnityEngine;

namespace JalsaTia.Top.Data.DataStore
{
    public static partial class PavilionDataStore
    {
        /// <summary>
        /// Relative directory under persistentDataPath; Path.Combine joins the parts with the
        /// platform's separator.
        /// </summary>
        static readonly string CacheDirectoryName = Path.Combine("JalsaTia", "Top", "Pavilions");

        /// <summary>
        /// {0} is filled with the list type's base name from the map below.
        /// </summary>
        const string CacheFileName = "{0}.json";

        /// <summary>
        /// Base name shared by the cache file and the web file. A list type missing from this map
        /// makes GenerateCachePath and GenerateURL throw KeyNotFoundException.
        /// </summary>
        static Dictionary<PavilionListType, string> PavilionListTypeFileNameMap { get; }
            = new Dictionary<PavilionListType, string>
            {
                { PavilionListType.Normal, "pavilion_menu_group" },
                { PavilionListType.Pickup, "pickup_pavilion_menu_group" }
            };

        /// <summary>
        /// Tests only that the file exists; its content is not checked until LocalCache parses it.
        /// </summary>
        public static bool HasCache(PavilionListType pavilionListType) =>
            File.Exists(GenerateCachePath(pavilionListType));

        /// <summary>
        /// For example, Pickup gives
        /// persistentDataPath/JalsaTia/Top/Pavilions/pickup_pavilion_menu_group.json.
        /// </summary>
        static string GenerateCachePath(PavilionListType pavilionListType) =>
            Path.Combine(
                UnityEngine.Application.persistentDataPath,
                CacheDirectoryName,
                string.Format(CacheFileName, PavilionListTypeFileNameMap[pavilionListType]));

        public class Factory<TDataStore> : DefaultDataStoreFactory<TDataStore>
            where TDataStore : IDataStore, IPavilionDataStore, new()
        {
            /// <summary>
            /// Builds the store through the base factory, then sets the list type, which LocalCache
            /// and WebAPI read to pick their file or URL. A store made by the plain Create keeps
            /// the default list type.
            /// </summary>
            public TDataStore Create(PavilionListType pavilionListType)
            {
                TDataStore dataStore = Create();
                dataStore.PavilionListType = pavilionListType;
                return dataStore;
            }
        }

        /// <summary>
        /// 一覧データの取得解決.
        /// </summary>
        public class DefaultResolverToLoad : IDataStoreResolver<IPavilionDataStore, PavilionListType>
        {
            /// <summary>
            /// Kept per resolver instance. The first online resolve of each list type goes to the
            /// web and later ones read the local cache, so a new resolver instance fetches again.
            /// </summary>
            readonly HashSet<PavilionListType> retrievedPavilionListTypes = new HashSet<PavilionListType>();

            public IPavilionDataStore Resolve(PavilionListType pavilionListType)
            {
                // Offline, the cache is used if it exists, otherwise the ScriptableObject store,
                // so a launch with no network and no cache still gets a list.
                if (UnityEngine.Application.internetReachability == NetworkReachability.NotReachable)
                {
                    return HasCache(pavilionListType)
                        ? new Factory<LocalCache>().Create(pavilionListType) as IPavilionDataStore
                        : new Factory<ScriptableObject>().Create(pavilionListType) as IPavilionDataStore;
                }

                // Add returns true only for a type this instance has not seen yet, and that is
                // what sends the first online resolve to the web.
                if (retrievedPavilionListTypes.Add(pavilionListType))
                {
                    // Added before the store is returned, so a failed download is not retried by
                    // this resolver. Later calls go to the cache.
                    return new Factory<WebAPI>().Create(pavilionListType) as IPavilionDataStore;
                }

                // LocalCache reads the cache file without checking that it exists, so this branch
                // depends on a save having followed the web load.
                return new Factory<LocalCache>().Create(pavilionListType) as IPavilionDataStore;
            }
        }

        /// <summary>
        /// 一覧データの保存解決.
        /// </summary>
        public class DefaultResolverToSave : IDataStoreResolver<IPavilionDataStore, PavilionListType>
        {
            /// <summary>
            /// Always the local cache, online or offline; this file is what later online loads read
            /// back.
            /// </summary>
            public IPavilionDataStore Resolve(PavilionListType pavilionListType) =>
                new Factory<LocalCache>().Create(pavilionListType) as IPavilionDataStore;
        }

        /// <summary>
        /// <see cref="ScriptableObject"/>データの取得解決.
        /// </summary>
        public class ScriptableObjectResolverToLoad : IDataStoreResolver<IPavilionDataStore, PavilionListType>
        {
            /// <summary>
            /// Always the ScriptableObject store, whatever the network state.
            /// </summary>
            public IPavilionDataStore Resolve(PavilionListType pavilionListType) =>
                new Factory<ScriptableObject>().Create(pavilionListType) as IPavilionDataStore;
        }

        /// <summary>
        /// <see cref="ScriptableObject"/>データの保存解決.
        /// </summary>
        public class ScriptableObjectResolverToSave : IDataStoreResolver<IPavilionDataStore, PavilionListType>
        {
            /// <summary>
            /// Same store as the matching load resolver, so load and save both go through the
            /// ScriptableObject store.
            /// </summary>
            public IPavilionDataStore Resolve(PavilionListType pavilionListType) =>
                new Factory<ScriptableObject>().Create(pavilionListType) as IPavilionDataStore;
        }

        /// <summary>
        /// ローカルキャッシュを処理するストア.
        /// </summary>
        public class LocalCache : IPavilionDataStore
        {
            /// <summary>
            /// Set by Factory.Create; selects which cache file is read and written.
            /// </summary>
            public PavilionListType PavilionListType { set; get; }

            /// <summary>
            /// The file is read and parsed when this method is called, not on subscription, so a
            /// missing file throws here instead of reaching OnError. FromJsonOverwrite fills a
            /// fresh entity, and fields absent from the JSON keep their defaults.
            /// </summary>
            public IObservable<IPavilionsEntity> LoadPavilionListAsObservable()
            {
                var pavilionsEntity = new Entity.LocalCache.PavilionsEntity();

                JsonUtility.FromJsonOverwrite(
                    File.ReadAllText(GenerateCachePath(PavilionListType)),
                    pavilionsEntity);

                return Observable.Return(pavilionsEntity);
            }

            public IObservable<Unit> SavePavilionListAsObservable(IPavilionsEntity pavilionsEntity)
            {
                // The path is fixed before the work starts, so a later change to PavilionListType
                // does not move this save.
                var localStoragePath = GenerateCachePath(PavilionListType);

                return Observable
                    .Start(() =>
                    {
                        if (!Directory.Exists(localStoragePath))
                        {
                            // Creates the parent folder of the cache file; CreateDirectory does
                            // nothing when the folder already exists.
                            Directory.CreateDirectory(Path.GetDirectoryName(localStoragePath));
                        }

                        // Overwrites any earlier cache for this list type; ObserveOnMainThread
                        // then delivers completion on Unity's main thread.
                        File.WriteAllText(
                            localStoragePath,
                            JsonUtility.ToJson(pavilionsEntity));
                    })
                    .ObserveOnMainThread();
            }
        }

        public partial class ScriptableObject : IPavilionDataStore
        {
            public PavilionListType PavilionListType { set; get; }

            /// <summary>
            /// Reads the pavilions entity from the default generic entity container;
            /// PavilionListType is not used, so both list types get the same entity.
            /// </summary>
            public IObservable<IPavilionsEntity> LoadPavilionListAsObservable()
                => Observable.Return(GenericEntityContainerDataStore.CreateDefaultInstance().GetEntity<IPavilionsEntity>());
        }

        public partial class WebAPI : IPavilionDataStore
        {
            public PavilionListType PavilionListType { set; get; }

            /// <summary>
            /// Tries up to three URLs in turn: the version with major, minor and patch digits, then
            /// major and minor, then major only. Each inner Catch turns a 404 into the next request
            /// and passes other errors on. The outer Catch only logs a 404 and always rethrows, so
            /// the subscriber gets the exception once all three fail. A body is parsed as a
            /// PavilionsListEntity, and the first web pavilions entity whose EnabledAt is not
            /// default is returned, or null if there is none.
            /// </summary>
            public IObservable<IPavilionsEntity> LoadPavilionListAsObservable() =>
                UniRx.Observable
                     .Catch<string, UniRx.ObservableUnityWebRequest.UnityWebRequestErrorException>(
                         UniRx.Observable
                              .Catch<string, UniRx.ObservableUnityWebRequest.UnityWebRequestErrorException>(
                                  UniRx.Observable
                                       .Catch<string, UniRx.ObservableUnityWebRequest.UnityWebRequestErrorException>(
                                           UniRx.ObservableUnityWebRequest.GetText(GenerateURL(DigitType.Major | DigitType.Minor | DigitType.Patch, PavilionListType)),
                                           ex =>
                                           {
                                               // 404 means no file exists for this version segment;
                                               // it is the only status that moves on to a shorter
                                               // version.
                                               if ((int)ex.StatusCode == 404)
                                               {
                                                   Debug.LogWarning($"Pavilion menu does not found in {Application.Constant.PlatformName} / v{SemVersion.Parse(UnityEngine.Application.version, false).ToString(DigitType.Major | DigitType.Minor | DigitType.Patch, true)}");
                                                   return UniRx.ObservableUnityWebRequest.GetText(GenerateURL(DigitType.Major | DigitType.Minor, PavilionListType));
                                               }

                                               // Other errors pass through the middle catch, which
                                               // rethrows them too, up to the subscriber.
                                               return UniRx.Observable.Throw<string>(ex);
                                           }),
                                  ex =>
                                  {
                                      // Reached by errors of the major-and-minor request and by
                                      // errors the inner catch rethrew; only a 404 leads to the
                                      // major-only request.
                                      if ((int)ex.StatusCode == 404)
                                      {
                                          Debug.LogWarning($"Pavilion menu does not found in {Application.Constant.PlatformName} / v{SemVersion.Parse(UnityEngine.Application.version, false).ToString(DigitType.Major | DigitType.Minor, true)}");
                                          return UniRx.ObservableUnityWebRequest.GetText(GenerateURL(DigitType.Major, PavilionListType));
                                      }

                                      return UniRx.Observable.Throw<string>(ex);
                                  }),
                         ex =>
                         {
                             // Last fallback: it logs a 404 and rethrows every error, with no
                             // further request.
                             if ((int)ex.StatusCode == 404)
                             {
                                 Debug.LogWarning($"Pavilion menu does not found in {Application.Constant.PlatformName} / v{SemVersion.Parse(UnityEngine.Application.version, false).ToString(DigitType.Major, true)}");
                             }

                             return UniRx.Observable.Throw<string>(ex);
                         })
                     .Select(JsonUtility.FromJson<PavilionsListEntity>)
                     .Select(x => x.List.OfType<Entity.WebAPI.PavilionsEntity>().FirstOrDefault(item => item.EnabledAt != default));

            /// <summary>
            /// Debug builds use the host with the -dev suffix. The path holds the version at the
            /// given digits, the platform name and the list type's base name, for example
            /// /Data/menu/&lt;version&gt;/&lt;platform&gt;/pavilion_menu_group.json for the normal
            /// list.
            /// </summary>
            static string GenerateURL(DigitType digitType, PavilionListType pavilionListType) =>
                new UriBuilder
                {
                    Scheme = "https",
                    Host = $"dlc{(Debug.isDebugBuild ? "-dev" : string.Empty)}.content.example",
                    Path = $"/Data/menu/{SemVersion.Parse(UnityEngine.Application.version, false).ToString(digitType, true)}/{Application.Constant.PlatformName}/{PavilionListTypeFileNameMap[pavilionListType]}.json"
                }.ToString();
        }
    }
}
