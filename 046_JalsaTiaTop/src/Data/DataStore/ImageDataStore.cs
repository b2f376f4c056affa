/*
 * Loads banner textures from the network, from a local PNG cache or from a texture already held in
 * memory, and writes downloaded bytes into that cache. The load resolver picks FromURL for locator
 * entities and FromAsset for substance entities, while the save resolver always returns FromURL.
 * FromURL looks for a cached file named after the URI's last path segment. It downloads from a
 * file: URI when that file exists and from the remote URI otherwise. Saving writes the bytes
 * through Observable.Start only when no cache file exists yet, then delivers the result on the
 * main thread.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using UniRx;
using CAFU.Core;
using CAFU.Core.Data.DataStore;
using JalsaTia.Top.Data.Entity;

namespace JalsaTia.Top.Data.DataStore
{
    public static class ImageDataStore
    {
      /// <summary>
      /// Banner images are cached under persistentDataPath/JalsaTia/Top/Pavilions as PNG files.
      /// </summary>
      private static readonly string CacheDirectoryName = Path.Combine("JalsaTia", "Top", "Pavilions");
      /// <summary>
      /// Read once at type initialisation and reused by every cache path built below.
      /// </summary>
      private static readonly string PersistentDataPath = UnityEngine.Application.persistentDataPath;

      public static string GenerateCachePath(string fileName)
      {
        // For example, "banner01" becomes
        // <persistentDataPath>/JalsaTia/Top/Pavilions/banner01.png.
        return Path.Combine(PersistentDataPath, CacheDirectoryName, $"{fileName}.png");
      }

      private static string GenerateCachePath(Uri uri)
      {
        return GenerateCachePath(Path.GetFileNameWithoutExtension(uri.AbsolutePath));
      }

      private static bool HasCache(IImageLocatorEntity entity)
      {
        // Only the file's existence is checked. A cached file is used, and never replaced,
        // regardless of later changes at the URI.
        return File.Exists(GenerateCachePath(entity.ImageURI));
      }

      public class DefaultResolverToLoad : IDataStoreResolver<IImageDataStore, IImageEntity>
      {
        private IImageDataStore DataStoreFromURL { get; } = new DefaultDataStoreFactory<ImageDataStore.FromURL>().Create();
        private IImageDataStore DataStoreFromAsset { get; } = new DefaultDataStoreFactory<ImageDataStore.FromAsset>().Create();

        public IImageDataStore Resolve(IImageEntity imageEntity)
        {
          // Locator is tested first, so an entity implementing both interfaces goes to FromURL. An
          // entity implementing neither throws synchronously here rather than through an
          // observable.
          if (imageEntity is IImageLocatorEntity)
          {
            return DataStoreFromURL;
          }
          else if (imageEntity is IImageSubstanceEntity)
          {
            return DataStoreFromAsset;
          }
          else
          {
            throw new ArgumentOutOfRangeException();
          }
        }
      }

      public class DefaultResolverToSave : IDataStoreResolver<IImageDataStore>
      {
        private IImageDataStore DataStoreFromURL { get; } = new DefaultDataStoreFactory<ImageDataStore.FromURL>().Create();

        public IImageDataStore Resolve()
        {
          // Saving always goes through FromURL, because FromAsset.SaveAsObservable throws
          // NotSupportedException.
          return DataStoreFromURL;
        }
      }

      public class FromURL : IImageDataStore, IDataStore
      {
        public IObservable<Texture2D> LoadAsObservable<TImageEntity>(TImageEntity imageEntity) where TImageEntity : IImageEntity
        {
          // A wrong entity type or a null ImageURI is reported as an observable error rather than
          // thrown. Both the cached and remote cases download through
          // ObservableUnityWebRequest.GetTexture.
          return (imageEntity is IImageLocatorEntity entity && entity.ImageURI != null)
            ? GenerativeUri(entity).SelectMany(uri => ObservableUnityWebRequest.GetTexture(uri.ToString()))
            : Observable.Throw<Texture2D>(new ArgumentException($"`{nameof(imageEntity)}` does not implements {nameof(IImageLocatorEntity)}"));
        }

        public IObservable<Unit> SaveAsObservable<TImageEntity>(TImageEntity imageEntity) where TImageEntity : IImageEntity
        {
          // An existing cache file is never overwritten. When the file exists or Data is null, a
          // single Unit is returned without any write.
          return (imageEntity is IImageDataStoredEntity entity)
            ? (ImageDataStore.HasCache(entity) || entity.Data == null)
              ? Observable.ReturnUnit()
              : Observable.Start(() =>
                {
                  var uri = ImageDataStore.GenerateCachePath(entity.ImageURI);
                  // CreateDirectory also creates missing parent folders such as JalsaTia/Top.
                  if (!Directory.Exists(Path.GetDirectoryName(uri))) Directory.CreateDirectory(Path.GetDirectoryName(uri));
                  File.WriteAllBytes(uri, entity.Data);
                  return Unit.Default;
                })
                .ObserveOnMainThread()
            : Observable.Throw<Unit>(new ArgumentException($"`{nameof(imageEntity)}` does not implements {nameof(IImageDataStoredEntity)}"));
        }

        /// <summary>
        /// キャッシュの保存先のURLを生成する。
        /// </summary>
        private static IObservable<Uri> GenerativeUri(IImageLocatorEntity entity)
        {
          return ImageDataStore.HasCache(entity)
            ? Observable.Return(new UriBuilder("file", string.Empty) { Path = ImageDataStore.GenerateCachePath(entity.ImageURI) }.Uri)
            : Observable.Return(entity.ImageURI);
        }
      }

      public class FromAsset : IImageDataStore, IDataStore
      {
        public IObservable<Texture2D> LoadAsObservable<TImageEntity>(TImageEntity imageEntity) where TImageEntity : IImageEntity
        {
          return (imageEntity is IImageSubstanceEntity entity)
            ? Observable.ReturnUnit().DelayFrame(1).Select(_ => entity.Image)
            : Observable.Throw<Texture2D>(new ArgumentException($"`{nameof(imageEntity)}` does not implements {nameof(IImageSubstanceEntity)}"));
        }

        public IObservable<Unit> SaveAsObservable<TImageEntity>(TImageEntity imageEntity) where TImageEntity : IImageEntity
        {
          throw new NotSupportedException();
        }
      }
    }
}
