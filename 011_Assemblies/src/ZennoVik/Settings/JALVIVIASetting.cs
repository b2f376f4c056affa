/*
 * Stores per-app build settings on a ScriptableObject singleton from SettingAbstract: identifiers,
 * a store app ID, a provisioning profile identifier, an Objective-C ARC file list, extra linker
 * flags, and asset bundle and AssetArchive versions and options. Scalar properties call Apply only
 * when the new value differs. The two string-array settings go through Get, Set, Add and
 * RemoveLast helpers. Get returns a copy, Set writes one element in place and calls Apply itself,
 * and Add and RemoveLast build a new array and assign it through the property.
 * GetApplicationNamePhysical takes the last dot-separated part of appIdentifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static ZennoVik.Libraries.AssetArchive;

namespace ZennoVik.Settings
{
    /// <summary>
    /// KSUDKの設定.
    /// </summary>
    /// <remarks>
    /// KSUDKで使用する設定.
    /// </remarks>
    public class JALVIVIASetting : SettingAbstract<JALVIVIASetting>
    {

        // アプリケーション識別子
        [SerializeField]
        private string _appIdentifier = string.Empty;

        // GooglePlayパッケージ名
        [SerializeField]
        private string _googlePlayPackageName = string.Empty;

        // Apple Store アプリID
        [SerializeField]
        private int _appStoreAppleId = 0;

        // iOSプロビジョニング情報識別子
        [SerializeField]
        private string _provisioningProfileIdentifier = string.Empty;

        // ARCフラグ
        [SerializeField]
        private string[] _appendObjcArcFlagFiles = new string[] { };

        // その他リンカフラグ
        [SerializeField]
        private string[] _appendOtherLinkerFlags = new string[] { };

        // PVRContainer使用有無
        [SerializeField]
        private bool _usePVRContainer = false;

        // アセットバンドルバージョン
        [SerializeField]
        private int _assetBundleVersion = 0;

        // AssetArchiveバージョン
        [SerializeField]
        private int _assetArchiveVersion = 0;

        // Option設定フラグ
        [SerializeField]
        private Options _assetArchiveOptions = Options.Compress;


        // [アプリケーション識別子], プロパティ.
        public string appIdentifier {
            get { return _appIdentifier; }
            set {
                // String comparison is by value, so reassigning an equal string does not call
                // Apply.
                if (_appIdentifier != value) {
                    _appIdentifier = value;
                    Apply();
                }
            }
        }

        // [GooglePlayパッケージ名], プロパティ.
        public string googlePlayPackageName {
            get { return _googlePlayPackageName; }
            set {
                if (_googlePlayPackageName != value) {
                    _googlePlayPackageName = value;
                    Apply();
                }
            }
        }

        // [Apple Store アプリID], プロパティ.
        public int appStoreAppleId {
            get { return _appStoreAppleId; }
            set {
                if (_appStoreAppleId != value) {
                    _appStoreAppleId = value;
                    Apply();
                }
            }
        }

        // [iOSプロビジョニング情報識別子], プロパティ.
        public string provisioningProfileIdentifier {
            get { return _provisioningProfileIdentifier; }
            set {
                if (_provisioningProfileIdentifier != value) {
                    _provisioningProfileIdentifier = value;
                    Apply();
                }
            }
        }

        // [append_objc_arc_flag], プロパティ.
        public string[] appendObjcArcFlagFiles {
            get { return _appendObjcArcFlagFiles; }
            set {
                // Compared by reference: only a new array object triggers Apply, which is why the
                // in-place element edits below call Apply directly.
                if (_appendObjcArcFlagFiles != value) {
                    _appendObjcArcFlagFiles = value;
                    Apply();
                }
            }
        }

        // [+ append other linker flags], プロパティ.
        public string[] appendOtherLinkerFlags {
            get { return _appendOtherLinkerFlags; }
            set {
                if (_appendOtherLinkerFlags != value) {
                    _appendOtherLinkerFlags = value;
                    Apply();
                }
            }
        }

        // [PVRContainer使用有無], プロパティ.
        public bool usePVRContainer {
            get { return _usePVRContainer; }
            set {
                if (_usePVRContainer != value) {
                    _usePVRContainer = value;
                    Apply();
                }
            }
        }

        // [アセットバンドルバージョン], プロパティ.
        public int assetBundleVersion {
            get { return _assetBundleVersion; }
            set {
                if (_assetBundleVersion != value) {
                    _assetBundleVersion = value;
                    Apply();
                }
            }
        }

        // [AssetArchiveバージョン], プロパティ.
        public int assetArchiveVersion {
            get { return _assetArchiveVersion; }
            set {
                if (_assetArchiveVersion != value) {
                    _assetArchiveVersion = value;
                    Apply();
                }
            }
        }

        // [Option設定フラグ], プロパティ.
        public Options assetArchiveOptions {
            get { return _assetArchiveOptions; }
            set {
                if (_assetArchiveOptions != value) {
                    _assetArchiveOptions = value;
                    Apply();
                }
            }
        }

        // ゲーム名(物理名)の取得
        public string GetApplicationNamePhysical() {
            // A null or empty identifier gives an empty string without splitting.
            if (string.IsNullOrEmpty(appIdentifier)) { return string.Empty; }
            // Empty segments are dropped, so "com.example.game" gives "game", and
            // "com.example.game." with a trailing dot also gives "game".
            string[] splittedIdentifiers = appIdentifier.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
            return splittedIdentifiers[splittedIdentifiers.Length - 1];
        }

        // ARCフラグファイル一覧を取得
        public List<string> GetAppendObjcArcFileList() {
            // Returns a new list, so adding to or removing from it leaves the stored array
            // unchanged.
            return new List<string>(appendObjcArcFlagFiles);
        }

        // ARCフラグファイルを指定
        public void SetAppendObjcArcFile(int index, string fileName) {
            // Indexes at or past the end are ignored without error; the array is not grown.
            if (index >= _appendObjcArcFlagFiles.Length) { return; }
            if (_appendObjcArcFlagFiles[index] != fileName) {
                // Writes into the existing array, which the property setter's reference check
                // would not notice; Apply is called here instead, and only when the name actually
                // changes.
                _appendObjcArcFlagFiles[index] = fileName;
                Apply();
            }
        }

        // ARCフラグファイル項目を追加
        public void AddAppendObjcArcFlagFile(string fileName) {
            List<string> list = new List<string>(appendObjcArcFlagFiles);
            list.Add(fileName);
            // The setter already calls Apply because the array is new; the call after it runs
            // Apply a second time.
            appendObjcArcFlagFiles = list.ToArray();
            Apply();
        }

        // ARCフラグファイル項目を末尾から削除
        public void RemoveLastAppendObjcArcFlagFile() {
            List<string> list = new List<string>();
            // Copies every element except the last; on an empty array the bound is -1, no
            // iteration runs and the result stays empty.
            for (int i = 0; i < appendObjcArcFlagFiles.Length - 1; ++i) {
                list.Add(appendObjcArcFlagFiles[i]);
            }
            appendObjcArcFlagFiles = list.ToArray();
            Apply();
        }


        // リンカフラグ一覧を取得
        public List<string> GetAppendOtherLinkerFlagList() {
            // A copy, as with the ARC file list.
            return new List<string>(appendOtherLinkerFlags);
        }

        // リンカフラグを指定
        public void SetAppendOtherLinkerFlag(int index, string flagName) {
            // Same in-place update as SetAppendObjcArcFile: an index past the end returns early,
            // and Apply runs only on a change.
            if (index >= _appendOtherLinkerFlags.Length) { return; }
            if (_appendOtherLinkerFlags[index] != flagName) {
                _appendOtherLinkerFlags[index] = flagName;
                Apply();
            }
        }

        // リンカフラグ項目を追加
        public void AddAppendOtherLinkerFlag(string flagName) {
            List<string> list = new List<string>(appendOtherLinkerFlags);
            list.Add(flagName);
            // New array assigned through the property, then Apply runs again.
            appendOtherLinkerFlags = list.ToArray();
            Apply();
        }

        // リンカフラグ項目を末尾から削除
        public void RemoveLastAppendOtherLinkerFlag() {
            List<string> list = new List<string>();
            // For {"-ObjC", "-lz"} the loop copies only "-ObjC", so the stored array becomes
            // {"-ObjC"}.
            for (int i = 0; i < appendOtherLinkerFlags.Length - 1; ++i) {
                list.Add(appendOtherLinkerFlags[i]);
            }
            appendOtherLinkerFlags = list.ToArray();
            Apply();
        }
    }
}
