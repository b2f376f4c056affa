/*
 * Fetches, decodes and turns packed resource files into textures or audio clips. Each AssetArchive
 * is built for one ResourceInformation and keeps, for every extension in _extensionList, a pair of
 * Information entries: the Data file and its ".info" companion. A load runs in stages: download (a
 * file copy in the editor, an HTTP GET on devices), then unpack (decrypt and decompress into a
 * shared cache folder on the thread pool), then rebuild a Texture2D or AudioClip on the main
 * thread from the raw bytes and their MsgPack metadata, and finally delete the cache files. The
 * nested Manager singleton holds the known archive entries for each platform, read from a
 * tab-separated list and keyed by GenerateKey. Pack and Unpack nest the same layers in mirror
 * order, so both sides must use the same Options.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using MsgPack;
using UniRx;
using UnityEngine;
using Ionic.Zlib;
using ZennoVik.Settings;

using Path = ZennoVik.Utilities.IO.Path;
using UtilityApplication = ZennoVik.Utilities.Application;

namespace ZennoVik.Libraries
{
    /// <summary>
    /// Each instance is bound to one resource through ri and to one Options value, and reports
    /// results through the callbacks passed to Load.
    /// </summary>
    public class AssetArchive : DownloadableAsset
    {
        /// <summary>
        /// Appended to download paths and editor archive paths, but not to temporary (unpacked)
        /// paths.
        /// </summary>
        public const string EXTENSION = ".assetarchive";

        public const string BASE_DIRECTORY_NAME = "AssetArchives";
        public const string CACHE_DIRECTORY_NAME = "Caches";

        /// <summary>
        /// Fed with the per-file IV as salt into Rfc2898DeriveBytes to derive the AES key; changing
        /// it makes every file already encrypted under it unreadable.
        /// </summary>
        private const string PASSPHRASE = "<PASSPHRASE>";

        /// <summary>
        /// Flags can be combined; Crypt is the outer layer and Compress the inner one, and Pack and
        /// Unpack must be given the same value for a file.
        /// </summary>
        [Flags]
        public enum Options
        {
            // ReSharper disable once InconsistentNaming
            Crypt = 0x1,
            Compress = 0x2
        }

        /// <summary>
        /// Describes one stored file: its kind (Data or its Information companion), platform,
        /// resource type, name and archive version, and builds every path used for that file.
        /// </summary>
        public class Information
        {
            public enum AssetArchiveType
            {
                /// <summary>
                /// Has no entry in EXTENSION_SUFFIX_MAP; it only serves as a "match any kind" value
                /// in Manager.Filter.
                /// </summary>
                All = 0,
                Information,
                Data
            }

            public enum PlatformType
            {
                Auto = 0,
                Editor,
                iOS,
                Android
            }

            public string hash;
            public string resourceName;
            public int version;

            /// <summary>
            /// Shared and mutable; Data files get no suffix and Information files end in ".info".
            /// Path methods index this map, so an entry of kind All would throw
            /// KeyNotFoundException there.
            /// </summary>
            public static Dictionary<AssetArchiveType, string> EXTENSION_SUFFIX_MAP =
                new Dictionary<AssetArchiveType, string>()
                {
                    {AssetArchiveType.Data, string.Empty},
                    {AssetArchiveType.Information, ".info"}
                };

            public PlatformType platformType;
            public AssetArchiveType assetArchiveType;
            public ResourceInformation.ResourceType resourceType;

            /// <summary>
            /// Version -1 marks the entry as not yet set.
            /// </summary>
            public Information()
            {
                hash = string.Empty;
                resourceName = string.Empty;
                version = -1;
            }

            public string key
            {
                get { return GenerateKey(assetArchiveType, resourceType, resourceName.Replace("/", "@"), version); }
            }

            public ResourceInformation GetResourceInformation()
            {
                var ri = ResourceInformationList.instance.Find(resourceType, System.IO.Path.GetFileNameWithoutExtension(resourceName).Replace("@", "/"));
                ri.loadType = ResourceInformation.LoadType.AssetArchive;

                return ri;
            }

            public AssetArchive GetAssetArchive()
            {
                return new AssetArchive(GetResourceInformation());
            }

            public bool IsLatestVersion()
            {
                // Uses the running platform, not this entry's platformType.
                var information = Manager.instance.FindLatest(assetArchiveType, resourceType, resourceName);

                // False when no version exists at all, or when a newer or older version is the
                // latest one.
                if (information != null && information.version == version) return true;

                return false;
            }

            /// <summary>
            /// Decides which single entry stands for a whole archive, so CleanUp handles each
            /// archive once instead of once per companion or mask file.
            /// </summary>
            public bool IsMainAsset()
            {
                if (assetArchiveType == AssetArchiveType.Information) return false;

                switch (resourceType)
                {
                    case ResourceInformation.ResourceType.SpriteSheet:
                    case ResourceInformation.ResourceType.RawImage:
                        // "hero.mask" and "hero.mask.png" match and are not main assets;
                        // "hero.png" does not match and is.
                        return !Regex.IsMatch(resourceName, @"\.mask(\.png)?$");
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
                return StringExtension.Sprintf(
                    "{0}\t{1}\t{2:D6}\t{3}\t{4}\t{5}",
                    (int) platformType,
                    (int) assetArchiveType,
                    version,
                    hash,
                    (int) resourceType,
                    resourceName.Replace("/", "@"));
            }

            /// <summary>
            /// Needs at least six tab-separated fields, or the indexing throws
            /// IndexOutOfRangeException. An unparsable version becomes 0, because TryParse writes 0
            /// on failure. The name is kept in its "@" form.
            /// </summary>
            public void Deserialize(string value)
            {
                var splitDatum = value.Split(new[] {"\t"}, StringSplitOptions.None);

                platformType = splitDatum[0].ToEnum<PlatformType>();
                assetArchiveType = splitDatum[1].ToEnum<AssetArchiveType>();
                int tmp = -1;
                int.TryParse(splitDatum[2], out tmp);
                version = tmp;
                hash = splitDatum[3];
                resourceType = splitDatum[4].ToEnum<ResourceInformation.ResourceType>();
                resourceName = splitDatum[5];
            }

            /// <summary>
            /// Used by Manager.Load once for each list line.
            /// </summary>
            public static Information CreateInstance(string serializedString)
            {
                var value = new Information();
                value.Deserialize(serializedString);

                return value;
            }

            public void RemoveTemporaryFile()
            {
                if (File.Exists(GetTemporaryFilePath()))
                {
                    File.Delete(GetTemporaryFilePath());
                }
            }

            /// <summary>
            /// -1 selects this entry's own version; any other value deletes the file stored under
            /// that version's folder.
            /// </summary>
            public void RemoveDownloadFile(int assetArchiveVersion = -1)
            {
                if (assetArchiveVersion == -1)
                {
                    assetArchiveVersion = version;
                }
                if (File.Exists(GetDownloadFilePath(assetArchiveVersion)))
                {
                    File.Delete(GetDownloadFilePath(assetArchiveVersion));
                }
            }

            public void RemoveOldDownloadFile()
            {
                // Walks down from version-1 to 1, so version 4 removes the files for 3, 2 and 1.
                // Version 0 and this entry's own version are kept.
                for (var i = version - 1; i > 0; i--)
                {
                    RemoveDownloadFile(i);
                }
            }

            public string GetTemporaryFilePath()
            {
                return StringExtension.Sprintf(
                    "{0}/{1}@{2}{3}",
                    GetTemporaryDirectoryPath(),
                    ResourceInformation.DIRECTORY_NAME_MAP[resourceType],
                    resourceName.Replace("/", "@"),
                    EXTENSION_SUFFIX_MAP[assetArchiveType]
                );
            }

            public string GetDownloadFilePath(int assetArchiveVersion = -1)
            {
                if (assetArchiveVersion == -1)
                {
                    assetArchiveVersion = version;
                }

                return StringExtension.Sprintf(
                    "{0}/{1}@{2}{3}{4}",
                    GetDownloadDirectoryPath(assetArchiveVersion),
                    ResourceInformation.DIRECTORY_NAME_MAP[resourceType],
                    resourceName.Replace("/", "@"),
                    EXTENSION_SUFFIX_MAP[assetArchiveType],
                    EXTENSION
                );
            }

            /// <summary>
            /// Keeps "/" in the name as folders, unlike the other paths, which flatten it to "@".
            /// </summary>
            public string GetOriginalFilePathInEditor()
            {
                return StringExtension.Sprintf(
                    "{0}/{1}{2}",
                    Path.CombineAll(
                        UtilityApplication.dataPath,
                        "SupportingAssets",
                        ResourceInformation.DIRECTORY_NAME_MAP[resourceType]),
                    resourceName,
                    EXTENSION_SUFFIX_MAP[assetArchiveType]
                );
            }

            /// <summary>
            /// Download copies from this editor-side location when running in the editor.
            /// </summary>
            public string GetAssetArchiveFilePathInEditor(int assetArchiveVersion = -1)
            {
                if (assetArchiveVersion == -1)
                {
                    assetArchiveVersion = version;
                }

                return StringExtension.Sprintf(
                    "{0}/{1}@{2}{3}{4}",
                    GetAssetArchiveDirectoryPathInEditor(assetArchiveVersion),
                    ResourceInformation.DIRECTORY_NAME_MAP[resourceType],
                    resourceName.Replace("/", "@"),
                    EXTENSION_SUFFIX_MAP[assetArchiveType],
                    EXTENSION
                );
            }

            /// <summary>
            /// Same flattened name as the temporary path, but placed under TemporaryAssets with a
            /// ".bytes" ending.
            /// </summary>
            public string GetTemporaryFilePathInEditor()
            {
                return StringExtension.Sprintf(
                    "{0}/{1}@{2}{3}.bytes",
                    GetTemporaryDirectoryPathInEditor(),
                    ResourceInformation.DIRECTORY_NAME_MAP[resourceType],
                    resourceName.Replace("/", "@"),
                    EXTENSION_SUFFIX_MAP[assetArchiveType]
                );
            }

            /// <summary>
            /// Encodes the name again, so names given with "/" or "@" produce the same key. The
            /// version is not zero-padded here, unlike in Serialize.
            /// </summary>
            private static string GenerateKey(
                AssetArchiveType assetArchiveType,
                ResourceInformation.ResourceType resourceType,
                string resourceName,
                int version)
            {
                return StringExtension.Sprintf("{0}\t{1}\t{2}\t{3}", (int) assetArchiveType, (int) resourceType, resourceName.Replace("/", "@"), version);
            }

            /// <summary>
            /// Lazily created singleton holding a map from platform to key to entry. Lookups return
            /// null or false for platforms that were never loaded.
            /// </summary>
            public class Manager
            {
                public struct Condition
                {
                    public PlatformType platformType;
                    public AssetArchiveType assetArchiveType;
                    public string pattern;
                    public int version;
                    public VersionOperator versionOperator;
                }

                public enum VersionOperator
                {
                    GreaterThan = 1,
                    GreaterThanOrEqual,
                    Equal,
                    LessThanOrEqual,
                    LessThan,
                    Latest
                }

                private const string DIRECTORY_NAME = "AssetArchiveList";
                private const string EXTENSION = ".txt";

                private static Manager _instance = null;

                /// <summary>
                /// Assigning null makes the next read build a new Manager and load the list again.
                /// </summary>
                public static Manager instance
                {
                    get
                    {
                        if (_instance == null)
                        {
                            _instance = new Manager();
                        }
                        return _instance;
                    }
                    set
                    {
                        if (!ReferenceEquals(_instance, value))
                        {
                            _instance = value;
                        }
                    }
                }

                /// <summary>
                /// Filled by Load and Add; each platform's inner map is keyed by Information.key.
                /// </summary>
                private Dictionary<PlatformType, Dictionary<string, Information>> _informationMapMap = new Dictionary<PlatformType, Dictionary<string, Information>>();

                public Dictionary<PlatformType, Dictionary<string, Information>> informationMapMap
                {
                    get { return _informationMapMap; }
                    set
                    {
                        if (!ReferenceEquals(_informationMapMap, value))
                        {
                            _informationMapMap = value;
                        }
                    }
                }

                /// <summary>
                /// Loads only the running platform. Other platforms must be loaded through Load
                /// before Exists, Find or Filter can see them.
                /// </summary>
                private Manager()
                {
                    Load(DeterminatePlatformType());
                }

                public bool Exists(Information information)
                {
                    return Exists(information.platformType, information.key);
                }

                public bool Exists(
                    AssetArchiveType assetArchiveType,
                    ResourceInformation.ResourceType resourceType,
                    string resourceName,
                    int version)
                {
                    // Fills in the running platform.
                    return Exists(DeterminatePlatformType(), Information.GenerateKey(assetArchiveType, resourceType, resourceName, version));
                }

                public bool Exists(
                    PlatformType platformType,
                    AssetArchiveType assetArchiveType,
                    ResourceInformation.ResourceType resourceType,
                    string resourceName,
                    int version)
                {
                    return Exists(platformType, Information.GenerateKey(assetArchiveType, resourceType, resourceName, version));
                }

                /// <summary>
                /// Checks the platform first, so an unloaded platform gives false instead of
                /// throwing.
                /// </summary>
                public bool Exists(PlatformType platformType, string key)
                {
                    return informationMapMap.ContainsKey(platformType) &&
                           informationMapMap[platformType].ContainsKey(key);
                }

                public Information Find(Information information)
                {
                    // Returns null for unknown entries instead of throwing.
                    if (!Exists(information)) return null;

                    return informationMapMap[information.platformType][information.key];
                }

                public Information Find(
                    AssetArchiveType assetArchiveType,
                    ResourceInformation.ResourceType resourceType,
                    string resourceName,
                    int version)
                {
                    return Find(
                        DeterminatePlatformType(),
                        assetArchiveType,
                        resourceType,
                        resourceName,
                        version);
                }

                public Information Find(
                    PlatformType platformType,
                    AssetArchiveType assetArchiveType,
                    ResourceInformation.ResourceType resourceType,
                    string resourceName,
                    int version)
                {
                    if (!Exists(
                        platformType,
                        AssetArchive.Information.GenerateKey(
                            assetArchiveType,
                            resourceType,
                            resourceName,
                            version)))
                    {
                        return null;
                    }

                    return informationMapMap[platformType][
                        AssetArchive.Information.GenerateKey(
                            assetArchiveType,
                            resourceType,
                            resourceName,
                            version)];
                }

                public Information FindLatest(AssetArchiveType assetArchiveType, ResourceInformation.ResourceType resourceType, string resourceName)
                {
                    return FindLatest(DeterminatePlatformType(), assetArchiveType, resourceType, resourceName);
                }

                public Information FindLatest(PlatformType platformType, AssetArchiveType assetArchiveType, ResourceInformation.ResourceType resourceType, string resourceName)
                {
                    // Scans downward from the configured assetArchiveVersion and returns the first
                    // hit. With the setting at 7 and entries at 3 and 5, it returns 5. It returns
                    // null when nothing matches or the setting is 0 or less.
                    for(var version = JALVIVIASetting.instance.assetArchiveVersion; version > 0; version--)
                    {
                        if (Exists(platformType, assetArchiveType, resourceType, resourceName, version))
                        {
                            return Find(platformType, assetArchiveType, resourceType, resourceName, version);
                        }
                    }

                    return null;
                }

                public List<Information> Filter(string pattern)
                {
                    return Filter(AssetArchiveType.All, pattern);
                }

                public List<Information> Filter(AssetArchiveType assetArchiveType, string pattern)
                {
                    // Passes version -1, which the final overload treats as "any version".
                    return Filter(assetArchiveType, pattern, -1, VersionOperator.Latest);
                }

                public List<Information> Filter(AssetArchiveType assetArchiveType, string pattern, int version, VersionOperator versionOperator)
                {
                    return Filter(PlatformType.Auto, assetArchiveType, pattern, version, versionOperator);
                }

                public List<Information> Filter(PlatformType platformType, AssetArchiveType assetArchiveType, string pattern, int version, VersionOperator versionOperator)
                {
                    return Filter(new Condition() {
                        platformType = platformType,
                        assetArchiveType = assetArchiveType,
                        pattern = pattern,
                        version = version,
                        versionOperator = versionOperator
                    });
                }

                /// <summary>
                /// Criteria combine with AND. All matches any kind, version -1 matches any version,
                /// and a null or empty pattern matches any name. A non-empty pattern is a regex
                /// tested against the stored name, which uses "@" in place of "/".
                /// </summary>
                public List<Information> Filter(Condition condition)
                {
                    // Auto is resolved the same way as DeterminatePlatformType, but only on this
                    // copy of the struct.
                    if (condition.platformType == PlatformType.Auto)
                    {
                        condition.platformType = PlatformType.Editor;

                        switch (Application.platform)
                        {
                            case RuntimePlatform.IPhonePlayer:
                                condition.platformType = PlatformType.iOS;
                                break;
                            case RuntimePlatform.Android:
                                condition.platformType = PlatformType.Android;
                                break;
                        }
                    }

                    // An unloaded platform gives an empty list rather than an error.
                    if (!informationMapMap.ContainsKey(condition.platformType)) return new List<Information>();

                    List<Information> list = new List<Information>();

                    foreach (var entry in informationMapMap[condition.platformType])
                    {
                        if (condition.assetArchiveType != AssetArchiveType.All &&
                            entry.Value.assetArchiveType != condition.assetArchiveType) continue;

                        if (condition.version != -1 && entry.Value.version != condition.version) continue;

                        if (!string.IsNullOrEmpty(condition.pattern) &&
                            !Regex.IsMatch(entry.Value.resourceName, condition.pattern)) continue;

                        list.Add(entry.Value);
                    }

                    return list;
                }

                /// <summary>
                /// A duplicate key is ignored without notice, so the first entry added for a key is
                /// kept.
                /// </summary>
                public void Add(Information information)
                {
                    if (!Exists(information))
                    {
                        if (!informationMapMap.ContainsKey(information.platformType))
                        {
                            informationMapMap[information.platformType] = new Dictionary<string, Information>();
                        }

                        // The platform's map is created on first use just above.
                        informationMapMap[information.platformType].Add(information.key, information);
                    }
                }

                /// <summary>
                /// Replaces the platform's map, so entries previously added for that platform are
                /// dropped. Dictionary.Add throws ArgumentException on a repeated key, so the list
                /// must hold each key once.
                /// </summary>
                public void Load(PlatformType platformType)
                {
                    // On a device, for a platform other than Editor, the list comes from a
                    // Resources text asset; in the editor, or for the Editor platform, it is read
                    // from the file under Assets/Resources.
                    if (platformType != PlatformType.Editor && !Application.isEditor)
                    {
                        // Reset before loading, so a missing or empty asset leaves the platform
                        // with an empty map.
                        informationMapMap[platformType] = new Dictionary<string, Information>();

                        var textAsset = Resources.Load<TextAsset>(CreateFilePath(platformType));

                        if (null == textAsset || string.IsNullOrEmpty(textAsset.text)) return;

                        // Empty lines are dropped, and Trim removes any trailing "\r" from lines
                        // ending in "\r\n".
                        var serializedDatum = textAsset.text.Split(new[] {"\n"}, StringSplitOptions.RemoveEmptyEntries);

                        foreach (var serializedData in serializedDatum)
                        {
                            var information = Information.CreateInstance(serializedData.Trim());
                            informationMapMap[platformType].Add(
                                information.key,
                                information);
                        }

                        textAsset = null;
                    }
                    else
                    {
                        // A missing file returns before the reset, so any existing map for the
                        // platform stays as it was.
                        if (!File.Exists(CreateFilePath(platformType))) return;

                        informationMapMap[platformType] = new Dictionary<string, Information>();

                        using (var fileStream = new FileStream(CreateFilePath(platformType), FileMode.Open, FileAccess.Read))
                        {
                            using (var streamReaer = new StreamReader(fileStream))
                            {
                                var serializedDatum = streamReaer.ReadLine();
                                // Reading stops at the first empty line, so entries after a blank
                                // line are not loaded.
                                while (!string.IsNullOrEmpty(serializedDatum))
                                {
                                    var information = Information.CreateInstance(serializedDatum);
                                    informationMapMap[platformType].Add(
                                        information.key,
                                        information);
                                    serializedDatum = streamReaer.ReadLine();
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// Works only on the running platform's entries and only on main assets. It deletes
                /// the current-version download files of an archive whose resource is no longer
                /// listed, or whose entry is not the latest version.
                /// </summary>
                public void CleanUp()
                {
                    foreach (var entry in informationMapMap[DeterminatePlatformType()])
                    {
                        if (!entry.Value.IsMainAsset()) continue;

                        if (entry.Value.GetResourceInformation() == null)
                        {
                            entry.Value.GetAssetArchive().RemoveDownloadFiles();
                        }

                        if (!entry.Value.IsLatestVersion())
                        {
                            entry.Value.GetAssetArchive().RemoveDownloadFiles();
                        }
                    }
                }

                /// <summary>
                /// On a device this returns a Resources-relative path without extension, for
                /// example "TextAssets/AssetArchiveList/iOS", as Resources.Load expects. In the
                /// editor it returns a full file path ending in ".txt".
                /// </summary>
                private string CreateFilePath(
                    PlatformType platformType = PlatformType.Auto)
                {
                    if (platformType != PlatformType.Editor && !Application.isEditor)
                    {
                        return Path.CombineAll(
                            "TextAssets",
                            DIRECTORY_NAME,
                            platformType.ToString()
                        );
                    }
                    else
                    {
                        return Path.CombineAll(
                            UtilityApplication.dataPath,
                            "Resources",
                            "TextAssets",
                            DIRECTORY_NAME,
                            StringExtension.Sprintf("{0}{1}", platformType.ToString(), EXTENSION)
                        );
                    }
                }
            }
        }

        private Options _options;

        /// <summary>
        /// The setter is given the value chosen in the constructor, which defaults to the
        /// assetArchiveOptions setting.
        /// </summary>
        public Options options
        {
            get { return _options; }
            set
            {
                if (_options != value)
                {
                    _options = value;
                }
            }
        }

	    /// <summary>
	    /// Shared by every instance. Their difference is the number of downloads in flight, which
	    /// Download keeps from rising above six.
	    /// </summary>
	    private static int _downloadingCount = 0;
	    private static int _downloadedCount = 0;
	    /// <summary>
	    /// Set by the error handlers of UnpackAll, LoadTextures and LoadAudios; LoadCoroutine
	    /// checks it after each stage.
	    /// </summary>
	    private string _errorMessage;

	    public AssetArchive(ResourceInformation ri) : this(ri, JALVIVIASetting.instance.assetArchiveOptions) {}
	    /// <summary>
	    /// InitializeExtensionList must run first, because InitializeInformationMap walks
	    /// _extensionList.
	    /// </summary>
	    public AssetArchive(ResourceInformation ri, Options options)
	    {
			this.ri = ri;
	        this.options = options;

	        InitializeExtensionList();
	        InitializeInformationMap();
	    }

	    /// <summary>
	    /// Maps extension to kind to entry; after construction every extension has both a Data and
	    /// an Information entry.
	    /// </summary>
	    private Dictionary<string, Dictionary<Information.AssetArchiveType, Information>> _informationMapMap = new Dictionary<string, Dictionary<Information.AssetArchiveType, Information>>();

	    public Dictionary<string, Dictionary<Information.AssetArchiveType, Information>> informationMapMap
	    {
		    get { return _informationMapMap; }
		    set
		    {
			    if (!ReferenceEquals(_informationMapMap, value))
			    {
				    _informationMapMap = value;
			    }
		    }
	    }

	    /// <summary>
	    /// Runs once per kind and extension. When the manager has no matching entry, it builds a
	    /// fresh one for the running platform at the resource's version, named name plus extension.
	    /// For example, ri.name "ui/icon" with extension ".png" gives "ui/icon.png".
	    /// </summary>
	    private void InitializeInformationMap()
	    {
		    informationMapMap = new Dictionary<string, Dictionary<Information.AssetArchiveType, Information>>();

		    foreach (var informationSuffix in Information.EXTENSION_SUFFIX_MAP) {
			    foreach (var extension in _extensionList)
			    {
				    if (!informationMapMap.ContainsKey(extension))
				    {
					    informationMapMap[extension] = new Dictionary<Information.AssetArchiveType, Information>();
				    }

				    if (Information.Manager.instance.Exists(informationSuffix.Key, ri.resourceType, ri.name, ri.version))
				    {
					    informationMapMap[extension][informationSuffix.Key] = Information.Manager.instance.Find(
						    Information.AssetArchiveType.Data,
						    ri.resourceType,
						    StringExtension.Sprintf("{0}{1}{2}", ri.name, extension, informationSuffix.Value),
						    ri.version);
				    }
				    else
				    {
					    informationMapMap[extension][informationSuffix.Key] = new Information() {
						    assetArchiveType = informationSuffix.Key,
						    platformType = DeterminatePlatformType(),
						    resourceType = ri.resourceType,
						    resourceName = StringExtension.Sprintf("{0}{1}", ri.name, extension),
						    version = ri.version
					    };
				    }
			    }
		    }
	    }

	    /// <summary>
	    /// Needed if downloads end without Finally running, since a stuck difference between the
	    /// counters would block later downloads.
	    /// </summary>
	    public static void ResetDownloadCount()
	    {
		    _downloadingCount = 0;
		    _downloadedCount = 0;
	    }

	    /// <summary>
	    /// Starts LoadCoroutine and returns at once; results arrive only through the callbacks.
	    /// downloadOnly stops after the download stage, and force downloads and unpacks again even
	    /// when files exist.
	    /// </summary>
	    public void Load(OnSuccessLoadDelegate onSuccess, OnFailureLoadDelegate onFailure = null, bool downloadOnly = false, bool force = false)
		{
            Coroutiner.instance.StartCoroutine(LoadCoroutine(onSuccess, onFailure, downloadOnly, force));
		}

		private IEnumerator LoadCoroutine(OnSuccessLoadDelegate onSuccess, OnFailureLoadDelegate onFailure, bool downloadOnly, bool force)
		{
		    // With this build setting, success is reported immediately and no files are read or
		    // written.
		    if (BuildSetting.instance.linkAssetArchiveResource)
		    {
			    if (onSuccess != null) onSuccess(this);
				yield break;
		    }

			bool downloadFailed = false;
			// Downloads when any extension is missing either file of its pair, or when forced.
			if (!ExistsDownloadFiles() || force)
			{
			    yield return Coroutiner.instance.StartCoroutine(Download(
					(downloadStatus, errorMessage) =>
					{ // onDownloadComplete
						switch (downloadStatus)
						{
							case DownloadableAsset.DownloadStatus.Success:
								// Success and Exists both count as success in download-only mode,
								// so onSuccess can fire for each reported status.
								if (downloadOnly && onSuccess != null) onSuccess(this);
								break;
							case DownloadableAsset.DownloadStatus.Failure:
								downloadFailed = true;
								if (onFailure != null) onFailure(this, errorMessage);
								break;
							case DownloadableAsset.DownloadStatus.Timeout:
								downloadFailed = true;
								if (onFailure != null) onFailure(this, "Operation timed out.");
								break;
							case DownloadableAsset.DownloadStatus.Exists:
								if (downloadOnly && onSuccess != null) onSuccess(this);
								break;
						}
					}, force));

			    // Stops here after a failure, since onFailure has already run, or after a
			    // download-only run.
			    if (downloadFailed || downloadOnly) yield break;
			}
			else if(downloadOnly)
			{
				if (onSuccess != null) onSuccess(this);
				yield break;
			}

			// Cleared so an error from an earlier load on this instance is not reported again.
			_errorMessage = null;
			// UnpackAll also skips extensions whose temporary pair already exists, unless forced.
			if (!ExistsTemporaryFiles() || force)
			{
			    yield return UnpackAll(force);
			}

			if (_errorMessage != null)
			{
				if (onFailure != null) onFailure(this, _errorMessage);
				RemoveTemporaryFiles();
				yield break;
			}
			
			// Only sprite sheets, raw images and audio are turned into objects; other resource
			// types go straight to success.
			switch (ri.resourceType)
			{
				case ResourceInformation.ResourceType.SpriteSheet:
				case ResourceInformation.ResourceType.RawImage:
					yield return LoadTextures();
					break;
				case ResourceInformation.ResourceType.AudioItem:
					yield return LoadAudios();
					break;
			}

			if (_errorMessage != null)
			{
				if (onFailure != null) onFailure(this, _errorMessage);
				RemoveTemporaryFiles();
				yield break;
			}

			if (onSuccess != null) onSuccess(this);

			// Cache files are deleted after onSuccess returns, so a callback that needs the
			// unpacked files must read them before returning.
			RemoveTemporaryFiles();
		}

		/// <summary>
		/// Creates one thread-pool job per extension that still needs unpacking. Each job decodes
		/// the Information file, then the Data file, from the download path to the temporary path.
		/// Zip waits for every job, and the returned coroutine finishes once all are done or one
		/// fails.
		/// </summary>
		private Coroutine UnpackAll(bool force)
		{
			List<IObservable<Unit>> unpackObservableList = new List<IObservable<Unit>>();

			_extensionList.ForEach(extension =>
            {
				// Returning from the lambda skips only this extension.
				if (ExistsTemporaryFile(extension) && !force) return;

			    // Created on the main thread before the job is queued, so the FileStream in
			    // ReadAllBytes has a folder to create its file in.
			    if (!Directory.Exists(GetTemporaryDirectoryPath()))
			    {
			        Directory.CreateDirectory(GetTemporaryDirectoryPath());
			    }

			    unpackObservableList.Add(Observable.Start(() =>
			    {
			        Unpack(
			            informationMapMap[extension][Information.AssetArchiveType.Information].GetDownloadFilePath(),
			            informationMapMap[extension][Information.AssetArchiveType.Information].GetTemporaryFilePath(),
			            options);
					Unpack(
						informationMapMap[extension][Information.AssetArchiveType.Data].GetDownloadFilePath(),
						informationMapMap[extension][Information.AssetArchiveType.Data].GetTemporaryFilePath(),
						options);
					return Unit.Default;
			    }, Scheduler.ThreadPool)
				.ObserveOnMainThread()
				.Select(x => Unit.Default));
            });

		    // Errors are logged and recorded, so LoadCoroutine can report a failed unpack.
		    return Observable.Zip(unpackObservableList)
				.StartAsCoroutine(e => { Debug.LogError(e.Message); _errorMessage = e.Message; }, CancellationToken.None);
		}

		/// <summary>
		/// Reads each Data file on the thread pool, then on the main thread reads the MsgPack
		/// TextureInformation for width, height and format. It builds a Texture2D without mipmaps
		/// from the raw bytes and stores it in textureMap under its extension.
		/// </summary>
		private Coroutine LoadTextures()
		{
			List<IObservable<Unit>> loadTextureObservableList = new List<IObservable<Unit>>();

			_extensionList.ForEach(extension => 
			{
				loadTextureObservableList.Add(Observable.Start(() =>
				{
					return File.ReadAllBytes(informationMapMap[extension][Information.AssetArchiveType.Data].GetTemporaryFilePath());
				}, Scheduler.ThreadPool)
				.ObserveOnMainThread()
				.Select(x =>
				{
					ObjectPacker target = new ObjectPacker();
					var textureInformation = target.Unpack<TextureInformation>(File.ReadAllBytes(informationMapMap[extension][Information.AssetArchiveType.Information].GetTemporaryFilePath()));

					Texture2D texture = new Texture2D(textureInformation.width, textureInformation.height, textureInformation.textureFormat, false);
					// The bytes must already be in the layout of textureFormat at the given size;
					// Apply uploads them to the GPU.
					texture.LoadRawTextureData(x);
					texture.Apply();

					textureMap[extension] = texture;

					return Unit.Default;
				}));
			});

			return Observable.Zip(loadTextureObservableList)
				.StartAsCoroutine(e => { Debug.LogError(e.Message); _errorMessage = e.Message; }, CancellationToken.None);
		}

		/// <summary>
		/// Follows the same path as LoadTextures, but takes clip settings from AudioInformation and
		/// fills an AudioClip that is stored in audioClipMap.
		/// </summary>
		private Coroutine LoadAudios()
		{
			List<IObservable<Unit>> loadAudioObservableList = new List<IObservable<Unit>>();
		
			_extensionList.ForEach(extension => 
			{
				loadAudioObservableList.Add(Observable.Start(() =>
				{
					return File.ReadAllBytes(informationMapMap[extension][Information.AssetArchiveType.Data].GetTemporaryFilePath());
				}, Scheduler.ThreadPool)
				.ObserveOnMainThread()
				.Select(x =>
				{
					ObjectPacker target = new ObjectPacker();
					var audioInformation = target.Unpack<AudioInformation>(File.ReadAllBytes(informationMapMap[extension][Information.AssetArchiveType.Information].GetTemporaryFilePath()));

					AudioClip audioClip = AudioClip.Create(audioInformation.name, audioInformation.sampleLength, audioInformation.channelCount, audioInformation.frequency, audioInformation.isStreaming);

					// The Data file holds raw 4-byte float samples, so 4000 bytes become 1000
					// samples across all channels.
					float[] data = new float[x.Length / sizeof(float)];
					Buffer.BlockCopy(x, 0, data, 0, x.Length);

					// Writes the samples from the start of the clip.
					audioClip.SetData(data, 0);

					audioClipMap[extension] = audioClip;

					return Unit.Default;
				}));
			});

			return Observable.Zip(loadAudioObservableList)
				.StartAsCoroutine(e => { Debug.LogError(e.Message); _errorMessage = e.Message; }, CancellationToken.None);
		}

		/// <summary>
		/// Deletes only this instance's version of both kinds for every extension; older versions
		/// are removed by RemoveOldDownloadFile during Download.
		/// </summary>
		public void RemoveDownloadFiles()
		{
			foreach (var informationMapOuterEntry in informationMapMap)
			{
				foreach (var informationMapInnerEntry in informationMapOuterEntry.Value)
				{
					informationMapInnerEntry.Value.RemoveDownloadFile();
				}
			}
		}

		/// <summary>
		/// Temporary paths have no version, so this also removes cache files left by another
		/// version of the same resource.
		/// </summary>
		public void RemoveTemporaryFiles()
		{
			foreach (var informationMapOuterEntry in informationMapMap)
			{
				foreach (var informationMapInnerEntry in informationMapOuterEntry.Value)
				{
					informationMapInnerEntry.Value.RemoveTemporaryFile();
				}
			}
		}

		/// <summary>
		/// Makes sure the resource's version folder exists, then fetches every missing file. In the
		/// editor it copies from the editor archive folder and overwrites; on a device it downloads
		/// from the archive URL. onDownloadComplete must not be null on these paths, because it is
		/// called without a check.
		/// </summary>
		private IEnumerator Download(OnDownloadCompleteDelegate onDownloadComplete, bool force = false)
		{
			bool failed = false;
			if (!Directory.Exists(GetDownloadDirectoryPath(ri.version)))
			{
				Directory.CreateDirectory(GetDownloadDirectoryPath(ri.version));
		    }

			if (Application.isEditor)
			{
				foreach (var informationMapOuterEntry in informationMapMap)
				{
					foreach (var informationMapInnerEntry in informationMapOuterEntry.Value)
					{
						// The skip test covers the extension's whole pair, so both kinds are
						// fetched again when either one is missing.
						if (ExistsDownloadFile(informationMapOuterEntry.Key) && !force) continue;
						// Yields a frame at a time while more than five downloads are unfinished;
						// with 8 started and 2 done, 6 > 5 waits.
						while (_downloadingCount - _downloadedCount > 5)
						{
							yield return null;
						}

						_downloadingCount++;
						File.Copy(
							informationMapInnerEntry.Value.GetAssetArchiveFilePathInEditor(),
							informationMapInnerEntry.Value.GetDownloadFilePath(), true);
						_downloadedCount++;
					}
				}
			}
			else
			{
				// ReSharper disable once LoopCanBeConvertedToQuery
				foreach (var entry1 in informationMapMap)
				{
					foreach (var entry2 in entry1.Value)
					{
						// Reported once for each file of the pair, since the outer check is per
						// extension.
						if (ExistsDownloadFile(entry1.Key) && !force)
						{
							if (onDownloadComplete != null) onDownloadComplete(DownloadableAsset.DownloadStatus.Exists, null);
							continue;
						}
						while (_downloadingCount - _downloadedCount > 5)
						{
							yield return null;
						}
						_downloadingCount++;

						byte[] data = null;

						// The URL takes the extension plus the kind's suffix, for example
						// ".png.info". Finally counts the request as done on success, failure or
						// timeout, so the throttle cannot stall.
						yield return ObservableWWW.GetAndGetBytes(GetAssetArchiveFileURL(entry1.Key + Information.EXTENSION_SUFFIX_MAP[entry2.Key]))
							.Timeout(TimeSpan.FromSeconds(30))
							.Finally(() => { _downloadedCount++; })
							.StartAsCoroutine(
									x => { data = x; },
									(e) =>
									{
										failed = true;
										// A TimeoutException from the 30-second limit is reported
										// as Timeout; any other error is reported as Failure with
										// its message.
										onDownloadComplete(e is TimeoutException ? DownloadStatus.Timeout : DownloadStatus.Failure, e.Message);
									}
								);

						// A failed download leaves data null and skips the write.
						if (data == null) continue;
						// The coroutine waits until the file is fully written before old versions
						// are deleted.
						yield return Observable.Start(
								() =>
								{
									File.WriteAllBytes(entry2.Value.GetDownloadFilePath(), data);
								}
							).StartAsCoroutine();
						
						// Deletes older versions of this file only after the new one is saved.
						entry2.Value.RemoveOldDownloadFile();
					}
				}
			}

			// Success is reported after the loop unless a file failed, even when a file was reported
			// as already present, so the callback can run more than once for one load.
			if (!failed) onDownloadComplete(DownloadableAsset.DownloadStatus.Success, null);
		}

		/// <summary>
		/// File layout with Crypt: 16-byte IV in clear, then AES ciphertext of the optionally
		/// gzipped source. Without Crypt, it is just the optionally gzipped source.
		/// </summary>
		private static void Pack(string sourceFilePath, string destinationFilePath, Options options)
		{
			using (var fileStream = new FileStream(destinationFilePath, FileMode.Create, FileAccess.Write))
			{
				Encrypt(fileStream, sourceFilePath, options);
			}
		}

		private static void Encrypt(Stream s_w, string sourceFilePath, Options options)
		{
			if ((options & Options.Crypt) == Options.Crypt)
			{
				using (var aes = new AesManaged())
				{
					// GetNonZeroBytes fills the 16 bytes with random non-zero values. They act as
					// both the CBC IV and the PBKDF2 salt, so each file gets its own 128-bit key.
					var iv = new byte[16];
				    var randomNumberGenerator = new RNGCryptoServiceProvider();
					randomNumberGenerator.GetNonZeroBytes(iv);

					aes.BlockSize = 128;
					aes.KeySize = 128;
					aes.Mode = CipherMode.CBC;
					aes.Padding = PaddingMode.PKCS7;
					// 1000 iterations and 16 bytes must match Decrypt exactly, or decryption
					// fails.
					aes.Key = new Rfc2898DeriveBytes(PASSPHRASE, iv, 1000).GetBytes(16);
					aes.IV = iv;
				    using (var crypto = new CryptoStream(s_w, aes.CreateEncryptor(aes.Key, aes.IV), CryptoStreamMode.Write))
				    {
						// Written straight to the outer stream, not through the CryptoStream, so
						// the IV stays readable ahead of the ciphertext. Disposing the
						// CryptoStream writes the final padded block.
						s_w.Write(iv, 0, 16);
						Compress(crypto, sourceFilePath, options);
				    }
				}
			}
			else
			{
				Compress(s_w, sourceFilePath, options);
			}
		}

		private static void Compress(Stream s_w, string sourceFilePath, Options options)
		{
			if ((options & Options.Compress) == Options.Compress)
			{
				// leaveOpen is true, so disposing the gzip stream writes its trailer without
				// closing the outer stream, and the CryptoStream can still finish its last block.
				using(var zlibStream = new GZipStream(s_w, Ionic.Zlib.CompressionMode.Compress, CompressionLevel.BestSpeed, true))
				{
					WriteAllBytes(zlibStream, sourceFilePath, options);
				}
			}
			else
			{
				WriteAllBytes(s_w, sourceFilePath, options);
			}
		}

		private static void WriteAllBytes(Stream s_w, string sourceFilePath, Options options)
		{
			using (FileStream fileStream = new FileStream(sourceFilePath, FileMode.Open, FileAccess.Read))
			{
				CopyAllBytes(fileStream, s_w, options);
			}
		}

		/// <summary>
		/// Mirrors Pack: it reads the encoded file and writes the decoded bytes to the destination,
		/// which is created or truncated.
		/// </summary>
		private static void Unpack(string sourceFilePath, string destinationFilePath, Options options)
		{
			using (var fileStream = new FileStream(sourceFilePath, FileMode.Open, FileAccess.Read))
			{
				Decrypt(fileStream, destinationFilePath, options);
			}
		}

		private static void Decrypt(Stream s_r, string destinationFilePath, Options options)
		{
			if ((options & Options.Crypt) == Options.Crypt)
			{
				using (var aes = new AesManaged())
				{
					var iv = new byte[16];
					// Takes the IV stored by Encrypt from the first 16 bytes and derives the key
					// from it exactly as Encrypt did.
					s_r.Read(iv, 0, 16);

					aes.BlockSize = 128;
					aes.KeySize = 128;
					aes.Mode = CipherMode.CBC;
					aes.Padding = PaddingMode.PKCS7;
					aes.Key = new Rfc2898DeriveBytes(PASSPHRASE, iv, 1000).GetBytes(16);
					aes.IV = iv;
					using (var decryptor = aes.CreateDecryptor(aes.Key, aes.IV))
					{
						using (var crypto = new CryptoStream(s_r, decryptor, CryptoStreamMode.Read))
						{
							Decompress(crypto, destinationFilePath, options);
						}
					}
				}
			}
			else
			{
				Decompress(s_r, destinationFilePath, options);
			}
		}

		private static void Decompress(Stream s_r, string destinationFilePath, Options options)
		{
			if ((options & Options.Compress) == Options.Compress)
			{
				// leaveOpen keeps the CryptoStream, or the file stream, under the control of its
				// own using block.
				using(var zlibStream = new GZipStream(s_r, Ionic.Zlib.CompressionMode.Decompress, CompressionLevel.BestSpeed, true))
				{
					ReadAllBytes(zlibStream, destinationFilePath, options);
				}
			}
			else
			{
				ReadAllBytes(s_r, destinationFilePath, options);
			}
		}

		private static void ReadAllBytes(Stream s_w, string destinationFilePath, Options options)
		{
			// FileMode.Create truncates any earlier cache file at this path.
			using (var fileStream = new FileStream(destinationFilePath, FileMode.Create, FileAccess.Write))
			{
				CopyAllBytes(s_w, fileStream, options);
			}
		}

		/// <summary>
		/// Copies in 4096-byte chunks until Read returns 0; it also stops early once either stream
		/// can no longer be read or written.
		/// </summary>
		private static void CopyAllBytes(Stream source, Stream destination, Options options)
		{
			int length = 0;
			int BUFFER_SIZE = 4096;
			byte[] buffer = new byte[BUFFER_SIZE];

			while ((length = source.Read(buffer, 0, BUFFER_SIZE)) > 0)
			{
				destination.Write(buffer, 0, length);
				if (!source.CanRead) break;
				if (!destination.CanWrite) break;
			}
		}

		private string GetAssetArchiveFileURL(string extension)
		{
			string assetArchiveFileURL = ri.CreateAssetArchiveURL(extension);

			// Only iOS builds percent-encode "@" as "%40" in the URL.
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				assetArchiveFileURL = assetArchiveFileURL.Replace("@", "%40");
			}

			return assetArchiveFileURL;
		}

		private static string GetDownloadDirectoryPath(int assetArchiveVersion)
		{
			// Pads the version to six digits, so version 5 uses the folder "000005", matching
			// Serialize.
			return Path.CombineAll(UtilityApplication.persistentDataPath, BASE_DIRECTORY_NAME, StringExtension.Sprintf("{0:D6}", assetArchiveVersion));
		}

		private static string GetTemporaryDirectoryPath()
		{
			// Has no version folder, so every version shares one cache location.
			return Path.CombineAll(UtilityApplication.persistentDataPath, CACHE_DIRECTORY_NAME, BASE_DIRECTORY_NAME);
		}

		private static string GetAssetArchiveDirectoryPathInEditor(int assetArchiveVersion)
		{
			string editorPart = "Editor";
			return Path.CombineAll(UtilityApplication.dataPath, "SupportingAssets", BASE_DIRECTORY_NAME, StringExtension.Sprintf("{0:D6}", assetArchiveVersion), editorPart);
		}

		private static string GetTemporaryDirectoryPathInEditor()
		{
			return Path.CombineAll(UtilityApplication.dataPath, "TemporaryAssets", BASE_DIRECTORY_NAME);
		}

		/// <summary>
		/// True only when every extension has both files; an empty extension list gives true.
		/// </summary>
		private bool ExistsDownloadFiles()
		{
			foreach (var extension in _extensionList)
			{
				if (!ExistsDownloadFile(extension)) return false;
			}

			return true;
		}

		/// <summary>
		/// Both kinds must exist; a lone Data or Information file counts as missing.
		/// </summary>
		private bool ExistsDownloadFile(string extension)
		{
			return File.Exists(informationMapMap[extension][Information.AssetArchiveType.Data].GetDownloadFilePath())
			&& File.Exists(informationMapMap[extension][Information.AssetArchiveType.Information].GetDownloadFilePath());
		}

		private bool ExistsTemporaryFiles()
		{
			foreach (var extension in _extensionList)
			{
				if (!ExistsTemporaryFile(extension)) return false;
			}

			return true;
		}

		private bool ExistsTemporaryFile(string extension)
		{
			return File.Exists(informationMapMap[extension][Information.AssetArchiveType.Data].GetTemporaryFilePath())
				&& File.Exists(informationMapMap[extension][Information.AssetArchiveType.Information].GetTemporaryFilePath());
		}

		/// <summary>
		/// Every platform other than iPhone and Android, including desktop players, maps to Editor.
		/// </summary>
		private static Information.PlatformType DeterminatePlatformType()
		{
			Information.PlatformType platformType = Information.PlatformType.Editor;

			switch (Application.platform)
			{
				case RuntimePlatform.IPhonePlayer:
					platformType = Information.PlatformType.iOS;
					break;
				case RuntimePlatform.Android:
					platformType = Information.PlatformType.Android;
					break;
			}

			return platformType;
		}
	}
}
