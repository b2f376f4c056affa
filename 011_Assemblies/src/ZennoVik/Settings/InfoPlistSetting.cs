/*
 * Holds three string lists for the iOS Info.plist settings on a ScriptableObject singleton from
 * SettingAbstract, and reads matching value lists from text files under the project's Assets
 * folder. Each list property replaces the whole array and calls Apply only when the array
 * reference changes. Every Add, Set and Remove helper therefore edits a copy and assigns a new
 * array back through its property, so that check always sees a change. GetValueList pairs values
 * with the key lists by position: its result is padded so that entry i belongs to key i, with
 * empty strings where the file has no line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

namespace ZennoVik.Settings
{
    /// <summary>
    /// iOSのInfoPlist.
    /// </summary>
    public class InfoPlistSetting : SettingAbstract<InfoPlistSetting>
    {
        // NsAppTransportSecurity > NsAppTransportSecurity
        [SerializeField]
        private string[] _nsAppTransportSecurityNsExceptionDomainsKeyList = new string[] { };

        // LsApplicationQueriesSchemes > LsApplicationQueriesSchemes
        [SerializeField]
        private string[] _lsApplicationQueriesSchemesList = new string[] { };

        // OriginalAdditionalData
        [SerializeField]
        private string[] _originalAdditionalDataKeyList = new string[] { };

        // [NsAppTransportSecurity > NsAppTransportSecurity], 配列操作.
        public string[] nsAppTransportSecurityNsExceptionDomainsKeyList {
            get { return _nsAppTransportSecurityNsExceptionDomainsKeyList; }
            set {
                // Arrays compare by reference here, so Apply runs only when a different array
                // object is assigned; changing an element of the current array in place does not
                // trigger it.
                if (_nsAppTransportSecurityNsExceptionDomainsKeyList != value) {
                    _nsAppTransportSecurityNsExceptionDomainsKeyList = value;
                    Apply();
                }
            }
        }

        // [LsApplicationQueriesSchemes > LsApplicationQueriesSchemes], 配列操作.
        public string[] lsApplicationQueriesSchemesList {
            get { return _lsApplicationQueriesSchemesList; }
            set {
                // Same reference check as the other list properties; the helpers below pass a
                // freshly built array each time.
                if (_lsApplicationQueriesSchemesList != value) {
                    _lsApplicationQueriesSchemesList = value;
                    Apply();
                }
            }
        }

        // [OriginalAdditionalData], 配列操作.
        public string[] originalAdditionalDataKeyList {
            get { return _originalAdditionalDataKeyList; }
            set {
                if (_originalAdditionalDataKeyList != value) {
                    _originalAdditionalDataKeyList = value;
                    Apply();
                }
            }
        }

        /// <summary>
        /// [NsAppTransportSecurity > NsAppTransportSecurity]に値追加.
        /// </summary>
        /// <param name="key"></param>
        public void AddNsAppTransportSecurityNsExceptionDomainsKey(string key) {
            // Copies the current keys into a linked list, appends at the end and converts back,
            // producing a new array one element longer; duplicates and null keys are not checked.
            LinkedList<string> bufferList = new LinkedList<string>(nsAppTransportSecurityNsExceptionDomainsKeyList);
            bufferList.AddLast(key);
            nsAppTransportSecurityNsExceptionDomainsKeyList = bufferList.ToArray();
        }

        /// <summary>
        /// [NsAppTransportSecurity > NsAppTransportSecurity]の値変更.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="key"></param>
        public void SetNsAppTransportSecurityNsExceptionDomainsKey(int index, string key) {
            List<string> bufferList = new List<string>(nsAppTransportSecurityNsExceptionDomainsKeyList);
            // The List indexer throws ArgumentOutOfRangeException when index is negative or not
            // below the current count, before anything is assigned.
            bufferList[index] = key;
            nsAppTransportSecurityNsExceptionDomainsKeyList = bufferList.ToArray();
        }

        /// <summary>
        /// [NsAppTransportSecurity > NsAppTransportSecurity]から任意の要素を削除.
        /// </summary>
        /// <param name="index"></param>
        public void RemoveNsAppTransportSecurityNsExceptionDomainsKeyAtIndex(int index) {
            List<string> bufferList = new List<string>(nsAppTransportSecurityNsExceptionDomainsKeyList);
            // RemoveAt shifts every later key down one position; an out-of-range index throws
            // before the property is touched.
            bufferList.RemoveAt(index);
            nsAppTransportSecurityNsExceptionDomainsKeyList = bufferList.ToArray();
        }

        // [LsApplicationQueriesSchemes > LsApplicationQueriesSchemes]に値追加.
        public void AddLsApplicationQueriesSchemes(string key) {
            // Builds a new array so the property setter sees a different reference and calls
            // Apply.
            LinkedList<string> bufferList = new LinkedList<string>(lsApplicationQueriesSchemesList);
            bufferList.AddLast(key);
            lsApplicationQueriesSchemesList = bufferList.ToArray();
        }

        // [LsApplicationQueriesSchemes > LsApplicationQueriesSchemes]の値変更.
        public void SetLsApplicationQueriesSchemes(int index, string key) {
            List<string> bufferList = new List<string>(lsApplicationQueriesSchemesList);
            bufferList[index] = key;
            lsApplicationQueriesSchemesList = bufferList.ToArray();
        }

        // [LsApplicationQueriesSchemes > LsApplicationQueriesSchemes]から任意の要素を削除.
        public void RemoveLsApplicationQueriesSchemesAtIndex(int index) {
            List<string> bufferList = new List<string>(lsApplicationQueriesSchemesList);
            bufferList.RemoveAt(index);
            lsApplicationQueriesSchemesList = bufferList.ToArray();
        }

        // [OriginalAdditionalData]に値追加.
        public void AddOriginalAdditionalDataKey(string key) {
            LinkedList<string> bufferList = new LinkedList<string>(originalAdditionalDataKeyList);
            bufferList.AddLast(key);
            originalAdditionalDataKeyList = bufferList.ToArray();
        }

        // [OriginalAdditionalData]の値変更.
        public void SetOriginalAdditionalDataKey(int index, string key) {
            List<string> bufferList = new List<string>(originalAdditionalDataKeyList);
            bufferList[index] = key;
            originalAdditionalDataKeyList = bufferList.ToArray();
        }

        // [OriginalAdditionalData]から任意の要素を削除.
        public void RemoveOriginalAdditionalDataKeyAtIndex(int index) {
            // Keys after index move down one slot while the text file is not touched, so
            // GetValueList now pairs each of those keys with the file line one position earlier.
            List<string> bufferList = new List<string>(originalAdditionalDataKeyList);
            bufferList.RemoveAt(index);
            originalAdditionalDataKeyList = bufferList.ToArray();
        }

        /// <summary>
        /// 種別を指定して設定値のリストを取得.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<string> GetValueList(InfoPlistSetting.Type type) {
            // Reads one value per line from a text file named after the type and returns them in
            // key order, padded to the length of the matching key list.
            string filepath;    // ファイルパス
            int num;            // ファイルから取得した要素数
            List<string> valueList = new List<string>();

            switch (type) {
                case InfoPlistSetting.Type.NsAppTransportSecurityNsExceptionDomains:
                    // NsAppTransportSecurity > NsAppTransportSecurity -> Resources/InfoPlist/NsAppTransportSecurityNsExceptionDomains.txt
                    filepath = Path.Combine(Application.dataPath, StringExtension.Sprintf("Resources/InfoPlist/{0}.txt", Type.NsAppTransportSecurityNsExceptionDomains));
                    if (File.Exists(filepath)) {
                        // The file is opened directly under Application.dataPath, not loaded
                        // through Resources.Load.
                        StreamReader streamReader = new StreamReader(filepath);
                        int keyNumber = 0;
                        while (!streamReader.EndOfStream) {
                            string line = streamReader.ReadLine().Trim();
                            // Line n must read KEY, then n as ten zero-padded digits, then " = "
                            // and the value; for the third line (keyNumber 2) the pattern is
                            // ^KEY0000000002 = (.*)$. keyNumber advances on every line, matched or
                            // not, so a missing or reordered line fails to match.
                            Match match = Regex.Match(line, StringExtension.Sprintf("^KEY{0:D10} = (.*)$", keyNumber++));
                            // A failed match gives an empty group, so an empty string is still
                            // added and positions stay aligned with line numbers; a literal
                            // backslash followed by n in the text becomes a real newline.
                            valueList.Add(Regex.Replace(match.Groups[1].Value, @"\\n", "\n"));
                        }
                        streamReader.Close();
                    }
                    // The key count comes from the shared instance, not from this object. With
                    // three keys and a one-line file, num is 2 and two empty strings are appended;
                    // with more lines than keys, num is negative, nothing is added and the list
                    // stays longer.
                    num = InfoPlistSetting.instance.nsAppTransportSecurityNsExceptionDomainsKeyList.Length - valueList.Count;
                    for (int i = 0; i < num; i++) {
                        valueList.Add(string.Empty);    // 要素数を補う
                    }
                    break;
                // No file is read for this type, so the result is an empty list.
                case InfoPlistSetting.Type.lsApplicationQueriesSchemes:
                    break;
                case InfoPlistSetting.Type.OriginalAdditionalData:
                    // OriginalAdditionalData -> Resources/InfoPlist/OriginalAdditionalData.txt
                    filepath = Path.Combine(Application.dataPath, StringExtension.Sprintf("Resources/InfoPlist/{0}.txt", Type.OriginalAdditionalData));
                    if (File.Exists(filepath)) {
                        StreamReader streamReader = new StreamReader(filepath);
                        int keyNumber = 0;
                        while (!streamReader.EndOfStream) {
                            string line = streamReader.ReadLine().Trim();
                            // Same numbered-key format as above: the first line must begin
                            // KEY0000000000 = .
                            Match match = Regex.Match(line, StringExtension.Sprintf("^KEY{0:D10} = (.*)$", keyNumber++));
                            valueList.Add(Regex.Replace(match.Groups[1].Value, @"\\n", "\n"));
                        }
                        streamReader.Close();
                    }
                    // Pads to the OriginalAdditionalData key count in the same way.
                    num = InfoPlistSetting.instance.originalAdditionalDataKeyList.Length - valueList.Count;
                    for (int i = 0; i < num; i++) {
                        valueList.Add(string.Empty);    // 要素数を補う
                    }
                    break;
            }

            return valueList;
        }

        /// <summary>
        /// 設定種別.
        /// </summary>
        public enum Type : int {
            /// <summary>
            /// These values choose the branch in GetValueList; for the two file-backed members, the
            /// member name also forms the file name.
            /// </summary>
            NsAppTransportSecurityNsExceptionDomains = 0,     // NsAppTransportSecurity > NsAppTransportSecurity
            lsApplicationQueriesSchemes = 1,                  // LsApplicationQueriesSchemes > LsApplicationQueriesSchemes
            OriginalAdditionalData = 2,                       // OriginalAdditionalData
        }
    }
}
