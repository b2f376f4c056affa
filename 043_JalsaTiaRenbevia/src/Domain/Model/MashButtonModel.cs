/*
 * Tracks a gauge and an auto gauge against their maxima. The maxima come from the constructor,
 * while the gauges, tap flag and last button start at 0, false and null.
 */
using JalsaTia.Renbevia.Application.Enumerates;

namespace JalsaTia.Renbevia.Domain.Model
{
    public class MashButtonModel : IMashButtonModel
    {
        public MashButtonModel(float maxGauge, float maxAutoGauge)
        {
            MaxGauge = maxGauge;
            MaxAutoGauge = maxAutoGauge;
        }
        
        public float Gauge { get; set; }
        
        public float MaxGauge { get; }
        
        public float AutoGauge { get; set; }

        public float MaxAutoGauge { get; set; }

        public bool IsNotTappedButton { get; set; }

        public MashButtonType? LastTappedButtonType { get; set; }

        public bool IsMax() => Gauge == MaxGauge;

        /// <summary>
        /// Gives the fill fraction, e.g. Gauge 30 of MaxGauge 120 yields 0.25; a MaxGauge of 0
        /// yields infinity or NaN.
        /// </summary>
        public float CalcGaugeRate() => Gauge / MaxGauge;

        public float CalcAutoGaugeRate() => AutoGauge / MaxAutoGauge;
    }
}
