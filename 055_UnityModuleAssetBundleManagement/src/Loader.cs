using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

namespace UnityModule.AssetBundleManagement
{
    /// <summary>
    /// Downloads a project's asset bundles into Unity's cache: first the single manifest (the
    /// bundle named after the platform), then every bundle it lists under "projects/&lt;name&gt;/".
    /// One loader per project context.
    /// </summary>
    public class Loader
    {
        const string ManifestAssetName = "AssetBundleManifest";

        static readonly Dictionary<IDownloadableProjectContext, Loader> Instances = new Dictionary<IDownloadableProjectContext, Loader>();

        readonly Subject<float> progressSubject = new Subject<float>();

        Loader(IDownloadableProjectContext context)
        {
            Context = context;
        }

        IDownloadableProjectContext Context { get; }

        public static Loader GetInstance<T>(T context) where T : IDownloadableProjectContext
        {
            if (!Instances.TryGetValue(context, out var loader))
            {
                Instances[context] = loader = new Loader(context);
            }
            return loader;
        }

        public static void DestroyAllInstance() => Instances.Clear();

        /// <summary>
        /// The share of the project's bundles downloaded so far, from 0 to 1.
        /// </summary>
        public IObservable<float> OnChangeProgressAsObservable() => progressSubject;

        /// <summary>
        /// Emits once when every bundle is in the cache; a failed request ends it with the error.
        /// </summary>
        public IObservable<Unit> DownloadAllAsObservable()
        {
            var manifestName = Application.platform == RuntimePlatform.IPhonePlayer ? "iOS" : "Android";
            return ObservableUnityWebRequest.GetAssetBundle(Context.AssetBundleURLResolverSingleManifest.Resolve(manifestName))
                .SelectMany(manifestBundle =>
                {
                    var manifest = manifestBundle.LoadAsset<AssetBundleManifest>(ManifestAssetName);
                    manifestBundle.Unload(false);
                    var prefix = $"projects/{Context.Name.ToLower()}/";
                    var names = manifest.GetAllAssetBundles().Where(x => x.StartsWith(prefix)).ToList();
                    var progresses = new float[names.Count];
                    return names
                        .Select((name, i) =>
                        {
                            var notifier = new ScheduledNotifier<float>();
                            notifier.Subscribe(x =>
                            {
                                progresses[i] = x;
                                progressSubject.OnNext(progresses.Sum() / names.Count);
                            });
                            return ObservableUnityWebRequest
                                .GetAssetBundle(Context.AssetBundleURLResolver.Resolve(name), manifest.GetAssetBundleHash(name), 0u, null, notifier)
                                .Do(x => x.Unload(true));
                        })
                        .WhenAll();
                })
                .Do(_ => progressSubject.OnNext(1f))
                .AsUnitObservable();
        }
    }
}
