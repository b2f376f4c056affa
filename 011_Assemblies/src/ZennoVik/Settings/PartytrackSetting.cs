/*
 * Keeps an app ID and an API key for iOS and for Android as four independent string settings on a
 * ScriptableObject singleton from SettingAbstract. Each starts as an empty string, and each setter
 * compares by string value and calls Apply only on a change.
 */
using UnityEngine;

namespace ZennoVik.Settings
{
    /// <summary>
    /// Partytrackの設定.
    /// </summary>
    public class PartytrackSetting : SettingAbstract<PartytrackSetting>
    {

        // Partytrack AppId(iOS)
        [SerializeField]
        private string _appId_iOS = string.Empty;

        // Partytrack API Key(iOS)
        [SerializeField]
        private string _apiKey_iOS = string.Empty;

        // Partytrack AppId(Android)
        [SerializeField]
        private string _appId_Android = string.Empty;

        // Partytrack API Key(Android)
        [SerializeField]
        private string _apiKey_Android = string.Empty;

        // [Partytrack AppId(iOS)], プロパティ.
        public string appId_iOS {
            get { return _appId_iOS; }
            set {
                // The platform values are not linked: changing the iOS ID leaves the Android
                // fields as they are.
                if (_appId_iOS != value) {
                    _appId_iOS = value;
                    Apply();
                }
            }
        }

        // [Partytrack API Key(iOS)], プロパティ.
        public string apiKey_iOS {
            get { return _apiKey_iOS; }
            set {
                // An equal string held in a different instance counts as no change.
                if (_apiKey_iOS != value) {
                    _apiKey_iOS = value;
                    Apply();
                }
            }
        }

        // [Partytrack AppId(Android)], プロパティ.
        public string appId_Android {
            get { return _appId_Android; }
            set {
                if (_appId_Android != value) {
                    _appId_Android = value;
                    Apply();
                }
            }
        }

        // [Partytrack API Key(Android)], プロパティ.
        public string apiKey_Android {
            get { return _apiKey_Android; }
            set {
                // Null differs from the empty default, so assigning it is stored and Apply runs.
                if (_apiKey_Android != value) {
                    _apiKey_Android = value;
                    Apply();
                }
            }
        }
    }
}
