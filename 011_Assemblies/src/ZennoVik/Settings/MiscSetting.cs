/*
 * Holds one setting, the default DimensionMode, on a ScriptableObject singleton from
 * SettingAbstract; it starts as Unity2D, and its setter calls Apply only when the enum value
 * changes.
 */
using UnityEngine;
using ZennoVik.Assemblies;

namespace ZennoVik.Settings
{
    /// <summary>
    /// MiscSetting.
    /// </summary>
    /// <remarks>
    /// 自由に使う.
    /// </remarks>
    public class MiscSetting : SettingAbstract<MiscSetting>
    {
        // DimensionMode
        [SerializeField]
        private ZennoVik.Assemblies.DimensionMode _defaultDimensionMode = ZennoVik.Assemblies.DimensionMode.Unity2D;

        // [DimensionMode], プロパティ.
        public ZennoVik.Assemblies.DimensionMode defaultDimensionMode {
            get { return _defaultDimensionMode; }
            set {
                if (_defaultDimensionMode != value) {
                    _defaultDimensionMode = value;
                    Apply();
                }
            }
        }
    }
}
