/*
 * Holds the editor build configuration as serialized fields. These cover flags for the build run,
 * Android signing passwords, asset URLs and export directories. The URLs are split by archive or
 * bundle, production or development, and CDN or raw. There are also paths to external command-line
 * tools. Every field sits behind a property whose setter compares the new value with the stored
 * one. Only when they differ does it store the value and call Apply, inherited from
 * SettingAbstract. slackUserName is the one setter that stores without calling Apply. Fields start
 * false or empty, and nothing here validates paths or URLs.
 */
using UnityEngine;

namespace ZennoVik.Settings
{
    public class BuildSetting : SettingAbstract <BuildSetting>
    {
        // 開発ビルドを行うか
        [SerializeField]
        bool _developmentBuild;
        /// <summary>
        /// A repeat of the stored value is ignored and Apply is not called. Otherwise the field is
        /// written first and Apply runs after it, so Apply sees the new value.
        /// </summary>
        public bool developmentBuild
        {
            get { return _developmentBuild; }
            set 
            { 
                if (this._developmentBuild != value)
                {
                    this._developmentBuild = value;
                    Apply ();
                }
            }
        }
        
        // リソースを、AssetArchive(.asset)に含めるか
        [SerializeField]
        bool _linkAssetArchiveResource;
        /// <summary>
        /// Independent of linkAssetBundleResource: no setter checks the other flag, so both may be
        /// true or both false.
        /// </summary>
        public bool linkAssetArchiveResource
        {
            get { return _linkAssetArchiveResource; }
            set
            {
                if (this._linkAssetArchiveResource != value)
                {
                    this._linkAssetArchiveResource = value;
                    Apply ();
                }
            }
        }
        
        // リソースを、AssetBundle(.unity3d)に含めるか
        [SerializeField]
        bool _linkAssetBundleResource;
        /// <summary>
        /// AssetBundle counterpart of the archive flag above; setting it changes only this field.
        /// </summary>
        public bool linkAssetBundleResource
        {
            get { return _linkAssetBundleResource; }
            set
            {
                if (this._linkAssetBundleResource != value)
                {
                    this._linkAssetBundleResource = value;
                    Apply ();
                }
            }
        }

        // ビルド時、RawディレクトリおよびStreamingAssetsディレクトリを消去して再度生成するか
        [SerializeField]
        bool _cleanBuild;
        /// <summary>
        /// Only a stored flag; this class removes or creates no directory.
        /// </summary>
        public bool cleanBuild
        {
            get { return _cleanBuild; }
            set 
            { 
                if (this._cleanBuild != value)
                {
                    this._cleanBuild = value;
                    Apply ();
                }
            }
        }
        
        // ビルド処理を実行するか
        [SerializeField]
        bool _executeBuild;
        /// <summary>
        /// Separate from executePush; changing either flag leaves the other unchanged.
        /// </summary>
        public bool executeBuild
        {
            get { return _executeBuild; }
            set 
            { 
                if (this._executeBuild != value)
                {
                    this._executeBuild = value;
                    Apply ();
                }
            }
        }
        
        // プッシュ処理を実行するか
        [SerializeField]
        bool _executePush;
        /// <summary>
        /// Defaults to false like every bool in this class, so a fresh asset has both build and
        /// push turned off.
        /// </summary>
        public bool executePush
        {
            get { return _executePush; }
            set 
            { 
                if (this._executePush != value)
                {
                    this._executePush = value;
                    Apply ();
                }
            }
        }
        
        // ビルドリビジョン
        [SerializeField]
        string _appBuildRevision = string.Empty;
        /// <summary>
        /// String inequality compares contents, so assigning an equal string skips Apply. Assigning
        /// null over the empty default counts as a change and calls Apply.
        /// </summary>
        public string appBuildRevision
        {
            get { return _appBuildRevision; }
            set 
            { 
                if (this._appBuildRevision != value)
                {
                    this._appBuildRevision = value;
                    Apply ();
                }
            }
        }

        // androidのKeystore-Pass
        [SerializeField]
        string _androidKeystorePass = string.Empty;
        /// <summary>
        /// Serialized together with every other field of this setting object; the setter follows
        /// the same compare, store and Apply steps as the flags.
        /// </summary>
        public string androidKeystorePass
        {
            get { return _androidKeystorePass; }
            set
            {
                if (this._androidKeystorePass != value)
                {
                    this._androidKeystorePass = value;
                    Apply ();
                }
            }
        }

        // androidのKeyalias-Pass
        [SerializeField]
        string _androidKeyaliasPass = string.Empty;
        /// <summary>
        /// Kept apart from the keystore password; both start empty and are stored exactly as given.
        /// </summary>
        public string androidKeyaliasPass
        {
            get { return _androidKeyaliasPass; }
            set
            {
                if (this._androidKeyaliasPass != value)
                {
                    this._androidKeyaliasPass = value;
                    Apply ();
                }
            }
        }
        
        //
        // .asset(AssetArchive)用の URL. Production
        //
        [SerializeField]
        string _URLAssetArchiveProductionCDN = string.Empty;
        /// <summary>
        /// Each URL group holds a CDN variant and a Raw variant side by side. This class never
        /// chooses between them, and the use-CDN flags further down are stored separately.
        /// </summary>
        public string URLAssetArchiveProductionCDN
        {
            get { return _URLAssetArchiveProductionCDN; }
            set 
            { 
                if (this._URLAssetArchiveProductionCDN != value)
                {
                    this._URLAssetArchiveProductionCDN = value;
                    Apply ();
                }
            }
        }
        /// <summary>
        /// Raw counterpart of the production archive URL; assignment does no trimming,
        /// trailing-slash handling or URL validation.
        /// </summary>
        [SerializeField]
        string _URLAssetArchiveProductionRaw = string.Empty;
        public string URLAssetArchiveProductionRaw
        {
            get { return _URLAssetArchiveProductionRaw; }
            set 
            { 
                if (this._URLAssetArchiveProductionRaw != value)
                {
                    this._URLAssetArchiveProductionRaw = value;
                    Apply ();
                }
            }
        }

        //
        // .asset(AssetArchive)用の URL. Development
        //
        [SerializeField]
        string _URLAssetArchiveDevelopmentCDN = string.Empty;
        /// <summary>
        /// Development archive pair, mirroring the production pair above with the same change
        /// check.
        /// </summary>
        public string URLAssetArchiveDevelopmentCDN
        {
            get { return _URLAssetArchiveDevelopmentCDN; }
            set 
            { 
                if (this._URLAssetArchiveDevelopmentCDN != value)
                {
                    this._URLAssetArchiveDevelopmentCDN = value;
                    Apply ();
                }
            }
        }
        [SerializeField]
        string _URLAssetArchiveDevelopmentRaw = string.Empty;
        /// <summary>
        /// An assignment equal to the stored string returns without calling Apply.
        /// </summary>
        public string URLAssetArchiveDevelopmentRaw
        {
            get { return _URLAssetArchiveDevelopmentRaw; }
            set 
            { 
                if (this._URLAssetArchiveDevelopmentRaw != value)
                {
                    this._URLAssetArchiveDevelopmentRaw = value;
                    Apply ();
                }
            }
        }

        //
        // .unity3d(AssetBundle)用の URL. Production
        //
        [SerializeField]
        string _URLAssetBundleProductionCDN = string.Empty;
        /// <summary>
        /// AssetBundle URLs follow the same four-field layout as the archive URLs: production and
        /// development, each with CDN and Raw.
        /// </summary>
        public string URLAssetBundleProductionCDN
        {
            get { return _URLAssetBundleProductionCDN; }
            set 
            { 
                if (this._URLAssetBundleProductionCDN != value)
                {
                    this._URLAssetBundleProductionCDN = value;
                    Apply ();
                }
            }
        }
        [SerializeField]
        string _URLAssetBundleProductionRaw = string.Empty;
        /// <summary>
        /// Stored verbatim like the archive URLs.
        /// </summary>
        public string URLAssetBundleProductionRaw
        {
            get { return _URLAssetBundleProductionRaw; }
            set 
            { 
                if (this._URLAssetBundleProductionRaw != value)
                {
                    this._URLAssetBundleProductionRaw = value;
                    Apply ();
                }
            }
        }
        
        //
        // .unity3d(AssetBundle)用の URL. Development
        //
        [SerializeField]
        string _URLAssetBundleDevelopmentCDN = string.Empty;
        /// <summary>
        /// Changing one field of this development bundle pair calls Apply once and leaves the other
        /// field untouched.
        /// </summary>
        public string URLAssetBundleDevelopmentCDN
        {
            get { return _URLAssetBundleDevelopmentCDN; }
            set 
            { 
                if (this._URLAssetBundleDevelopmentCDN != value)
                {
                    this._URLAssetBundleDevelopmentCDN = value;
                    Apply ();
                }
            }
        }
        [SerializeField]
        string _URLAssetBundleDevelopmentRaw = string.Empty;
        /// <summary>
        /// Last of the eight URL fields; all eight start as empty strings.
        /// </summary>
        public string URLAssetBundleDevelopmentRaw
        {
            get { return _URLAssetBundleDevelopmentRaw; }
            set 
            { 
                if (this._URLAssetBundleDevelopmentRaw != value)
                {
                    this._URLAssetBundleDevelopmentRaw = value;
                    Apply ();
                }
            }
        }
        
        //
        // .asset用のアクセス先にCDNを使用するか
        //
        [SerializeField]
        bool _assetArchiveUseCDN;
        /// <summary>
        /// Toggling this flag alters no URL field; it is stored and Apply is called, as for any
        /// other change.
        /// </summary>
        public bool assetArchiveUseCDN
        {
            get { return _assetArchiveUseCDN; }
            set
            {
                if (this._assetArchiveUseCDN != value)
                {
                    this._assetArchiveUseCDN = value;
                    Apply ();
                }
            }
        }

        //
        // .unity3d用のアクセス先にCDNを使用するか
        //
        [SerializeField]
        bool _assetBundleUseCDN;
        /// <summary>
        /// Separate from assetArchiveUseCDN, so archives and bundles can be set to different
        /// sources.
        /// </summary>
        public bool assetBundleUseCDN
        {
            get { return _assetBundleUseCDN; }
            set
            {
                if (this._assetBundleUseCDN != value)
                {
                    this._assetBundleUseCDN = value;
                    Apply ();
                }
            }
        }
        
        //
        // xcodeプロジェクトを出力させるディレクトリパス
        //
        [SerializeField]
        string _pathToDirectoryExportXcodeProject = string.Empty;
        /// <summary>
        /// Directory paths are stored as typed; this class adds no separator and checks neither
        /// existence nor permissions.
        /// </summary>
        public string pathToDirectoryExportXcodeProject
        {
            get { return _pathToDirectoryExportXcodeProject; }
            set 
            { 
                if (this._pathToDirectoryExportXcodeProject != value)
                {
                    this._pathToDirectoryExportXcodeProject = value;
                    Apply ();
                }
            }
        }
        
        //
        // apkを出力させるディレクトリパス
        //
        [SerializeField]
        string _pathToDirectoryExportAndroidAPK = string.Empty;
        /// <summary>
        /// The APK directory and the Android project directory are distinct fields, so they may
        /// point to different places or the same one.
        /// </summary>
        public string pathToDirectoryExportAndroidAPK
        {
            get { return _pathToDirectoryExportAndroidAPK; }
            set 
            { 
                if (this._pathToDirectoryExportAndroidAPK != value)
                {
                    this._pathToDirectoryExportAndroidAPK = value;
                    Apply ();
                }
            }
        }

        //
        // android(gradle)プロジェクトを出力させるディレクトリパス
        //
        [SerializeField]
        string _pathToDirectoryExportAndroidProject = string.Empty;
        public string pathToDirectoryExportAndroidProject
        {
            get { return _pathToDirectoryExportAndroidProject; }
            set
            {
                if (this._pathToDirectoryExportAndroidProject != value)
                {
                    this._pathToDirectoryExportAndroidProject = value;
                    Apply ();
                }
            }
        }
        
        //
        // androidのHOMEディレクトリパス
        //
        [SerializeField]
        string _pathToDirectoryAndroidHome = string.Empty;
        /// <summary>
        /// Empty by default, and nothing here fills it in from the environment.
        /// </summary>
        public string pathToDirectoryAndroidHome
        {
            get { return _pathToDirectoryAndroidHome; }
            set 
            { 
                if (this._pathToDirectoryAndroidHome != value)
                {
                    this._pathToDirectoryAndroidHome = value;
                    Apply ();
                }
            }
        }

        //
        // gitコマンドのパス
        //
        [SerializeField]
        string _pathToCommandGit = string.Empty;
        /// <summary>
        /// Command paths start empty; this class does not search PATH or check that a file exists
        /// when a path is set.
        /// </summary>
        public string pathToCommandGit
        {
            get { return _pathToCommandGit; }
            set 
            { 
                if (this._pathToCommandGit != value)
                {
                    this._pathToCommandGit = value;
                    Apply ();
                }
            }
        }

        //
        // gradleコマンドのパス
        //
        [SerializeField]
        string _pathToCommandGradle = string.Empty;
        /// <summary>
        /// Same compare-then-Apply setter as the other command paths; assigning an identical path
        /// does nothing.
        /// </summary>
        public string pathToCommandGradle
        {
            get { return _pathToCommandGradle; }
            set 
            { 
                if (this._pathToCommandGradle != value)
                {
                    this._pathToCommandGradle = value;
                    Apply ();
                }
            }
        }

        //
        // mavenコマンドのパス
        //
        [SerializeField]
        string _pathToCommandMaven = string.Empty;
        /// <summary>
        /// Stored verbatim and, like the other tool paths, never checked here.
        /// </summary>
        public string pathToCommandMaven
        {
            get { return _pathToCommandMaven; }
            set 
            { 
                if (this._pathToCommandMaven != value)
                {
                    this._pathToCommandMaven = value;
                    Apply ();
                }
            }
        }
        
        //
        // xcodebuildコマンドのパス
        //
        [SerializeField]
        string _pathToCommandXcodebuild = string.Empty;
        /// <summary>
        /// xcodebuild and xcrun have separate fields, so setting one never fills in the other.
        /// </summary>
        public string pathToCommandXcodebuild
        {
            get { return _pathToCommandXcodebuild; }
            set 
            { 
                if (this._pathToCommandXcodebuild != value)
                {
                    this._pathToCommandXcodebuild = value;
                    Apply ();
                }
            }
        }
        
        //
        // xcrunコマンドのパス
        //
        [SerializeField]
        string _pathToCommandXcrun = string.Empty;
        /// <summary>
        /// Each change triggers one Apply, so setting several fields in a row calls Apply once per
        /// changed field.
        /// </summary>
        public string pathToCommandXcrun
        {
            get { return _pathToCommandXcrun; }
            set 
            { 
                if (this._pathToCommandXcrun != value)
                {
                    this._pathToCommandXcrun = value;
                    Apply ();
                }
            }
        }

        //
        // dgateコマンドのパス
        //
        [SerializeField]
        string _pathToCommandDgate = string.Empty;
        /// <summary>
        /// Stored like the other command paths: empty default, compare, store, then Apply.
        /// </summary>
        public string pathToCommandDgate
        {
            get { return _pathToCommandDgate; }
            set 
            { 
                if (this._pathToCommandDgate != value)
                {
                    this._pathToCommandDgate = value;
                    Apply ();
                }
            }
        }

        //
        // ImageMagick(convert)のパス
        //
        [SerializeField]
        string _pathToCommandImageMagick = string.Empty;
        /// <summary>
        /// Holds the path of the ImageMagick convert command, stored unchanged.
        /// </summary>
        public string pathToCommandImageMagick
        {
            get { return _pathToCommandImageMagick; }
            set 
            { 
                if (this._pathToCommandImageMagick != value)
                {
                    this._pathToCommandImageMagick = value;
                    Apply ();
                }
            }
        }
        
        //
        // TexturePackerCLIのパス
        //
        [SerializeField]
        string _pathToCommandTexturePacker = string.Empty;
        /// <summary>
        /// As with every command field, an empty value stays empty rather than being replaced by a
        /// default.
        /// </summary>
        public string pathToCommandTexturePacker
        {
            get { return _pathToCommandTexturePacker; }
            set 
            { 
                if (this._pathToCommandTexturePacker != value)
                {
                    this._pathToCommandTexturePacker = value;
                    Apply ();
                }
            }
        }

        //
        // slackのユーザー名
        //
        [SerializeField]
        string _slackUserName = string.Empty;
        /// <summary>
        /// The only setter in this class that skips Apply: it stores a changed name but does not
        /// call Apply afterwards.
        /// </summary>
        public string slackUserName
        {
            get { return _slackUserName; }
            set
            {
                if (this._slackUserName != value)
                {
                    this._slackUserName = value;
                }
            }
        }
    }
}
