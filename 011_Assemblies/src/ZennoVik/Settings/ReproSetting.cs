/*
 * Stores a single application token string on a ScriptableObject singleton from SettingAbstract;
 * it starts empty, and its setter calls Apply only when the string value changes.
 */
using UnityEngine;

namespace ZennoVik.Settings
{
    /// <summary>
    /// Reproの設定.
    /// </summary>
    public class ReproSetting : SettingAbstract<ReproSetting>
    {
        // Repro Application token
        [SerializeField]
        private string _applicationToken = string.Empty;

        // [Repro Application token], プロパティ.
        public string applicationToken {
            get { return _applicationToken; }
            set {
                if (_applicationToken != value) {
                    _applicationToken = value;
                    Apply();
                }
            }
        }
    }
}
