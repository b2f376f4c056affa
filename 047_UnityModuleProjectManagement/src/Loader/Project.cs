/*
 * Loads one project's asset bundles and scenes. InitializeAsObservable downloads the platform's
 * root bundle and keeps its manifest. It then downloads every bundle named projects/<lowercased
 * Name>/... to record dependencies and scene-to-bundle names, unloading each afterwards.
 * LoadSceneAsObservable loads build-settings scenes directly and otherwise fetches the scene
 * bundle with its dependencies first, and the constructor's unload handler releases that bundle
 * when the scene goes away. LoadedAssetBundleNameList is shared by every fetch, so a bundle
 * already loaded or in flight yields null rather than a second copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityModule.Settings;

namespace UnityModule.ProjectManagement.Loader
{
    public class Project
    {
        /// <summary>
        /// Anchored to the start of a bundle name, with Name lowercased before substitution, so
        /// Name "Foo" selects "projects/foo/scene01" but not "other/projects/foo/x".
        /// </summary>
        private const string ASSET_BUNDLE_NAME_PREFIX_PATTERN = @"^projects/{0}/";
        /// <summary>
        /// Relative to Application.persistentDataPath; for the iOS root bundle it gives
        /// AssetBundles/iOS.
        /// </summary>
        private const string CACHE_PATH_ROOT_ASSET_BUNDLE_MANIFEST_FORMAT = @"AssetBundles/{0}";

        private string name;
        private TotalProgressNotifier totalProgressNotifier;
        private AssetBundleManifest rootAssetBundleManifest;
        /// <summary>
        /// Bundle name to the names the manifest lists as its dependencies; filled during
        /// initialization.
        /// </summary>
        private Dictionary<string, List<string>> assetBundleDependencieListMap;
        /// <summary>
        /// Scene file name without extension to the bundle holding it; only scene bundles seen
        /// during initialization appear.
        /// </summary>
        private Dictionary<string, string> sceneAssetBundleNameMap;
        /// <summary>
        /// Scene name to the bundle currently loaded for it; the entry is removed when that scene
        /// unloads.
        /// </summary>
        private Dictionary<string, AssetBundle> loadedSceneAssetBundleMap;
        /// <summary>
        /// Names of bundles fetched or being fetched; a name is added before its request starts,
        /// and its presence is what makes repeat fetches return null.
        /// </summary>
        private List<string> loadedAssetBundleNameList;
        /// <summary>
        /// Latest download progress per bundle name, summed every frame while initialization runs.
        /// </summary>
        private Dictionary<string, float> loadProgressMap;

        /// <summary>
        /// A BehaviorSubject, so late subscribers see the current flag; it is set to true once and
        /// never completes.
        /// </summary>
        private readonly BehaviorSubject<bool> subjectHasCompleteInitialize = new BehaviorSubject<bool>(false);

        public Project()
        {
            // Only scenes this project loaded from a bundle are handled; Unload(true) also
            // destroys objects loaded from the bundle, and removing the name lets a later
            // LoadScene fetch it again.
            Manager.Instance.OnSceneUnloadAsObservable()
                .Where(scene => !string.IsNullOrEmpty(scene.name))
                .Where(scene => SceneAssetBundleNameMap.ContainsKey(scene.name))
                .Where(scene => LoadedSceneAssetBundleMap.ContainsKey(scene.name))
                .Subscribe(scene =>
                {
                    LoadedSceneAssetBundleMap[scene.name].Unload(true);
                    LoadedSceneAssetBundleMap.Remove(scene.name);
                    LoadedAssetBundleNameList.Remove(SceneAssetBundleNameMap[scene.name]);
                });
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public TotalProgressNotifier TotalProgressNotifier
        {
            get
            {
                // Progress reporting is wired up only when the notifier is created here; assigning
                // one through the setter skips RegisterReportProgress.
                if ( totalProgressNotifier == null )
                {
                    totalProgressNotifier = new TotalProgressNotifier();
                    RegisterReportProgress();
                }
                return totalProgressNotifier;
            }
            set { totalProgressNotifier = value; }
        }

        public AssetBundleManifest RootAssetBundleManifest
        {
            get { return rootAssetBundleManifest; }
            set { rootAssetBundleManifest = value; }
        }

        public Dictionary<string, List<string>> AssetBundleDependencieListMap
        {
            get
            {
                if ( assetBundleDependencieListMap == null )
                {
                    assetBundleDependencieListMap = new Dictionary<string, List<string>>();
                }
                return assetBundleDependencieListMap;
            }
            set { assetBundleDependencieListMap = value; }
        }

        public Dictionary<string, string> SceneAssetBundleNameMap
        {
            get
            {
                if ( sceneAssetBundleNameMap == null )
                {
                    sceneAssetBundleNameMap = new Dictionary<string, string>();
                }
                return sceneAssetBundleNameMap;
            }
            set { sceneAssetBundleNameMap = value; }
        }

        public Dictionary<string, AssetBundle> LoadedSceneAssetBundleMap
        {
            get
            {
                if ( loadedSceneAssetBundleMap == null )
                {
                    loadedSceneAssetBundleMap = new Dictionary<string, AssetBundle>();
                }
                return loadedSceneAssetBundleMap;
            }
            set { loadedSceneAssetBundleMap = value; }
        }

        public List<string> LoadedAssetBundleNameList
        {
            get
            {
                if ( loadedAssetBundleNameList == null )
                {
                    loadedAssetBundleNameList = new List<string>();
                }
                return loadedAssetBundleNameList;
            }
            set { loadedAssetBundleNameList = value; }
        }

        public Dictionary<string, float> LoadProgressMap
        {
            get
            {
                if ( loadProgressMap == null )
                {
                    loadProgressMap = new Dictionary<string, float>();
                }
                return loadProgressMap;
            }
            set { loadProgressMap = value; }
        }

        public void Initialize()
        {
            InitializeAsObservable().Subscribe(_ => { });
        }

        public IObservable<Unit> InitializeAsObservable()
        {
            // Repeat calls after completion return at once; calls during a running initialization
            // get null for the root bundle, which the name check refuses, and wait for the first.
            if ( subjectHasCompleteInitialize.Value == true )
            {
                return Observable.ReturnUnit();
            }

            // The root bundle is named after the platform, e.g. iOS, and goes through the on-disk
            // cache; this throws KeyNotFoundException on platforms missing from PLATFORM_NAME_MAP.
            FetchAssetBundleAsObservable(Constants.PLATFORM_NAME_MAP[Application.platform], true)
                .Where(assetBundle => assetBundle != null)
                .SelectMany(assetBundle =>
                {
                    // Every non-root fetch reads its hash from this manifest, so it must be set
                    // before FetchAllAssetBundles runs.
                    RootAssetBundleManifest = assetBundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");

                    // Passing false releases the bundle's file data but keeps the already loaded
                    // manifest object usable.
                    assetBundle.Unload(false);

                    return FetchAllAssetBundles();
                })
                .DelayFrame(1)
                .Subscribe(_ => 
                {
                    // Reached one frame after every project bundle has been processed; emitting
                    // true stops progress reporting and releases all waiting
                    // InitializeAsObservable subscribers.
                    subjectHasCompleteInitialize.OnNext(true);
                });

            // Emits a single Unit when the flag turns true; the stream itself never completes.
            return subjectHasCompleteInitialize
                .Where(x => x == true)
                .AsUnitObservable();
        }

        public void LoadScene(string sceneName, LoadSceneMode loadSceneMode = LoadSceneMode.Single)
        {
            LoadSceneAsObservable(sceneName, loadSceneMode).Subscribe(_ => { });
        }

        public IObservable<Scene> LoadSceneAsObservable(string sceneName, LoadSceneMode loadSceneMode = LoadSceneMode.Single)
        {
            // Matches by path suffix, so "Title" matches "Assets/Scenes/Title.unity"; sceneName is
            // inserted into the pattern as is.
            var isSceneInBuildSettings = false;
            for ( var i = 0; i < SceneManager.sceneCountInBuildSettings; i++ )
            {
                var scenePath = SceneUtility.GetScenePathByBuildIndex(i);
                if ( Regex.IsMatch(scenePath, string.Format(@"/{0}.unity$", sceneName)) )
                {
                    isSceneInBuildSettings = true;
                }
            }

            // The result comes from Manager's sceneLoaded stream, a hot Subject, so it only
            // reports loads that finish after the caller subscribes.
            var returned = Manager.Instance.OnSceneLoadAsObservable(sceneName);

            if ( isSceneInBuildSettings == true )
            {
                SceneManager.LoadSceneAsync(sceneName, loadSceneMode).AsObservable()
                    .Subscribe(_ => { });
            }
            else
            {
                // For bundle scenes this waits for initialization, then does nothing if the scene
                // name was never recorded, in which case the returned observable never emits.
                InitializeAsObservable()
                    .Where(_ => SceneAssetBundleNameMap.ContainsKey(sceneName))
                    .SelectMany(_ => FetchAssetBundleWithDependenciesAsObservable(SceneAssetBundleNameMap[sceneName]))
                    .SelectMany(assetBundle =>
                    {
                        // Null means the bundle name was already listed as loaded; the scene load
                        // still proceeds.
                        if ( assetBundle != null )
                        {
                            LoadedSceneAssetBundleMap[sceneName] = assetBundle;
                        }

                        return SceneManager.LoadSceneAsync(sceneName, loadSceneMode).AsObservable();
                    })
                    .Subscribe(_ => { });
            }

            // Take(1) completes the result after the first matching load, so a later load of the
            // same name is not reported here.
            return returned.Take(1);
        }

        public void UnloadScene(string sceneName)
        {
            UnloadSceneAsObservable(sceneName).Subscribe(_ => { });
        }

        public IObservable<Scene> UnloadSceneAsObservable(string sceneName)
        {
            // As in LoadSceneAsObservable, the result comes from Manager's unload stream; the
            // constructor's handler releases the scene bundle on the same event.
            var returned = Manager.Instance.OnSceneUnloadAsObservable(sceneName);

            SceneManager.UnloadSceneAsync(sceneName).AsObservable().Subscribe(_ => { });

            return returned.Take(1);
        }

        private string CreateAssetBundleURL(string assetBundleName)
        {
            // Source values outside the two cases yield an empty URL.
            switch ( Setting<AcademyAssetBundleSetting>.GetOrDefault().AssetBundleSource )
            {
                case AcademyAssetBundleSetting.AssetBundleSourceType.LocalFile:
                    return CreateAssetBundleURLLocalFile(assetBundleName);
                case AcademyAssetBundleSetting.AssetBundleSourceType.RemoteServer:
                    return CreateAssetBundleURLRemoteServer(assetBundleName);
                default:
                    return string.Empty;
            }
        }

        private string CreateAssetBundleURLLocalFile(string assetBundleName)
        {
            return string.Format("file://{0}/AssetBundles/{1}/{2}",
                Application.dataPath,
                Constants.PLATFORM_NAME_MAP[Application.platform],
                assetBundleName);
        }

        private string CreateAssetBundleURLRemoteServer(string assetBundleName)
        {
            // With version 3.5.2 on Android and bundle projects/foo/a, the path is
            // AssetBundles/v3.5.2/Android/projects/foo/a on the host mapped for the chosen server.
            return string.Format("{0}://{1}/AssetBundles/{2}/{3}/{4}",
                Setting<AcademyAssetBundleSetting>.GetOrDefault().AssetBundleServer == AcademyAssetBundleSetting.RemoteServerType.Development ? "http" : "https",
                Constants.REMOTE_SERVER_HOSTNAME_MAP[Setting<AcademyAssetBundleSetting>.GetOrDefault().AssetBundleServer],
                string.Format("v{0}",
                    Setting<AcademyAssetBundleSetting>.GetOrDefault().AssetBundleVersion),
                Constants.PLATFORM_NAME_MAP[Application.platform],
                assetBundleName);
        }

        private IObservable<Unit> FetchAllAssetBundles()
        {
            // Only this project's bundles are downloaded, and their count becomes the progress
            // denominator.
            var assetBundleNameList = RootAssetBundleManifest.GetAllAssetBundles()
                .Where(x => Regex.IsMatch(x, string.Format(ASSET_BUNDLE_NAME_PREFIX_PATTERN, Name.ToLower())))
                .ToList();

            TotalProgressNotifier.TotalCount = assetBundleNameList.Count();

            // Downloads run in parallel, and the Select runs once, after all of them have
            // finished.
            return Observable.WhenAll(assetBundleNameList.Select(FetchAssetBundleAsObservable))
                .Select(assetBundles =>
                {
                    foreach ( var assetBundle in assetBundles )
                    {
                        // Cached copies whose hash differs from the manifest's are dropped,
                        // leaving the current version for later scene loads.
                        var assetBundleHash = RootAssetBundleManifest.GetAssetBundleHash(assetBundle.name);
                        Caching.ClearOtherCachedVersions(assetBundle.name, assetBundleHash);

                        // GetAllDependencies lists both direct and indirect dependencies.
                        AssetBundleDependencieListMap[assetBundle.name] = RootAssetBundleManifest.GetAllDependencies(assetBundle.name).ToList();

                        if ( assetBundle.isStreamedSceneAssetBundle == true )
                        {
                            // Only the first scene path is used, so a bundle holding several
                            // scenes is recorded under its first scene's file name.
                            var sceneName = Path.GetFileNameWithoutExtension(assetBundle.GetAllScenePaths().ToList().First());
                            if ( string.IsNullOrEmpty(sceneName) == false )
                            {
                                SceneAssetBundleNameMap[sceneName] = assetBundle.name;
                            }
                        }

                        // The bundle is fully unloaded and its name freed, so a later LoadScene
                        // downloads it again through the cache.
                        LoadedAssetBundleNameList.Remove(assetBundle.name);
                        assetBundle.Unload(true);
                    }

                    return Unit.Default;
                });
        }

        /// <summary>
        /// Dependencies are requested before the bundle and their results are discarded; they stay
        /// loaded and listed, so repeat requests for them get null.
        /// FetchAssetBundleAsObservable(assetBundleName) is called while the chain is built, so
        /// this name is listed before its dependencies finish.
        /// </summary>
        private IObservable<AssetBundle> FetchAssetBundleWithDependenciesAsObservable(string assetBundleName)
        {
            return FetchAssetBundleDependenciesAsObservable(assetBundleName)
                .SelectMany(FetchAssetBundleAsObservable(assetBundleName));
        }

        private IObservable<AssetBundle[]> FetchAssetBundleDependenciesAsObservable(string assetBundleName)
        {
            // A bundle with no recorded dependencies still emits one empty array, so the chain in
            // FetchAssetBundleWithDependenciesAsObservable continues.
            if ( AssetBundleDependencieListMap.ContainsKey(assetBundleName) == false
                || AssetBundleDependencieListMap[assetBundleName].Count == 0 )
            {
                return Observable.Return<AssetBundle[]>(new AssetBundle[0]);
            }

            return Observable.WhenAll(AssetBundleDependencieListMap[assetBundleName].Select(FetchAssetBundleWithDependenciesAsObservable));
        }

        private IObservable<AssetBundle> FetchAssetBundleAsObservable(string assetBundleName)
        {
            return FetchAssetBundleAsObservable(assetBundleName, false);
        }

        private IObservable<AssetBundle> FetchAssetBundleAsObservable(string assetBundleName, bool isRoot)
        {
            // Duplicate requests, including ones whose first request is still running, get a
            // single null instead of a second load.
            if ( LoadedAssetBundleNameList.Contains(assetBundleName) == true )
            {
                return Observable.Return<AssetBundle>(null);
            }

            // Added before the download starts, so the check above also covers in-flight requests.
            LoadedAssetBundleNameList.Add(assetBundleName);

            if ( isRoot == true )
            {
                // The root bundle skips the manifest hash and progress map because the manifest is
                // not loaded yet.
                return FetchAssetBundleWithCacheAsObservable(assetBundleName);
            }

            // Each report overwrites this bundle's entry in LoadProgressMap, which
            // RegisterReportProgress sums.
            var progressNotifier = new ScheduledNotifier<float>();
            progressNotifier.Subscribe(x =>
            {
                LoadProgressMap[assetBundleName] = x;
            });

            // Passing the manifest hash lets UnityWebRequest reuse its cache when the hash
            // matches; a crc of 0 skips the CRC check.
            return ObservableUnityWebRequest.GetAssetBundle(CreateAssetBundleURL(assetBundleName), RootAssetBundleManifest.GetAssetBundleHash(assetBundleName), 0u, null, progressNotifier);
        }

        private IObservable<AssetBundle> FetchAssetBundleWithCacheAsObservable(string assetBundleName)
        {
            // E.g. the iOS root bundle is stored at persistentDataPath/AssetBundles/iOS.
            var rootAssetBundleManifestPath = Path.Combine(
                Application.persistentDataPath,
                string.Format(CACHE_PATH_ROOT_ASSET_BUNDLE_MANIFEST_FORMAT, assetBundleName));

            // The saved copy is used only when the device reports no network; otherwise the root
            // bundle is downloaded again and overwrites it.
            if ( Application.internetReachability == NetworkReachability.NotReachable
                && File.Exists(rootAssetBundleManifestPath) )
            {
                return Observable.Return<AssetBundle>(AssetBundle.LoadFromFile(rootAssetBundleManifestPath));
            }

            return ObservableUnityWebRequest.GetUnityWebRequest(CreateAssetBundleURL(assetBundleName))
                .Select(unityWebRequest =>
                {
                    // The directory is created on first download; the empty-name check skips paths
                    // with no directory part.
                    if ( Directory.Exists(Path.GetDirectoryName(rootAssetBundleManifestPath)) == false
                        && string.IsNullOrEmpty(Path.GetDirectoryName(rootAssetBundleManifestPath)) == false )
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(rootAssetBundleManifestPath));
                    }

                    // The raw bytes are saved so that the offline branch above can load them
                    // later.
                    File.WriteAllBytes(rootAssetBundleManifestPath, unityWebRequest.downloadHandler.data);

                    return AssetBundle.LoadFromFile(rootAssetBundleManifestPath);
                });
        }

        private void RegisterReportProgress()
        {
            // Each frame the summed per-bundle progress is reported; e.g. bundles at 1.0, 0.5 and
            // 0 give 1.5, which TotalProgressNotifier divides by a TotalCount of 3 into 0.5.
            var summarize = Observable.EveryUpdate().Subscribe(_ =>
            {
                TotalProgressNotifier.Report(LoadProgressMap.Values.Sum());
            });

            // Reporting stops once initialization completes, so later scene-bundle downloads still
            // write LoadProgressMap but are no longer reported.
            subjectHasCompleteInitialize
                .Where(x => x == true)
                .Subscribe(_ =>
                {
                    summarize.Dispose();
                });
        }
    }
}
