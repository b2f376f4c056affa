/*
 * Holds the application ID and hash for two separate registrations, the ZennoVik library and the
 * framework for Unity, on a ScriptableObject singleton from SettingAbstract. The IDs are ints that
 * start at 0 and the hashes are strings that start empty; each setter calls Apply only when the
 * value differs.
 */
using UnityEngine;

namespace ZennoVik.Settings
{
    /// <summary>
    /// ZennoVik Libraryの設定.
    /// </summary>
    public class ZennoVikSetting : SettingAbstract<ZennoVikSetting>
    {

        // ZennoVikアプリケーションID
        [SerializeField]
        private int _ksApplicationId = 0;

        // ZennoVik Framework for UnityアプリケーションID
        [SerializeField]
        private int _ksfwApplicationId = 0;


        // ZennoVikアプリケーションハッシュ
        [SerializeField]
        private string _ksApplicationHash = string.Empty;

        // ZennoVik Framework for Unityアプリケーションハッシュ
        [SerializeField]
        private string _ksfwApplicationHash = string.Empty;

        // [ZennoVikアプリケーションID], プロパティ.
        public int ksApplicationId {
            get { return _ksApplicationId; }
            set {
                // Integer comparison, so setting the current ID again does nothing.
                if (_ksApplicationId != value) {
                    _ksApplicationId = value;
                    Apply();
                }
            }
        }

        // [ZennoVikアプリケーションハッシュ], プロパティ.
        public string ksApplicationHash {
            get { return _ksApplicationHash; }
            set {
                // Hashes compare by string value; null counts as a change from the empty default.
                if (_ksApplicationHash != value) {
                    _ksApplicationHash = value;
                    Apply();
                }
            }
        }

        // [ZennoVik Framework for UnityアプリケーションID], プロパティ.
        public int ksfwApplicationId {
            get { return _ksfwApplicationId; }
            set {
                // Independent of ksApplicationId; this setter changes only the framework ID.
                if (_ksfwApplicationId != value) {
                    _ksfwApplicationId = value;
                    Apply();
                }
            }
        }

        // [ZennoVik Framework for Unityアプリケーションハッシュ], プロパティ.
        public string ksfwApplicationHash {
            get { return _ksfwApplicationHash; }
            set {
                if (_ksfwApplicationHash != value) {
                    _ksfwApplicationHash = value;
                    Apply();
                }
            }
        }
    }
}
