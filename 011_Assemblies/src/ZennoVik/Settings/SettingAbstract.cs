/*
 * Base for the settings classes: each subclass T gets one lazily created instance, loaded from a
 * Resources asset named after the class or, if none is found, created in memory. Subclass setters
 * call the protected Apply after a change.
 */
using UnityEngine;

namespace ZennoVik.Settings
{
    /// <summary>
    /// ScriptableObjectベースの設定クラスを扱いやすくするための抽象クラス
    /// </summary>
    /// <remarks>
    /// 定義した設定クラスは Assets/Resources/Settings 以下の設定ファイルを参照する。
    /// </remarks>
    /// <typeparam name="T"></typeparam>
    public abstract class SettingAbstract<T> : ScriptableObject where T : SettingAbstract<T>
    {
        public const string SETTING_BASE_DIRECTORY = "Resources";     // 設定の基準ディレクトリ
        public const string SETTING_DIRECTORY = "Settings";           // 設定の格納ディレクトリ
        public const string SETTING_EXTENSION = ".asset";             // 設定ファイル名の拡張子

        // インスタンス
        private static T _instance;

        /// <summary>
        /// インスタンス取得プロパティ.
        /// </summary>
        /// <value>インスタンス.</value>
        public static T instance {
            get {
                // The static field is separate for each T, and Unity's == also treats a destroyed
                // object as null, so the instance is reloaded in that case.
                if (null == _instance) {
                    // Loads Settings/<class name> from any Resources folder, for example
                    // Settings/VolumeSetting; the as T cast gives null when the asset is missing
                    // or of another type.
                    _instance = Resources.Load(StringExtension.Sprintf("{0}/{1}", SETTING_DIRECTORY, typeof(T).Name)) as T;
                    if (null == _instance) {
                        // The fallback exists only in memory with default field values, and it is
                        // cached for later reads.
                        _instance = CreateInstance<T>();
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// メニューから作成した場合の処理.
        /// </summary>
        private void PrepareDirectory() {
        }

        /// <summary>
        /// アセット作成の処理.
        /// </summary>
        private void CreateAsset() {
        }

        /// <summary>
        /// 有効化の反映処理.
        /// </summary>
        protected void Apply() {
        }
    }
}
