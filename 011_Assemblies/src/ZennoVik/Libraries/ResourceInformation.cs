/*
 * Describes one loadable resource: how it is delivered (bundled binary, asset archive or asset
 * bundle), its kind, name, locale, mask flag, version and application id. From these it derives
 * the keys, paths and download URLs used to fetch it. An instance is built from explicit fields,
 * from a tab-separated string via Deserialize, or from an editor asset path; the asset-path route
 * reads folder names and checks files on disk for a mask and the latest version. Each route ends
 * in Initialize, which fills baseName and prefabPath. Base URLs come from BuildSetting and are
 * cached per instance on first use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using ZennoVik.Settings;
using ZennoVik.Utilities;
using Application = UnityEngine.Application;

namespace ZennoVik.Libraries
{
	public class ResourceInformation
	{
		/// <summary>
		/// Members start at 1, so default(LoadType), which is 0, means no load type was found.
		/// InitializeByAssetPath relies on that.
		/// </summary>
		public enum LoadType{
			IncludeBinary = 1,
			AssetArchive = 2,
			AssetBundle = 3
		};

		public enum ResourceType{
			SpriteSheet = 1,
			RawImage = 2,
			AudioItem = 3,
			Font = 4,
			Particle = 5,
			Text = 6,
			Animation = 7
		};

		/// <summary>
		/// Folder names used to build baseName. ASSET_PREFIX_MAP below differs only for Animation,
		/// whose asset path adds a Prefab subfolder.
		/// </summary>
		public static Dictionary<ResourceInformation.ResourceType, string> DIRECTORY_NAME_MAP = new Dictionary<ResourceInformation.ResourceType, string>{
			{ ResourceInformation.ResourceType.SpriteSheet, "SpriteSheets" },
			{ ResourceInformation.ResourceType.RawImage, "RawImages" },
			{ ResourceInformation.ResourceType.AudioItem, "AudioItems" },
			{ ResourceInformation.ResourceType.Font, "Fonts" },
			{ ResourceInformation.ResourceType.Particle, "Particles" },
			{ ResourceInformation.ResourceType.Text, "Texts" },
			{ ResourceInformation.ResourceType.Animation, "Animations" }
		};

		public static Dictionary<ResourceInformation.ResourceType, string> ASSET_PREFIX_MAP = new Dictionary<ResourceInformation.ResourceType, string>{
			{ ResourceInformation.ResourceType.SpriteSheet, "SpriteSheets" },
			{ ResourceInformation.ResourceType.RawImage, "RawImages" },
			{ ResourceInformation.ResourceType.AudioItem, "AudioItems" },
			{ ResourceInformation.ResourceType.Font, "Fonts" },
			{ ResourceInformation.ResourceType.Particle, "Particles" },
			{ ResourceInformation.ResourceType.Text, "Texts" },
			{ ResourceInformation.ResourceType.Animation, "Animations/Prefab" }
		};

		public LoadType loadType
		{
			get;
			set;
		}

		public ResourceType resourceType
		{
			get;
			set;
		}

		public string name
		{
			get;
			set;
		}

		public int version
		{
			get;
			set;
		}

		public bool localized
		{
			get;
			set;
		}

		public bool hasMask
		{
			get;
			set;
		}

		public I18N.Locale locale
		{
			get;
			set;
		}

		public string baseName
		{
			get;
			set;
		}

		public string prefabPath
		{
			get;
			set;
		}


		public int applicationId
		{
			get;
			set;
		}

		/// <summary>
		/// Identifies the resource without its load type, locale or version, so two entries that
		/// differ only in those share a key.
		/// </summary>
		public string key
		{
			get{
				return ResourceInformation.GenerateKey(this.resourceType, this.name, this.applicationId);
			}
		}

		private string _baseAssetArchiveURL = string.Empty;
		/// <summary>
		/// Picks one of four base URLs by the CDN flag and whether this is a debug build, then
		/// appends the application id padded to four digits: for example, 12 becomes …/0012. The
		/// result is cached in this instance after the first read.
		/// </summary>
		public string baseAssetArchiveURL
		{
			get{
				if (string.IsNullOrEmpty(this._baseAssetArchiveURL))
				{
					if(BuildSetting.instance.assetArchiveUseCDN)
					{
						if (Debug.isDebugBuild)
						{
							this._baseAssetArchiveURL = BuildSetting.instance.URLAssetArchiveDevelopmentCDN;
						}
						else
						{
							this._baseAssetArchiveURL = BuildSetting.instance.URLAssetArchiveProductionCDN;
						}
					}
					else
					{
						if (Debug.isDebugBuild)
						{
							this._baseAssetArchiveURL = BuildSetting.instance.URLAssetArchiveDevelopmentRaw;
						}
						else
						{
							this._baseAssetArchiveURL = BuildSetting.instance.URLAssetArchiveProductionRaw;	
						}	
					}

					// ApplicationIdを含める
					this._baseAssetArchiveURL = Path.Combine(this._baseAssetArchiveURL, string.Format("{0:D4}", this.applicationId));
				}

				return this._baseAssetArchiveURL;
			}
		}

		private string _baseAssetBundleURL = string.Empty;
		/// <summary>
		/// Makes the same four-way choice as the archive URL but appends no application id. The
		/// cached value is reused on later reads.
		/// </summary>
		public string baseAssetBundleURL
		{
			get{
				if (string.IsNullOrEmpty(this._baseAssetBundleURL))
				{
					if(BuildSetting.instance.assetBundleUseCDN)
					{
						if (Debug.isDebugBuild)
						{
							this._baseAssetBundleURL = BuildSetting.instance.URLAssetBundleDevelopmentCDN;
						}
						else
						{
							this._baseAssetBundleURL = BuildSetting.instance.URLAssetBundleProductionCDN;
						}
					}
					else
					{
						if (Debug.isDebugBuild)
						{
							this._baseAssetBundleURL = BuildSetting.instance.URLAssetBundleDevelopmentRaw;
						}
						else
						{
							this._baseAssetBundleURL = BuildSetting.instance.URLAssetBundleProductionRaw;
						}
					}
				}
				
				return this._baseAssetBundleURL;
			}
		}

		private string _localePatternString = string.Empty;
		/// <summary>
		/// Joins the locale list with | into a regex alternation, used to match a locale suffix on
		/// a resource name.
		/// </summary>
		private string localePatternString
		{
			get{
				if (string.IsNullOrEmpty(string.Empty))
				{
					this._localePatternString = string.Join("|", I18N.localeList.ToArray());
				}
				
				return this._localePatternString;
			}
		}

		public ResourceInformation ()
		{
		}

		public ResourceInformation (string platformName, string assetPath)
		{
			this.InitializeByAssetPath (platformName, assetPath);
		}
		
		public ResourceInformation (LoadType loadType, ResourceType resourceType, string name, I18N.Locale locale, bool hasMask, int version)
			: this (loadType, resourceType, name, locale, hasMask, version, ZennoVikSetting.instance.ksApplicationId)
		{
		}

		/// <summary>
		/// localized is derived rather than passed: any locale other than Unknown marks the
		/// resource as localized. Initialize runs last because baseName and prefabPath depend on
		/// resourceType, name and loadType.
		/// </summary>
		public ResourceInformation (LoadType loadType, ResourceType resourceType, string name, I18N.Locale locale, bool hasMask, int version, int applicationId)
		{
			this.loadType = loadType;
			this.resourceType = resourceType;
			this.name = name;
			this.locale = locale;
			this.localized = !(locale == I18N.Locale.Unknown);
			this.hasMask = hasMask;
			this.version = version;
			this.applicationId = applicationId;
			
			this.Initialize();
		}

		/// <summary>
		/// Fields are tab separated, with the enum written as its number: SpriteSheet, hero and 12
		/// give 1\thero\t12.
		/// </summary>
		public static string GenerateKey(ResourceType resourceType, string name, int applicationId)
		{
			return string.Format("{0}\t{1}\t{2}", (int)resourceType, name, applicationId);
		}

		public void Deserialize(string serializedString)
		{
			// Expects exactly the six tab-separated fields written by Serialize. A string that
			// doesn't match leaves empty groups, and int.Parse then throws FormatException. The
			// locale itself isn't stored, so only the localized flag is restored and locale keeps
			// its current value.
			Match match = Regex.Match(serializedString.Trim(), "^(\\d+)\\t(\\d+)\\t([^\\t]+)\\t(\\d+)\\t(\\d+)\\t(\\d+)$");
			this.loadType = (LoadType)int.Parse(match.Groups[1].Value);
			this.resourceType = (ResourceType)int.Parse(match.Groups[2].Value);
			this.name = match.Groups[3].Value;
			this.localized = match.Groups[4].Value == "1";
			this.hasMask = match.Groups[5].Value == "1";
			this.version = int.Parse(match.Groups[6].Value);

			// The serialized form carries no application id, so it comes from the current
			// settings.
			this.applicationId = ZennoVikSetting.instance.ksApplicationId;
			
			this.Initialize();
		}
		
		public string Serialize()
		{
			// Example: AssetArchive, SpriteSheet, hero, localized, no mask and version 3 give
			// 2\t1\thero\t1\t0\t3, the format Deserialize reads back.
			return string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}", (int)this.loadType, (int)this.resourceType, this.name, this.localized ? 1 : 0, this.hasMask ? 1 : 0, this.version);
		}

		public string CreateAssetArchiveURL(string extension)
		{
			string platformName = string.Empty;
			
			switch (Application.platform)
			{
			case RuntimePlatform.IPhonePlayer: platformName = "iOS"; break;
			case RuntimePlatform.Android: platformName = "Android"; break;
			}
			
			string epochString = string.Empty;
			
			// Debug builds running on a device add a timestamp query, so each request gets a
			// distinct URL. Editor and release builds omit it.
			if(Debug.isDebugBuild && !Application.isEditor){
				epochString = string.Format("?_={0}", Utilities.DateTime.currentTimestamp);
			}
			
			string formattedVersion = string.Format("{0:D6}",this.version);
			
			// Example: version 3, baseName SpriteSheets/hero and extension .png combine the base
			// URL, AssetArchives, 000003, the platform name and SpriteSheets@hero, then append
			// .png.assetarchive.
			return string.Format("{0}{1}{2}{3}", Utilities.IO.Path.CombineAll(this.baseAssetArchiveURL, "AssetArchives", formattedVersion, platformName, this.baseName.Replace("/", "@")), extension, ".assetarchive", epochString);
		}
		
		public string CreateAssetBundleURL()
		{
			string platformName = string.Empty;
			
			switch (Application.platform)
			{
			case RuntimePlatform.IPhonePlayer: platformName = "iOS"; break;
			case RuntimePlatform.Android: platformName = "Android"; break;
			}
			
			string formattedVersion = string.Format("{0:D6}", this.version);
			// Unlike archive URLs, bundle URLs pass through a legacy folder, lowercase the name
			// and take the extension mapped for the resource type in AssetBundle.EXTENSION_MAP.
			// Example: …/AssetBundles/legacy/000003/Android/spritesheets@hero, then that
			// extension, then .unity3d.
			return string.Format("{0}{1}{2}", Utilities.IO.Path.CombineAll(this.baseAssetBundleURL, "AssetBundles", "legacy", formattedVersion, platformName, this.baseName.Replace("/", "@").ToLower()), AssetBundle.EXTENSION_MAP[this.resourceType], ".unity3d");
		}

		public string CreateAssetName(string extension)
		{
			// For an Animation named walk with .prefab, this combines Assets, SupportingAssets,
			// Animations/Prefab and walk.prefab, then lowercases the whole path.
			return Utilities.IO.Path.CombineAll("Assets", "SupportingAssets", ResourceInformation.ASSET_PREFIX_MAP[this.resourceType], string.Format("{0}{1}",this.name, extension)).ToLower();
		}
		
		private void InitializeByAssetPath(string platformName, string path)
		{
			string zennoVikPath = string.Empty;
			string value = path;
			value = value.Replace("\\", "/");
			// Backslashes are normalized first so the data-path prefix also matches Windows paths.
			// Stripping that prefix turns
			// <dataPath>/ZennoVik/Resources/AssetArchives/SpriteSheets/hero.prefab into
			// ZennoVik/Resources/AssetArchives/SpriteSheets/hero.prefab.
			value = Regex.Replace(value, string.Format("^{0}/", Application.dataPath.Replace("\\", "/")), string.Empty);
			// Keeps the optional ZennoVik/ prefix, or an empty string when it is absent, for
			// building the mask path later.
			Match match = Regex.Match(value, "^(ZennoVik/)");
			zennoVikPath = match.Groups[1].Value;
			
			// Each matched folder prefix is removed, leaving a path such as
			// SpriteSheets/hero.prefab. The three checks run in turn on that shortened value.
			if (Regex.IsMatch(value, "^(|ZennoVik/)Resources/IncludeBinaries/"))
			{
				value = Regex.Replace(value, "^(|ZennoVik/)Resources/IncludeBinaries/", string.Empty);
				this.loadType = LoadType.IncludeBinary;
			}
			
			if (Regex.IsMatch(value, "^(|ZennoVik/)Resources/AssetArchives/"))
			{
				value = Regex.Replace(value, "^(|ZennoVik/)Resources/AssetArchives/", string.Empty);
				this.loadType = LoadType.AssetArchive;
			}
			
			if (Regex.IsMatch(value, "^(|ZennoVik/)Resources/AssetBundles/"))
			{
				value = Regex.Replace(value, "^(|ZennoVik/)Resources/AssetBundles/", string.Empty);
				this.loadType = LoadType.AssetBundle;
			}

			// loadType is still 0 only when none of the three folder prefixes matched.
			if (this.loadType == default(LoadType))
			{
				throw new ZennoVikException(string.Format("Asset path is not valid for Resource or AssetBundle: '{0}'", value));
			}

			match = null;
			string resourceType = string.Empty;
			string resourceName_orig = string.Empty;
			string localeString = string.Empty;
			bool hasMask = false;
			
			// The optional "e" lets "Animation" also match "Animations"; Text is matched here as
			// well, so text assets get their type from the Texts folder.
			match = Regex.Match(value, "^(SpriteSheet|RawImage|AudioItem|Font|Particle|Text|Animation)e?s/(.+)\\.[a-zA-Z0-9]+$");
			resourceType = match.Groups[1].Value;		// SpriteSheets, Text 等
			resourceName_orig = match.Groups[2].Value;	// リソースの検索に使う名前

			// Only sprite sheets and raw images look for a mask. For SpriteSheets/hero.prefab the
			// file checked is <dataPath>/<prefix>SupportingAssets/SpriteSheets/hero.mask.png.
			if(resourceType == ResourceInformation.ResourceType.SpriteSheet.ToString() || resourceType == ResourceInformation.ResourceType.RawImage.ToString())
			{
				// マスク用のPNGファイルが存在しているかを調べて、マスクの有無を確認
				hasMask = File.Exists(Utilities.IO.Path.CombineAll(Application.dataPath, string.Format("{0}SupportingAssets", zennoVikPath), value).Replace(".prefab", ".mask.png"));
			}

			// A trailing .<locale> on the name moves into localeString: hero.xx becomes name hero
			// with locale xx when xx is in the locale list. The greedy first group keeps any
			// earlier dots as part of the name.
			if (!string.IsNullOrEmpty(this.localePatternString) && Regex.IsMatch(resourceName_orig, "^.*\\.(" + this.localePatternString + ")$"))
			{
				match = Regex.Match(resourceName_orig, "^(.*)\\.(" + this.localePatternString + ")$");
				resourceName_orig = match.Groups[1].Value;
				localeString = match.Groups[2].Value;
			}
			
			// resourceType must be set before DeterminateLatestVersion, because that method picks
			// the file extension from it. An ArgumentException from an enum conversion is logged
			// with the original and the stripped path, then rethrown.
			try{
				this.resourceType = resourceType.ToEnum<ResourceType>();
				this.version = this.DeterminateLatestVersion(platformName, value);
				this.name = resourceName_orig;

				if(!string.IsNullOrEmpty(localeString)){
					this.locale = localeString.ToEnum<I18N.Locale>();
					this.localized = true;
				}else{
					this.locale = I18N.Locale.Unknown;
					this.localized = false;
				}

				this.hasMask = hasMask;
			}catch(ArgumentException e){
				Debug.LogWarning(path);
				Debug.LogWarning(value);
				throw e;
			}

			this.Initialize();
		}
		
		/// <summary>
		/// Must run after resourceType, name and loadType are set, since both derived paths are
		/// built from them.
		/// </summary>
		private void Initialize()
		{
			this.baseName = this.DeterminateBaseName();
			this.prefabPath = this.DeterminatePrefabPath();
		}
		
		private int DeterminateLatestVersion(string platformName, string assetPath)
		{
			if (this.loadType == LoadType.IncludeBinary)
			{
				return 0;
			}
			
			int rtnVersionNumber = 0;
			string extension = string.Empty;
			
			// Font, Particle and Text get no type extension, so their file name is the flattened
			// name plus only the archive or bundle extension.
			switch(this.resourceType){
			case ResourceInformation.ResourceType.SpriteSheet:
			case ResourceInformation.ResourceType.RawImage:
				extension = ".png";
				break;
			case ResourceInformation.ResourceType.AudioItem:
				extension = ".mp3";
				break;
			case ResourceInformation.ResourceType.Animation:
				extension = ".prefab";
				break;
			}

			string assetFolderName = string.Empty;
			string assetExtension = string.Empty;

			int lastestVersion = 0;

			switch(this.loadType)
			{
			case LoadType.AssetArchive:
				assetFolderName = "AssetArchives";
				assetExtension = ".assetarchive";
				lastestVersion = JALVIVIASetting.instance.assetArchiveVersion;
				break;
			case LoadType.AssetBundle:
				assetFolderName = "AssetBundles";
				assetExtension = ".unity3d";
				lastestVersion = JALVIVIASetting.instance.assetBundleVersion;
				break;
			}
			
			for (int version = 0; version <= lastestVersion; version++)
			{
				if (File.Exists( Utilities.IO.Path.CombineAll(Application.dataPath, "SupportingAssets", assetFolderName, string.Format("{0:D6}", version), platformName, Path.GetFileNameWithoutExtension(assetPath.Replace("/", "@")) + extension + assetExtension)) ||
				    File.Exists( Utilities.IO.Path.CombineAll(Application.dataPath, "SupportingAssets", assetFolderName, string.Format("{0:D6}", version), platformName, "legacy", Path.GetFileNameWithoutExtension(assetPath.Replace("/", "@")) + extension + assetExtension)))
				{
					rtnVersionNumber = version;
				}
			}
			
			return rtnVersionNumber;
		}

		private string DeterminateBaseName()
		{
			// SpriteSheet with name hero gives SpriteSheets/hero; the URL builders then turn the
			// slash into @.
			return string.Format("{0}/{1}", ResourceInformation.DIRECTORY_NAME_MAP[this.resourceType], this.name);
		}

		private string DeterminatePrefabPath()
		{
			string directoryName = string.Empty;
			
			switch (this.loadType)
			{
			case LoadType.IncludeBinary:
				directoryName = "IncludeBinaries";
				break;
			case LoadType.AssetArchive:
				directoryName = "AssetArchives";
				break;
			case LoadType.AssetBundle:
				directoryName = "AssetBundles";
				break;
			}
			
			// Puts the load folder in front of baseName: for example, AssetArchives with
			// SpriteSheets/hero.
			return Utilities.IO.Path.CombineAll(directoryName, this.baseName);
		}
	}
}
