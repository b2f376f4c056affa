/*
 * Tuning asset for a button-mashing gauge, set in the inspector and read through
 * IMashButtonEntity. It holds a gauge cap, then the settings of a separate auto gauge: its
 * starting amount, its cap, its gain per tap and its decay. It also holds interval, cool-down and
 * idle-threshold timings as whole numbers.
 */
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Renbevia.Data.Entity
{
    public class MashButtonEntity : ScriptableObjectGenericEntity, IMashButtonEntity
    {
        /// <summary>
        /// No value here is checked or clamped, so readers must cope with zero or negative values
        /// entered in the inspector.
        /// </summary>
        [SerializeField]
        private float maxGauge;
        public float MaxGauge => maxGauge;

        [SerializeField]
        private float baseAutoGauge;
        public float BaseAutoGauge => baseAutoGauge;

        [SerializeField]
        private float maxAutoGauge;
        public float MaxAutoGauge => maxAutoGauge;

        [SerializeField]
        private float increaseAutoGaugeByTap;
        public float IncreaseAutoGaugeByTap => increaseAutoGaugeByTap;

        [SerializeField]
        private float decreaseAutoGauge;
        public float DecreaseAutoGauge => decreaseAutoGauge;

        [SerializeField]
        private int autoIntervalMillSeconds;
        public int AutoIntervalMillSeconds => autoIntervalMillSeconds;

        [SerializeField]
        private int decreaseAutoGaugeIntervalMillSeconds;
        public int DecreaseAutoGaugeIntervalMillSeconds => decreaseAutoGaugeIntervalMillSeconds;

        [SerializeField]
        private int coolTimeMillSeconds;
        public int CoolTimeMillSeconds => coolTimeMillSeconds;

        [SerializeField]
        private int timeNotTapSecondsThreshold;
        public int TimeNotTapSecondsThreshold =>timeNotTapSecondsThreshold;
    }
}
