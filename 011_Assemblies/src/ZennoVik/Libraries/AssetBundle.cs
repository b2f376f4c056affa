/*
 * Manages one downloadable asset package for a ResourceInformation. The nested Information class
 * describes a package by platform, type, name and version, turns it to and from a tab-separated
 * record, and derives its cache and editor paths. Load runs LoadCoroutine on the shared
 * Coroutiner: with downloadOnly it calls Download, otherwise LoadAssetBundleCoroutine fetches the
 * bundle and loads one asset per extension into the type's map. Static members hold the root
 * manifest, which PrepareRootAssetBundleManifestAsObservable must load before hashes can be read,
 * and download counters shared by all instances.
 */
using System;

namespace ZennoVik.Libraries
{
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Text.RegularExpressions;
	using ZennoVik.Settings;
	using ZennoVik.Utilities;
	using UniRx;
	using UnityEngine;
	using UnityEngine.Networking;
	using Application = UnityEngine.Application;

    public class AssetBundle : DownloadableAsset
	{
		/// <summary>
		/// Receives the extension an asset was loaded for and the loaded object.
		/// </summary>
		private delegate void OnLoadAssetDelegate(string extension, Object asset);


		/// <summary>
		/// Describes one package file; keys and paths replace '/' with '@' so a nested resource
		/// name becomes one flat file name.
		/// </summary>
		public class Information
		{
			public enum PlatformType
			{
				Auto = 0,
				Editor = 1,
				iOS = 2,
				Android = 3
			};

			public PlatformType platformType;

			public ResourceInformation.ResourceType resourceType;
			public string resourceName = string.Empty;
			/// <summary>
			/// -1 means unset; methods taking assetBundleVersion use -1 to fall back to this field.
			/// </summary>
			public int version = -1;

			public string key
			{
				get
				{
					return GenerateKey(resourceType, resourceName.Replace("/", "@"), version);
				}
			}

			public ResourceInformation GetResourceInformation()
			{
				var item = ResourceInformationList.instance.Find(
					resourceType,
					Path.GetFileNameWithoutExtension(resourceName).Replace("@", "/")
				);
				item.loadType = ResourceInformation.LoadType.AssetBundle;

				return item;
			}

			public AssetBundle GetAssetBundle()
			{
				return new AssetBundle(GetResourceInformation());
			}

			public bool IsLatestVersion()
			{
				// AssetBundlesディレクトリのAssetBundleの最新バージョンの探索
				var latestVersion = 0;
				// Scans downward from the configured version for the first existing editor bundle;
				// with setting 5 and files for 3 and 2, latestVersion is 3. If none exist it stays
				// 0.
				for (var bundleVersion = JALVIVIASetting.instance.assetBundleVersion; bundleVersion > 0; bundleVersion--)
				{
					if (File.Exists(GetAssetBundleFilePathInEditor(bundleVersion)))
					{
						latestVersion = bundleVersion;
						break;
					}
				}

				// 最新バージョンの場合はtrueを返す
				if (latestVersion == this.version)
				{
					return true;
				}

				return false;
			}

			public bool IsMainAsset()
			{
				// Mask textures, named ending in ".mask" or ".mask.png", are not main assets;
				// audio always is, and any other type is not.
				switch (resourceType)
				{
					case ResourceInformation.ResourceType.SpriteSheet:
					case ResourceInformation.ResourceType.RawImage:
						return !(Regex.IsMatch(resourceName, @"\.mask(\.png)?$"));

					case ResourceInformation.ResourceType.AudioItem:
						return true;
				}

				return false;
			}

			public bool ExistsResourceInformation()
			{
				return ResourceInformationList.instance.Exists(resourceType, resourceName.Replace("/", "@"));
			}

			public string Serialize()
			{
				// Version is zero-padded to six digits, for example 12 becomes "000012", and the
				// name keeps '@' in place of '/'.
				return string.Format("{0}\t{1:D6}\t{2}\t{3}", (int)platformType, version, (int)resourceType, resourceName.Replace("/", "@"));
			}

			public void Deserialize(string value)
			{
				// Needs at least four tab-separated fields, or the indexing below throws.
				var str = value.Split(new string[] { "\t" }, StringSplitOptions.None);

				platformType = str[0].ToEnum<PlatformType>();
				var n = -1;
				// A version that fails to parse becomes 0, because TryParse writes 0 to its out
				// argument on failure.
				int.TryParse(str[1], out n);
				version = n;
				resourceType = str[2].ToEnum<ResourceInformation.ResourceType>();
				resourceName = str[3];
			}

			public static Information CreateInstance(string serializedString)
			{
				var ins = new Information();
				ins.Deserialize(serializedString);

				return ins;
			}

			public void RemoveDownloadFile(int assetBundleVersion = -1)
			{
				if (assetBundleVersion == -1)
				{
					assetBundleVersion = version;
				}

				if (File.Exists(GetDownloadFilePath(assetBundleVersion)))
				{
					File.Delete(GetDownloadFilePath(assetBundleVersion));
				}
			}

			public void RemoveOldDownloadFile(int currentVersion)
			{
				// For currentVersion 4 this deletes the cached files of versions 3, 2 and 1;
				// version 0 is never touched.
				for (var bundleVersion = currentVersion - 1; bundleVersion > 0; bundleVersion--)
				{
					RemoveDownloadFile(bundleVersion);
				}
			}

			public string GetDownloadFilePath(int assetBundleVersion = -1)
			{
				if (assetBundleVersion == -1)
				{
					assetBundleVersion = version;
				}

				// Gives persistentDataPath/AssetBundles/<six-digit version>/<type
				// directory>@<name>.unity3d; version 7 becomes "000007".
				return string.Format("{0}/{1}@{2}{3}",
					AssetBundle.GetDownloadDirectoryPath(assetBundleVersion),
					ResourceInformation.DIRECTORY_NAME_MAP[resourceType], resourceName.Replace("/", "@"),
					AssetBundle.EXTENSION
				);
			}

			public string GetOriginalFilePathInEditor()
			{
				// Points at the source asset under SupportingAssets and keeps '/' in the name.
				return string.Format("{0}/{1}",
					ZennoVik.Utilities.IO.Path.CombineAll(ZennoVik.Utilities.Application.dataPath, "SupportingAssets", ResourceInformation.DIRECTORY_NAME_MAP[resourceType]),
					resourceName
				);
			}

			public string GetAssetBundleFilePathInEditor(int assetBundleVersion = -1)
			{
				if (assetBundleVersion == -1)
				{
					assetBundleVersion = version;
				}

				// Same file name as the cache path, but under the editor build folder for that
				// version.
				return string.Format("{0}/{1}@{2}{3}",
					GetAssetBundleDirectoryPathInEditor(assetBundleVersion),
					ResourceInformation.DIRECTORY_NAME_MAP[resourceType], resourceName.Replace("/", "@"),
					AssetBundle.EXTENSION
				);
			}

			private static string GenerateKey(ResourceInformation.ResourceType resourceType, string resourceName, int version)
			{
				return string.Format("{0}\t{1}\t{2}", (int)resourceType, resourceName.Replace("/", "@"), version);
			}
		}


		public const string EXTENSION = ".unity3d";
		public const string BASE_DIRECTORY_NAME = "AssetBundles";
		public const string CACHE_DIRECTORY_NAME = "Caches";
		/// <summary>
		/// Shared by all instances; downloading minus downloaded is the number of device requests
		/// in flight, which Download throttles.
		/// </summary>
		private static int _downloadingCount = 0;
		private static int _downloadedCount = 0;

		private Information _information = null;
		public Information information
		{
			get
			{
				return _information;
			}
			set
			{
				// Only replaces the reference; nothing else reacts to the change.
				if (_information != value)
				{
					_information = value;
				}
			}
		}

		/// <summary>
		/// 拡張子リスト
		/// </summary>
		public static Dictionary<ResourceInformation.ResourceType, string> EXTENSION_MAP = new Dictionary<ResourceInformation.ResourceType, string>()
		{
			{ ResourceInformation.ResourceType.SpriteSheet, ".png"},
			{ ResourceInformation.ResourceType.RawImage, ".png" },
			{ ResourceInformation.ResourceType.AudioItem, ".mp3" },
			{ ResourceInformation.ResourceType.Animation, ".prefab" },
		};

		/// <summary>
		/// Only iOS and Android have entries, so the remote root URL can be built only on those
		/// platforms; anything else throws KeyNotFoundException there.
		/// </summary>
		private static readonly Dictionary<RuntimePlatform, string> PLATFORM_NAME_MAP = new Dictionary<RuntimePlatform, string>()
		{
			{ RuntimePlatform.IPhonePlayer, "iOS" },
			{ RuntimePlatform.Android, "Android" }
		};
	
		/// <summary>
		/// Loaded once and kept for the process; the flag tells GetAssetBundleHash whether it is
		/// usable.
		/// </summary>
		private static AssetBundleManifest rootAssetBundleManifest = null;
		private static bool hasPreparedRootAssetBundleManifest = false;

		public AssetBundle(ResourceInformation ri)
		{
			// ri must be set first, because both initializers read it.
			this.ri = ri;
			this.InitializeExtensionList();
			this.InitializeInformation();
		}

		private void InitializeInformation()
		{
			// resourceName is the resource name plus the type's extension, for example "ui/title"
			// as RawImage gives "ui/title.png"; a type missing from EXTENSION_MAP throws here.
			this.information = new Information {
				platformType = DeterminatePlatformType(),
				resourceType = this.ri.resourceType,
				resourceName = StringExtension.Sprintf("{0}{1}", this.ri.name, EXTENSION_MAP[this.ri.resourceType]),
				version = this.ri.version
			};
		}

		private string DeterminateAssetBundleName()
		{
			return StringExtension.Sprintf("legacy/{0}{1}{2}",
				this.ri.baseName.Replace("/", "@").ToLower(),
				EXTENSION_MAP[this.ri.resourceType],
				EXTENSION
			);
		}

		public void Load(OnSuccessLoadDelegate onSuccess, OnFailureLoadDelegate onFailure = null, bool downloadOnly = false, bool force = false)
		{
			// Returns at once; callbacks fire later from the coroutine.
			Coroutiner.instance.StartCoroutine(LoadCoroutine(onSuccess, onFailure, downloadOnly, force));
		}

		private IEnumerator LoadCoroutine(OnSuccessLoadDelegate onSuccess, OnFailureLoadDelegate onFailure, bool downloadOnly, bool force)
		{
			// アセットバンドルLink構築が有効ならダウンロードをスキップする
			if (BuildSetting.instance.linkAssetBundleResource)
			{
				// With resource linking enabled, success is reported without downloading or
				// loading anything.
				if (onSuccess != null)
				{
					onSuccess(this);
				}
				yield break;
			}

			if (downloadOnly)
			{
				yield return Coroutiner.instance.StartCoroutine(Download((downloadStatus, errorMessage) =>
				{
					switch (downloadStatus)
					{
						case DownloadStatus.Success:
							// downloadOnly is always true inside this branch, so only onSuccess is
							// really tested.
							if (downloadOnly && onSuccess != null)
							{
								onSuccess(this);
							}
							break;
						case DownloadStatus.Failure:
							if (onFailure != null)
							{
								onFailure(this, errorMessage);
							}
							break;
						case DownloadStatus.Timeout:
							if (onFailure != null)
							{
								onFailure(this, "Operation timed out.");
							}
							break;
						// An already present package counts as success.
						case DownloadStatus.Exists:
							if (downloadOnly && onSuccess != null)
							{
								onSuccess(this);
							}
							break;
					}
				}));
				yield break;
			}

			// A full load reports failure when loading the package fails, else success.
			string loadErrorMessage = null;
			// The observer records only an error message, so loadErrorMessage stays null when
			// loading succeeds.
			yield return Coroutiner.instance.StartCoroutine(LoadAssetBundleCoroutine(null, Observer.Create<Unit>(_ => { }, e => loadErrorMessage = e.Message, () => { })));
			if (loadErrorMessage != null)
			{
				if (onFailure != null)
				{
					onFailure(this, loadErrorMessage);
				}
				yield break;
			}
			if (onSuccess != null)
			{
				onSuccess(this);
			}
		}

		private IEnumerator Download(OnDownloadCompleteDelegate onDownloadComplete)
		{
			// インターネット接続状態が正しくない場合は、ダウンロードに失敗したエラーメッセージを返す
			if (!HTTP.isConnected)
			{
				// Reports failure without touching the counters when there is no connection.
				onDownloadComplete(DownloadStatus.Failure, "No internet connection.");
				yield break;
			}

			if (UnityEngine.Application.isEditor)
			{
				// エディター実行中は、コピーでキャッシュディレクトリに追加する
				++_downloadingCount;
				Directory.CreateDirectory(Path.GetDirectoryName(this.information.GetDownloadFilePath()));
				File.Copy(this.information.GetAssetBundleFilePathInEditor(), this.information.GetDownloadFilePath(), overwrite: true);
				++_downloadedCount;
			}
			else
			{
				// ダウンロード数の差が 5 を超えるなら待機する
				while ((_downloadingCount - _downloadedCount) > 5)
				{
					// Waits a frame at a time while more than five requests are in flight; the
					// check and increment run without a yield between them, so at most six run at
					// once.
					yield return null;
				}

				// GET速度を制御する
				++_downloadingCount;
				Exception downloadError = null;
				// Uses a 30-second timeout and Retry(3). Finally runs once after the retries end,
				// success or not, which frees the throttle slot. The fetched bundle is unloaded at
				// once along with its objects, since this path only fetches.
				yield return ObservableUnityWebRequest.GetAssetBundle(GetAssetBundleFileURL()).Timeout(TimeSpan.FromSeconds(30)).Retry(3).Finally(() => ++_downloadedCount).StartAsCoroutine(
					assetBundle => assetBundle.Unload(true),
					e =>
					{
						downloadError = e;
						Debug.LogErrorFormat("Failure to download AssetBundle from UnityWebRequest. [ Message: {0} ]", e.Message);
					});
				if (downloadError != null)
				{
					onDownloadComplete(DownloadStatus.Failure, downloadError.Message);
					yield break;
				}
			}
 			// ダウンロード成功時
			onDownloadComplete(DownloadStatus.Success, null);
		}

		private IEnumerator LoadAssetBundleCoroutine(OnLoadAssetDelegate callback = null, IObserver<Unit> observer = null)
		{
			if (callback == null)
			{
				// The default callback stores each asset in the map for the resource type; other
				// types are ignored.
				callback = delegate (string extension, Object asset)
				{
					switch (this.ri.resourceType)
					{
						case ResourceInformation.ResourceType.SpriteSheet:
						case ResourceInformation.ResourceType.RawImage:
							textureMap[extension] = asset as Texture2D;
							break;
						case ResourceInformation.ResourceType.AudioItem:
							audioClipMap[extension] = asset as AudioClip;
							break;
						case ResourceInformation.ResourceType.Animation:
							goSSAnimeMap[extension] = asset as GameObject;
							break;
					}
				};
			}

			Exception loadError = null;
			// Loads one asset per extension in _extensionList and waits for all of them with
			// WhenAll. The bundle is then unloaded with false, so the loaded assets stay valid in
			// the maps.
			yield return ObservableUnityWebRequest.GetAssetBundle(GetAssetBundleFileURL())
				.Timeout(TimeSpan.FromSeconds(30))
				.Retry(3)
				.SelectMany(assetBundle =>
				{
					return _extensionList.Select(extension =>
					{
						return LoadAssetAsObservable(assetBundle, extension).Select(
							x =>
							{
								callback(extension, x);
								return Unit.Default;
							});
					})
					.WhenAll()
					.Select(_ =>
					{
						return assetBundle;
					});
				})
			.StartAsCoroutine(
				onResult: assetBundle =>
				{
					assetBundle.Unload(false);
				},
				onError: e =>
				{
					loadError = e;
					Debug.LogErrorFormat("Failure to load AssetBundle from UnityWebRequest. [ Message: {0} ]", e.Message);
				});

			// Signals the caller, passing on the error when loading failed.
			if (observer != null)
			{
				// An error ends the sequence without OnNext, so callers see either an error or one
				// value followed by completion.
				if (loadError != null)
				{
					observer.OnError(loadError);
					yield break;
				}
				observer.OnNext(Unit.Default);
				observer.OnCompleted();
			}
		}

		private IObservable<Object> LoadAssetAsObservable(AssetBundleCreateRequest abcr, string extension)
		{
			// Wraps LoadAssetCoroutine so that one loaded object is emitted and the sequence
			// completes.
			return Observable.FromCoroutine<Object>(observer =>
			{
				return LoadAssetCoroutine(observer, abcr, extension);
			})
			.AsObservable();
		}

		private IObservable<Object> LoadAssetAsObservable(UnityEngine.AssetBundle ab, string extension)
		{
			return Observable.FromCoroutine<Object>(observer =>
			{
				return LoadAssetCoroutine(observer, ab, extension);
			})
			.AsObservable();
		}

		private IEnumerator LoadAssetCoroutine(IObserver<Object> observer, AssetBundleCreateRequest abcr, string extension)
		{
			// Waits for the bundle request and then loads from its assetBundle.
			yield return Coroutiner.instance.StartCoroutine(LoadAssetCoroutine(observer, abcr.assetBundle, extension));
		}

		private IEnumerator LoadAssetCoroutine(IObserver<Object> observer, UnityEngine.AssetBundle ab, string extension)
		{
			// The asset name comes from ri.CreateAssetName for this extension, so each extension
			// loads its own asset from the same bundle.
			var abr = ab.LoadAssetAsync(this.ri.CreateAssetName(extension));
			yield return new WaitWhile(() => !abr.isDone);
			observer.OnNext(abr.asset);
			observer.OnCompleted();
		}

		/// <summary>
		/// Prefabに別Prefabを自動挿入する機能
		/// </summary>
		private IEnumerator LoadSubAsset_Anime(GameObject goSSAnime)
		{
			// Builds a prefix from all but the last '/' segment of the name; for example,
			// "chara/a/main" gives "chara/a".
			var namePrefix = string.Empty;
			var splitNameList = this.ri.name.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
			for (var a = 0; a < splitNameList.Length - 1; a++)
			{
				namePrefix = StringExtension.Sprintf("{0}{1}{2}", namePrefix, string.IsNullOrEmpty(namePrefix) ? string.Empty : "/", splitNameList[a]);
			}

			// ページセレクト実装パーツを取得
			var componentLinkPrefabList = new List<Script_SpriteStudio_ControlPrefab>(goSSAnime.GetComponentsInChildren<Script_SpriteStudio_ControlPrefab>());
			// Returns at once when no child has a ControlPrefab component.
			if (componentLinkPrefabList.Count == 0)
			{
				// ページセレクト用のSubAssetがないので処理を抜ける
				yield break;
			}

			var loadObservableList = new List<IObservable<Unit>>();
			var loadedLinkPrefabList = new Dictionary<string, GameObject>();
			var assetNameMap = new Dictionary<Script_SpriteStudio_ControlPrefab, string>();
			componentLinkPrefabList.ForEach(componentLinkPrefab =>
			{
				// The sub-asset name is the prefix plus the child object's name up to its first
				// ':'; for example, "chara/a" and "button:1" give "chara/a/button". Every
				// component gets a name, but a name already seen starts no second load, so those
				// components share one prefab.
				var name = StringExtension.Sprintf("{0}{1}{2}", namePrefix, string.IsNullOrEmpty(namePrefix) ? string.Empty : "/", componentLinkPrefab.gameObject.name.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries)[0]);
				var exists = assetNameMap.ContainsValue(name);
				assetNameMap[componentLinkPrefab] = name;

				if (exists)
				{
					return;
				}

				loadObservableList.Add(Observable.FromCoroutine<Unit>(observer =>
				{
					// The download runs in its own coroutine without being awaited, and its
					// failures go to the same observer that the bundle load reports to.
					var ab = new AssetBundle(ResourceInformationList.instance.Find(ResourceInformation.ResourceType.Animation, name));
					Coroutiner.instance.StartCoroutine(ab.Download((downloadStatus, errMessage) =>
					{
						switch (downloadStatus)
						{
							case DownloadStatus.Success:
							case DownloadStatus.Exists:
								break;
							default:
								observer.OnError(new Exception("Failed LoadSubAsset_Anime : " + name + " : " + errMessage));
								break;
						}
					}));

					// Stores the loaded prefab under this component's mapped name.
					return ab.LoadAssetBundleCoroutine((extension, asset) => loadedLinkPrefabList[assetNameMap[componentLinkPrefab]] = asset as GameObject, observer);
				}));
			});

			var subAssetLoadFailed = false;
			// Zip waits for every load. Any error sets the flag so that no PrefabUnderControl is
			// assigned at all.
			yield return Observable.Zip(loadObservableList).StartAsCoroutine(onError: e =>
			{
				subAssetLoadFailed = true;
				Debug.LogErrorFormat("Failure to load linked AssetBundle. [ Message: {0} ]", e.Message);
			});
			if (subAssetLoadFailed)
			{
				yield break;
			}

			componentLinkPrefabList.ForEach(componentLinkPrefab =>
			{
				componentLinkPrefab.PrefabUnderControl = loadedLinkPrefabList[assetNameMap[componentLinkPrefab]];
			});
		}

		public static void CleanCache()
		{
			// GetDownloadDirectoryPath(0) is ".../AssetBundles/000000", and its parent
			// ".../AssetBundles" holds the cache for every version. The root manifest cache lives
			// elsewhere and stays.
			if (Directory.Exists(Path.GetDirectoryName(GetDownloadDirectoryPath(0))))
			{
				ZennoVik.Utilities.IO.Directory.DeleteRecursive(Path.GetDirectoryName(GetDownloadDirectoryPath(0)));
			}
		}

		private string GetAssetBundleFileURL()
		{
			string url = this.ri.CreateAssetBundleURL();

			// iOS端末の場合の場合はURL中の@を%40にエスケープする
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				// Only on iOS is '@' in the URL escaped as "%40".
				url = url.Replace("@", "%40");
			}

			return url;
		}

		private static string GetDownloadDirectoryPath(int assetBundleVersion)
		{
			// Zero-pads the version to six digits, matching the cache folder names.
			return ZennoVik.Utilities.IO.Path.CombineAll(ZennoVik.Utilities.Application.persistentDataPath, BASE_DIRECTORY_NAME, StringExtension.Sprintf("{0:D6}", assetBundleVersion));
		}

		private static string GetAssetBundleDirectoryPathInEditor(int assetBundleVersion)
		{
			// The editor build folder is always the Editor one, whatever the running platform.
			var platform = "Editor";

			return ZennoVik.Utilities.IO.Path.CombineAll(ZennoVik.Utilities.Application.dataPath, "SupportingAssets", BASE_DIRECTORY_NAME, StringExtension.Sprintf("{0:D6}", assetBundleVersion), platform);
		}

		private static Information.PlatformType DeterminatePlatformType()
		{
			// Any platform other than iOS and Android counts as Editor; Auto is never produced.
			var type = Information.PlatformType.Editor;
			switch (Application.platform)
			{
				case RuntimePlatform.IPhonePlayer:
					type = Information.PlatformType.iOS;
					break;
				case RuntimePlatform.Android:
					type = Information.PlatformType.Android;
					break;
			}

			return type;
		}

		private Hash128 GetAssetBundleHash()
		{
			if (!hasPreparedRootAssetBundleManifest)
			{
				// Until the manifest is prepared, this returns default(Hash128) rather than
				// throwing.
				return default(Hash128);
			}

			return rootAssetBundleManifest.GetAssetBundleHash(DeterminateAssetBundleName());
		}

		public static Hash128 GetAssetBundleHash(string assetBundleName)
		{
			// Has no guard, so the manifest must already be prepared.
			return rootAssetBundleManifest.GetAssetBundleHash(assetBundleName);
		}

		public static IObservable<Unit> PrepareRootAssetBundleManifestAsObservable()
		{
			// Prepared instance.
			if (hasPreparedRootAssetBundleManifest)
			{
				// After the first success this completes at once without loading again.
				return Observable.ReturnUnit();
			}

			return LoadRootAssetBundleAsObservable()
				.Select(assetBundle =>
				{
					// The bundle is unloaded with false, so the manifest object stays usable.
					rootAssetBundleManifest = assetBundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
					hasPreparedRootAssetBundleManifest = true;
					assetBundle.Unload(false);
					return Unit.Default;
				});
		}

		public static IObservable<UnityEngine.AssetBundle> LoadRootAssetBundleAsObservable()
		{
			switch (Application.internetReachability)
			{
				// Any reachable network uses the remote path, which still prefers an existing
				// cache; offline goes straight to the cache.
				case NetworkReachability.ReachableViaCarrierDataNetwork:
				case NetworkReachability.ReachableViaLocalAreaNetwork:
					return LoadRootAssetBundleFromRemoteAsObservable();

				case NetworkReachability.NotReachable:
					return LoadRootAssetBundleFromCacheAsObservable();

				default:
					return Observable.Throw<UnityEngine.AssetBundle>(new Exception(string.Format("Unknown NetworkReachability detected: [{0}]", Application.internetReachability)));
			}
		}

		public static IObservable<UnityEngine.AssetBundle> LoadRootAssetBundleFromCacheAsObservable()
		{
			if (HasRootManifestCache())
			{
				// Observable.Return takes an already computed value, so LoadFromFile runs when
				// this method is called, not when the result is subscribed to.
				return Observable.Return(UnityEngine.AssetBundle.LoadFromFile(GetRootAssetBundleCachePath()));
			}

			return Observable.Throw<UnityEngine.AssetBundle>(new FileNotFoundException(string.Format("Root AssetBundle cache does not exists in '{0}'", GetRootAssetBundleCachePath())));
		}

		public static IObservable<UnityEngine.AssetBundle> LoadRootAssetBundleFromRemoteAsObservable()
		{
			if (HasRootManifestCache())
			{
				// Once a manifest for this app version is cached, it is not downloaded again.
				return LoadRootAssetBundleFromCacheAsObservable();
			}

			return ObservableUnityWebRequest.GetUnityWebRequest(GetRootAssetBundleRemoteURL())
				.SelectMany(uwr =>
				{
					var path = GetRootAssetBundleCachePath();
					// キャッシュディレクトリを作成
					if (!Directory.Exists(Path.GetDirectoryName(path)))
					{
						Directory.CreateDirectory(Path.GetDirectoryName(path));
					}	
					// キャッシュを保存する
					File.WriteAllBytes(path, uwr.downloadHandler.data);
					return LoadRootAssetBundleFromCacheAsObservable();
				});
		}

		private static bool HasRootManifestCache()
		{
			return File.Exists(GetRootAssetBundleCachePath());
		}

		private static string GetRootAssetBundleCachePath()
		{
			// The path is keyed by app version, so version "1.2.0" uses
			// ".../RootAssetBundles/v1.2.0".
			return Path.Combine(Application.persistentDataPath, string.Format("Legacy/AssetBundles/Caches/RootAssetBundles/v{0}", Application.version));
		}

		private static string GetRootAssetBundleRemoteURL()
		{
			// Uses the development CDN in debug builds and repeats the platform name; for Android
			// the path ends in "/AssetBundles/v<version>/Android/Android".
			return string.Format("{0}/AssetBundles/v{1}/{2}/{2}",
				Debug.isDebugBuild ? BuildSetting.instance.URLAssetBundleDevelopmentCDN : BuildSetting.instance.URLAssetBundleProductionCDN,
				Application.version,
				PLATFORM_NAME_MAP[Application.platform]
			);
		}
	}
}
