/*
 * Holds a default language, a list of supported languages, and four lists of keys grouped by value
 * type: string, int, float and bool. It lives on a ScriptableObject singleton from
 * SettingAbstract, and each property calls Apply only when the assigned value or array reference
 * differs. The Add, Set and Remove helpers copy the current array, edit the copy and assign the
 * new array back through the property, so the reference check sees a change and Apply runs.
 * HasLanguage checks whether a language is in languageList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ZennoVik.Settings
{
    /// <summary>
    /// Localizationの設定.
    /// </summary>
    /// <remarks>
    /// スマートフォンの言語により、StringTable, NumberTableを切り替えて使用する.
    /// </remarks>
    public class LocalizationSetting : SettingAbstract<LocalizationSetting>
    {

        // 基本言語
        [SerializeField]
        private SystemLanguage _defaultLanguage = SystemLanguage.Unknown;

        // 使用言語リスト
        [SerializeField]
        private SystemLanguage[] _languageList = new SystemLanguage[] { };


        // 文字列置換対象Keyリスト
        [SerializeField]
        private string[] _localizeStringKeyList = new string[] { };

        // 数値置換対象Keyリスト
        [SerializeField]
        private string[] _localizeIntKeyList = new string[] { };

        // 実数置換対象Keyリスト
        [SerializeField]
        private string[] _localizeFloatKeyList = new string[] { };

        // 論理値置換対象Keyリスト
        [SerializeField]
        private string[] _localizeBoolKeyList = new string[] { };

        // [基本言語], プロパティ.
        public SystemLanguage defaultLanguage {
            get { return _defaultLanguage; }
            set {
                // SystemLanguage is an enum, so this compares values; the field starts as
                // SystemLanguage.Unknown until set.
                if (_defaultLanguage != value) {
                    _defaultLanguage = value;
                    Apply();
                }
            }
        }


        // [使用言語リスト], プロパティ.
        public SystemLanguage[] languageList {
            get { return _languageList; }
            set {
                // Array reference comparison: editing an element of the returned array in place
                // neither calls Apply nor is caught here.
                if (_languageList != value) {
                    _languageList = value;
                    Apply();
                }
            }
        }

        // [文字列置換対象Keyリスト], プロパティ.
        public string[] localizeStringKeyList {
            get { return _localizeStringKeyList; }
            set {
                if (_localizeStringKeyList != value) {
                    _localizeStringKeyList = value;
                    Apply();
                }
            }
        }

        // [数値置換対象Keyリスト], プロパティ.
        public string[] localizeIntKeyList {
            get { return _localizeIntKeyList; }
            set {
                // Same reference check as the other key lists.
                if (_localizeIntKeyList != value) {
                    _localizeIntKeyList = value;
                    Apply();
                }
            }
        }

        // [実数置換対象Keyリスト], プロパティ.
        public string[] localizeFloatKeyList {
            get { return _localizeFloatKeyList; }
            set {
                if (_localizeFloatKeyList != value) {
                    _localizeFloatKeyList = value;
                    Apply();
                }
            }
        }

        // [論理値置換対象Keyリスト], プロパティ.
        public string[] localizeBoolKeyList {
            get { return _localizeBoolKeyList; }
            set {
                if (_localizeBoolKeyList != value) {
                    _localizeBoolKeyList = value;
                    Apply();
                }
            }
        }

        /// <summary>
        /// [使用言語リスト]に値追加.
        /// </summary>
        /// <param name="language"></param>
        public void AddLanguage(SystemLanguage language) {
            // Appends to the end without checking for duplicates, so the same language can appear
            // twice; HasLanguage still returns true for it.
            LinkedList<SystemLanguage> bufferList = new LinkedList<SystemLanguage>(languageList);
            bufferList.AddLast(language);
            languageList = bufferList.ToArray();
        }

        /// <summary>
        /// [使用言語リスト]から任意の要素を削除.
        /// </summary>
        /// <param name="index"></param>
        public void RemoveLanguageAtIndex(int index) {
            // RemoveAt throws ArgumentOutOfRangeException for a negative index or one not below
            // the length, leaving languageList unchanged.
            List<SystemLanguage> bufferList = new List<SystemLanguage>(languageList);
            bufferList.RemoveAt(index);
            languageList = bufferList.ToArray();
        }

        /// <summary>
        /// [使用言語リスト]に指定言語が含まれているか?.
        /// </summary>
        /// <returns>指定言語が含まれているか?の判定結果, 含まれていればtrue, 含まれていなければfalse.</returns>
        /// <param name="language">指定言語.</param>
        public bool HasLanguage(SystemLanguage language) {
            // A linear scan with LINQ Contains. On an empty list it returns false for every
            // language, including defaultLanguage, which is stored separately and not added to the
            // list.
            return languageList.Contains(language);
        }

        /// <summary>
        /// [文字列置換対象Keyリスト]に値追加.
        /// </summary>
        /// <param name="key"></param>
        public void AddLocalizeStringKey(string key) {
            // Produces a new array one longer than before; a null key is stored as it is.
            LinkedList<string> bufferList = new LinkedList<string>(localizeStringKeyList);
            bufferList.AddLast(key);
            localizeStringKeyList = bufferList.ToArray();
        }

        /// <summary>
        /// [文字列置換対象Keyリスト]に格納されたkey値の変更.
        /// </summary>
        public void SetLocalizeStringKey(int index, string key) {
            List<string> bufferList = new List<string>(localizeStringKeyList);
            // Replaces the element in a copy: for {"a","b"}, index 1 and key "c", the stored array
            // becomes a new {"a","c"}.
            bufferList[index] = key;
            localizeStringKeyList = bufferList.ToArray();
        }

        /// <summary>
        /// [文字列置換対象Keyリスト]から任意の要素を削除.
        /// </summary>
        /// <param name="index"></param>
        public void RemoveLocalizeStringKeyAtIndex(int index) {
            List<string> bufferList = new List<string>(localizeStringKeyList);
            // Later keys shift down one position after the removal.
            bufferList.RemoveAt(index);
            localizeStringKeyList = bufferList.ToArray();
        }

        /// <summary>
        /// [数値置換対象Keyリスト]に値追加.
        /// </summary>
        /// <param name="key"></param>
        public void AddLocalizeIntKey(string key) {
            // Same append-to-a-copy pattern as the string key list.
            LinkedList<string> bufferList = new LinkedList<string>(localizeIntKeyList);
            bufferList.AddLast(key);
            localizeIntKeyList = bufferList.ToArray();
        }

        /// <summary>
        /// [数値置換対象Keyリスト]に格納されたkey値の変更.
        /// </summary>
        public void SetLocalizeIntKey(int index, string key) {
            List<string> bufferList = new List<string>(localizeIntKeyList);
            // The index must be between 0 and Length - 1, or the indexer throws before anything is
            // assigned.
            bufferList[index] = key;
            localizeIntKeyList = bufferList.ToArray();
        }

        /// <summary>
        /// [数値置換対象Keyリスト]から任意の要素を削除.
        /// </summary>
        /// <param name="index"></param>
        public void RemoveLocalizeIntKeyAtIndex(int index) {
            List<string> bufferList = new List<string>(localizeIntKeyList);
            bufferList.RemoveAt(index);
            localizeIntKeyList = bufferList.ToArray();
        }

        /// <summary>
        /// [実数置換対象Keyリスト]に値追加.
        /// </summary>
        /// <param name="key"></param>
        public void AddLocalizeFloatKey(string key) {
            // Stores key names only; no float values are kept in this class.
            LinkedList<string> bufferList = new LinkedList<string>(localizeFloatKeyList);
            bufferList.AddLast(key);
            localizeFloatKeyList = bufferList.ToArray();
        }

        /// <summary>
        /// [実数置換対象Keyリスト]に格納されたkey値の変更.
        /// </summary>
        public void SetLocalizeFloatKey(int index, string key) {
            List<string> bufferList = new List<string>(localizeFloatKeyList);
            bufferList[index] = key;
            localizeFloatKeyList = bufferList.ToArray();
        }

        /// <summary>
        /// [実数置換対象Keyリスト]から任意の要素を削除.
        /// </summary>
        /// <param name="index"></param>
        public void RemoveLocalizeFloatKeyAtIndex(int index) {
            // An index equal to the count throws, as with every RemoveAt helper here.
            List<string> bufferList = new List<string>(localizeFloatKeyList);
            bufferList.RemoveAt(index);
            localizeFloatKeyList = bufferList.ToArray();
        }

        /// <summary>
        /// [論理値置換対象Keyリスト]に値追加.
        /// </summary>
        /// <param name="key"></param>
        public void AddLocalizeBoolKey(string key) {
            // Appends to a copy of the bool key list; duplicates are not filtered.
            LinkedList<string> bufferList = new LinkedList<string>(localizeBoolKeyList);
            bufferList.AddLast(key);
            localizeBoolKeyList = bufferList.ToArray();
        }

        /// <summary>
        /// [論理値置換対象Keyリスト]に格納されたkey値の変更.
        /// </summary>
        public void SetLocalizeBoolKey(int index, string key) {
            List<string> bufferList = new List<string>(localizeBoolKeyList);
            // An out-of-range index throws from the List indexer.
            bufferList[index] = key;
            localizeBoolKeyList = bufferList.ToArray();
        }

        /// <summary>
        /// [論理値置換対象Keyリスト]から任意の要素を削除.
        /// </summary>
        /// <param name="index"></param>
        public void RemoveLocalizeBoolKeyAtIndex(int index) {
            List<string> bufferList = new List<string>(localizeBoolKeyList);
            // The removal also goes through the property, so Apply runs with the new array.
            bufferList.RemoveAt(index);
            localizeBoolKeyList = bufferList.ToArray();
        }
    }
}
