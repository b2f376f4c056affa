/*
 * Chooses where the app list entity is loaded from and saves it as JSON. The load resolver returns
 * LocalCache only when the device reports no internet reachability and a cache file exists.
 * LocalCache fills a new entity from that JSON file. In every other case the resolver returns
 * ScriptableObject, which takes the current platform's entry from a generic entity container. The
 * save resolver always returns LocalCache, which writes
 * persistentDataPath/JalsaTia/Top/ZennoVikApp.json. WebAPI throws NotSupportedException from both
 * methods.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using UniRx;
using CAFU.Core.Data.DataStore;
using JalsaTia.Top.Data.Entity;
using JalsaTia.Top.Data.Entity.LocalCache;
using CAFU.Generics.Data.DataStore;

namespace JalsaTia.Top.Data.DataStore
{
    public static class ZennoVikAppDataStore
    {
      private static readonly string CacheDirectoryName = Path.Combine("JalsaTia", "Top");
      private const string CacheFileName = "ZennoVikApp.json";


      private static string GenerateCachePath()
      {
        // Unlike ImageDataStore, this rebuilds the path on every call instead of caching
        // persistentDataPath.
        return Path.Combine(UnityEngine.Application.persistentDataPath, CacheDirectoryName, CacheFileName);
      }

      private static bool HasCache()
      {
        return File.Exists(GenerateCachePath());
      }

      /// <summary>
      /// This adds nothing to DefaultDataStoreFactory beyond constraining the store type to both
      /// interfaces and a parameterless constructor.
      /// </summary>
      public class Factory<TDataStore> : DefaultDataStoreFactory<TDataStore> where TDataStore : IDataStore, IZennoVikAppsDataStore, new()
      {
      }


      public class DefaultResolverToLoad : IDataStoreResolver<IZennoVikAppsDataStore>
      {
        public IZennoVikAppsDataStore Resolve()
        {
          // Offline with a cache file gives LocalCache, and offline without one gives
          // ScriptableObject. When the network is reachable, ScriptableObject is used even if a
          // cache file exists.
          return 
            UnityEngine.Application.internetReachability == NetworkReachability.NotReachable
              ? ZennoVikAppDataStore.HasCache()
                ? (IZennoVikAppsDataStore)new ZennoVikAppDataStore.Factory<ZennoVikAppDataStore.LocalCache>().Create()
                : (IZennoVikAppsDataStore)new ZennoVikAppDataStore.Factory<ZennoVikAppDataStore.ScriptableObject>().Create()
              : (IZennoVikAppsDataStore)new ZennoVikAppDataStore.Factory<ZennoVikAppDataStore.ScriptableObject>().Create();
        }
      }

      public class DefaultResolverToSave : IDataStoreResolver<IZennoVikAppsDataStore>
      {
        public IZennoVikAppsDataStore Resolve()
        {
          return new Factory<LocalCache>().Create();
        }
      }

      public class LocalCache : IZennoVikAppsDataStore, IDataStore
      {
        public IObservable<IZennoVikAppsEntity> LoadAsObservable()
        {
          var entity = new ZennoVikAppsEntity();
          // The file is read synchronously when LoadAsObservable is called, not on subscription. A
          // missing file or an I/O error is therefore thrown from this call, not sent as an
          // observable error.
          JsonUtility.FromJsonOverwrite(File.ReadAllText(ZennoVikAppDataStore.GenerateCachePath()), entity);
          return Observable.Return(entity);
        }

        public IObservable<Unit> SaveAsObservable(IZennoVikAppsEntity zennoVikAppsEntity)
        {
          var path = ZennoVikAppDataStore.GenerateCachePath();
          return Observable.Start(() =>
            {
              // キャッシュファイルが含まれるディレクトリの存在をチェックし、なければ作る
              if (!Directory.Exists(path)) Directory.CreateDirectory(Path.GetDirectoryName(path));

              // WriteAllText replaces any earlier cache contents completely. The JSON comes from
              // JsonUtility, so it holds only fields that Unity can serialise.
              File.WriteAllText(path, JsonUtility.ToJson(zennoVikAppsEntity));
            })
            .SubscribeOnMainThread();
        }
      }

      public class ScriptableObject : IZennoVikAppsDataStore, IDataStore
      {
        public IObservable<IZennoVikAppsEntity> LoadAsObservable()
        {
          var zennoVikAppsMapEntity = GenericEntityContainerDataStore.CreateDefaultInstance().GetEntity<IZennoVikAppsMapEntity>();
          // Uses the entry whose Key equals the current platform, falling back to the first entry.
          // For example, in the editor the first entry is used unless the list holds an editor
          // key. First() throws InvalidOperationException when the list is empty.
          var entity = zennoVikAppsMapEntity.List.FirstOrDefault(x => x.Key == UnityEngine.Application.platform)?.Value ?? zennoVikAppsMapEntity.List.First()?.Value;
          return Observable.Return(entity);
        }

        public IObservable<Unit> SaveAsObservable(IZennoVikAppsEntity zennoVikAppsEntity)
        {
          // The save resolver never returns this store, since it always returns LocalCache.
          throw new NotSupportedException();
        }
      }

      public class WebAPI : IZennoVikAppsDataStore, IDataStore
      {
        public IObservable<IZennoVikAppsEntity> LoadAsObservable()
        {
          // Neither resolver returns WebAPI, and both of its methods throw NotSupportedException.
          throw new NotSupportedException();
        }

        public IObservable<Unit> SaveAsObservable(IZennoVikAppsEntity zennoVikAppsEntity)
        {
          throw new NotSupportedException();
        }
      }
    }
}
