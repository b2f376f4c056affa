using System.Text.RegularExpressions;
using System.Collections.Generic;
using ZennoVik.Settings;
using UnityEngine;

namespace ZennoVik.Libraries
{
    /// <summary>
    /// 言語/ロケール関連の共通モジュール
    /// </summary>
    public static class I18N
    {
        /// <summary>
        /// PlayerPrefsで使用する言語設定のキーの値
        /// </summary>
        public const string PLAYER_PREF_KEY_LANGUAGE = "language";

        /// <summary>
        /// moonshineの言語コードとUnityのSystemLanguageの関連図
        /// </summary>
        public static Dictionary<SystemLanguage, Locale> languageLocaleMap = new Dictionary<SystemLanguage, Locale>() {
            { SystemLanguage.Japanese, Locale.ja_JP },
            { SystemLanguage.English, Locale.en_US }
        };

        /// <summary>
        /// SetLanguageの操作対象とするロケール情報
        /// </summary>
        private static List<string> _localeList;
        /// <summary>
        /// Built once from LocalizationSetting.languageList and never rebuilt. If a listed language
        /// has no entry in languageLocaleMap, the indexer throws KeyNotFoundException. With the map
        /// as shown, that means anything besides Japanese or English.
        /// </summary>
        public static List<string> localeList {
            get {
                if (_localeList == null) {
                    _localeList = new List<string>();
                    foreach (SystemLanguage language in SettingAbstract<LocalizationSetting>.instance.languageList) {
                        _localeList.Add(languageLocaleMap[language].ToString());
                    }
                }
                return _localeList;
            }
        }

        /// <summary>
        /// 現在の機器設定上の言語
        /// </summary>
        private static SystemLanguage _currentLanguage = SystemLanguage.Unknown;
        public static SystemLanguage currentLanguage {
            get {
                // Unknown is the "not yet resolved" sentinel, so assigning Unknown forces
                // detection from the device setting again on the next read.
                if (_currentLanguage == SystemLanguage.Unknown) {
                    SystemLanguage language = Application.systemLanguage;

                    // Example: an English device with English in the settings resolves to English.
                    // A device language missing from the settings falls back to defaultLanguage.
                    if (SettingAbstract<LocalizationSetting>.instance.HasLanguage(language)) {
                        _currentLanguage = language;
                    } else {
                        _currentLanguage = SettingAbstract<LocalizationSetting>.instance.defaultLanguage;
                    }
                }
                return _currentLanguage;
            }
            set { _currentLanguage = value; }
        }

        /// <summary>
        /// ロケール情報
        /// </summary>
        private static Locale _currentLocale = Locale.Unknown;
        public static Locale currentLocale {
            get {
                if (_currentLocale == Locale.Unknown) {
                    // Looks up the resolved language in languageLocaleMap. A language without an
                    // entry there makes this read throw KeyNotFoundException.
                    _currentLocale = languageLocaleMap[currentLanguage];
                }
                return _currentLocale;
            }
            set { _currentLocale = value; }
        }

        /// <summary>
        /// 言語コード
        /// </summary>
        private static string _currentLanguageCode = string.Empty;
        public static string currentLanguageCode {
            get {
                if (string.IsNullOrEmpty(_currentLanguageCode)) {
                    // Parses the enum name, so "ja_JP" gives "ja". Locale.Unknown does not match,
                    // leaving group 1 empty; the cache then stays empty and the parse repeats on
                    // every read.
                    Match m = Regex.Match(currentLocale.ToString(), @"^([a-z]{2})_[A-Z]{2}$");
                    _currentLanguageCode = m.Groups[1].Value;
                }
                return _currentLanguageCode;
            }
            set { _currentLanguageCode = value; }
        }

        /// <summary>
        /// 国コード
        /// </summary>
        private static string _currentCountryCode = string.Empty;
        public static string currentCountryCode {
            get {
                if (string.IsNullOrEmpty(_currentCountryCode)) {
                    // Same parse as currentLanguageCode, taking the second group, so "en_US" gives
                    // "US". A non-matching name yields an empty string.
                    Match m = Regex.Match(currentLocale.ToString(), @"^[a-z]{2}_([A-Z]{2})$");
                    _currentCountryCode = m.Groups[1].Value;
                }
                return _currentCountryCode;
            }
            set { _currentCountryCode = value; }
        }

        /// <summary>
        /// ローカライズが可能なロケールコードの列挙体
        /// </summary>
        public enum Locale {
            /// <summary>
            /// Member names must keep the lowercase_UPPERCASE two-letter form. currentLanguageCode
            /// and currentCountryCode parse these names with a regex, and ToString of the enum is
            /// what gets parsed.
            /// </summary>
            Unknown,
            ja_JP,
            en_US,
            ko_KR,
            zh_CN,
            zh_TW,
            zh_HK
        }

        /// <summary>
        /// 文言パック上に指定したキーがあるか確認する。
        /// </summary>
        /// <param name="key">キー</param>
		/// <param name="withEnvironmentSuffix">キーの末尾に環境判定用の文字『.Staging』、『.Production』を付ける</param>
		/// <param name="withPlatformSuffix">キーの末尾にプラットフォーム判定用の文字『.iOS』、『.Android』、『.Editor』を付ける</param>
        /// <returns>
        /// 指定したキーがあるかどうか 
        /// true:ある false:ない
        /// </returns>
        public static bool HasString(string key, bool withEnvironmentSuffix = false, bool withPlatformSuffix = false) {
			// Each Has* and Get* wrapper builds the same suffixed key, so a Has* check and the
			// matching Get* call with identical flags look up identical keys.
			return LocalizationManager.instance.HasKey<string>(CreateKey(key, withEnvironmentSuffix, withPlatformSuffix));
        }

        /// <summary>
        /// 文言パックからキーに対応する値を返す。
        /// </summary>
        /// <param name="key">文言を指示するキー</param>
        /// <param name="defaultValue">Keyが存在しなかった場合に返す値</param>
		/// <param name="withEnvironmentSuffix">キーの末尾に環境判定用の文字『.Staging』、『.Production』を付ける</param>
		/// <param name="withPlatformSuffix">キーの末尾にプラットフォーム判定用の文字『.iOS』、『.Android』、『.Editor』を付ける</param>
        /// <returns>キーに対応する文字列</returns>
		public static string GetString(string key, string defaultValue = "", bool withEnvironmentSuffix = false, bool withPlatformSuffix = false) {
			return LocalizationManager.instance.GetString(CreateKey(key, withEnvironmentSuffix, withPlatformSuffix), defaultValue);
        }

        /// <summary>
        /// 文言パック上に指定したキーがあるか確認する。
        /// </summary>
        /// <param name="key">キー</param>
		/// <param name="withEnvironmentSuffix">キーの末尾に環境判定用の文字『.Staging』、『.Production』を付ける</param>
		/// <param name="withPlatformSuffix">キーの末尾にプラットフォーム判定用の文字『.iOS』、『.Android』、『.Editor』を付ける</param>
        /// <returns>指定したキーがあるかどうか 
        /// true:ある false:ない
        /// </returns>
        public static bool HasInt(string key, bool withEnvironmentSuffix = false, bool withPlatformSuffix = false) {
			return LocalizationManager.instance.HasKey<int>(CreateKey(key, withEnvironmentSuffix, withPlatformSuffix));
        }

        /// <summary>
        /// 文言パックからキーに対応する値を返す。
        /// </summary>
        /// <param name="key">文言を指示するキー</param>
        /// <param name="defaultValue">Keyが存在しなかった場合に返す値</param>
		/// <param name="withEnvironmentSuffix">キーの末尾に環境判定用の文字『.Staging』、『.Production』を付ける</param>
		/// <param name="withPlatformSuffix">キーの末尾にプラットフォーム判定用の文字『.iOS』、『.Android』、『.Editor』を付ける</param>
        /// <returns>キーに対応する値</returns>
		public static int GetInt(string key, int defaultValue = 0, bool withEnvironmentSuffix = false, bool withPlatformSuffix = false) {
			return LocalizationManager.instance.GetInt(CreateKey(key, withEnvironmentSuffix, withPlatformSuffix), defaultValue);
        }

        /// <summary>
        /// 文言パック上に指定したキーがあるか確認する。
        /// </summary>
        /// <param name="key">キー</param>
		/// <param name="withEnvironmentSuffix">キーの末尾に環境判定用の文字『.Staging』、『.Production』を付ける</param>
		/// <param name="withPlatformSuffix">キーの末尾にプラットフォーム判定用の文字『.iOS』、『.Android』、『.Editor』を付ける</param>
        /// <returns>指定したキーがあるかどうか 
        /// true:ある false:ない
        /// </returns>
        public static bool HasFloat(string key, bool withEnvironmentSuffix = false, bool withPlatformSuffix = false) {
			return LocalizationManager.instance.HasKey<float>(CreateKey(key, withEnvironmentSuffix, withPlatformSuffix));
        }

        /// <summary>
        /// 文言パックからキーに対応する値を返す。
        /// </summary>
        /// <param name="key">文言を指示するキー</param>
        /// <param name="defaultValue">Keyが存在しなかった場合に返す値</param>
		/// <param name="withEnvironmentSuffix">キーの末尾に環境判定用の文字『.Staging』、『.Production』を付ける</param>
		/// <param name="withPlatformSuffix">キーの末尾にプラットフォーム判定用の文字『.iOS』、『.Android』、『.Editor』を付ける</param>
        /// <returns>キーに対応する値</returns>
		public static float GetFloat(string key, float defaultValue = 0, bool withEnvironmentSuffix = false, bool withPlatformSuffix = false) {
			return LocalizationManager.instance.GetFloat(CreateKey(key, withEnvironmentSuffix, withPlatformSuffix), defaultValue);
        }

        /// <summary>
        /// 文言パック上に指定したキーがあるか確認する。
        /// </summary>
        /// <param name="key">キー</param>
		/// <param name="withEnvironmentSuffix">キーの末尾に環境判定用の文字『.Staging』、『.Production』を付ける</param>
		/// <param name="withPlatformSuffix">キーの末尾にプラットフォーム判定用の文字『.iOS』、『.Android』、『.Editor』を付ける</param>
        /// <returns>指定したキーがあるかどうか 
        /// true:ある false:ない
        /// </returns>
        public static bool HasBool(string key, bool withEnvironmentSuffix = false, bool withPlatformSuffix = false) {
			return LocalizationManager.instance.HasKey<bool>(CreateKey(key, withEnvironmentSuffix, withPlatformSuffix));
        }

        /// <summary>
        /// 文言パックからキーに対応する値を返す。
        /// </summary>
        /// <param name="key">文言を指示するキー</param>
        /// <param name="defaultValue">Keyが存在しなかった場合に返す値</param>
		/// <param name="withEnvironmentSuffix">キーの末尾に環境判定用の文字『.Staging』、『.Production』を付ける</param>
		/// <param name="withPlatformSuffix">キーの末尾にプラットフォーム判定用の文字『.iOS』、『.Android』、『.Editor』を付ける</param>
        /// <returns>キーに対応する値</returns>
		public static bool GetBool(string key, bool defaultValue, bool withEnvironmentSuffix = false, bool withPlatformSuffix = false) {
			return LocalizationManager.instance.GetBool(CreateKey(key, withEnvironmentSuffix, withPlatformSuffix), defaultValue);
        }

		/// <summary>
		/// 端末の機器設定の関係で異なる、キーを作成
		/// </summary>
		/// <returns>The key.</returns>
		/// <param name="key">Key.</param>
		/// <param name="withEnvironmentSuffix">If set to <c>true</c> with environment suffix.</param>
		/// <param name="withPlatformSuffix">If set to <c>true</c> with platform suffix.</param>
		private static string CreateKey(string key, bool withEnvironmentSuffix, bool withPlatformSuffix) {
			// The environment suffix is always appended before the platform suffix. Example: key
			// "title" with both flags, on a non-debug Android build, becomes
			// "title.Production.Android".
			if (withEnvironmentSuffix) {
				// Debug.isDebugBuild selects the suffix, so development builds read the ".Staging"
				// variant and other builds read ".Production".
				if (!Debug.isDebugBuild) {
					key += ".Production";
				} else {
					key += ".Staging";
				}
			}
			
			if (withPlatformSuffix) {
				switch(Application.platform) {
					case RuntimePlatform.IPhonePlayer:
						key += ".iOS";
					break;
					case RuntimePlatform.Android:
						key += ".Android";
					break;
					// Every platform other than iPhone and Android gets ".Editor", including
					// desktop players.
					default:
						key += ".Editor";
					break;
				}
			}

			return key;
		}
		
		/// <summary>
		/// 言語切り替え
		/// </summary>
		/// <param name="language">切り替えたい言語</param>
		public static void SwitchLanguage(SystemLanguage language)
		{
			// The cached locale and codes are cleared before the language is set, so the next
			// reads recompute them from the new language. Clearing them afterwards would have the
			// same effect, but all four must be reset before Reload runs.
			currentLocale = Locale.Unknown;
			currentLanguageCode = string.Empty;
			currentCountryCode = string.Empty;
			// Assigned directly, without the HasLanguage check used during detection. A language
			// missing from languageLocaleMap will therefore throw when currentLocale is next read.
			currentLanguage = language;

			// Reload runs last, so by the time it executes every cached value already reflects the
			// new language. localeList is left as is because it does not depend on the current
			// language.
			LocalizationManager.instance.Reload();
		}
    }
}
