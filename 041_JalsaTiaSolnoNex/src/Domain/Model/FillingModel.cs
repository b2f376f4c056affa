/*
 * Holds constants and reactive state for the pouring steps: a fill duration per pour scene, fixed
 * gauge, level-count, tilt-timing and particle-threshold values, and observable duration, level,
 * amount and status that views can subscribe to.
 */
using System.Collections.Generic;
using JalsaTia.SolnoNex.Domain.Enumerates;
using UniRx;

namespace JalsaTia.SolnoNex.Domain.Model
{
    public class FillingModel : CAFU.Core.Domain.Model.IModel
    {
        /// <summary>
        /// Only PourLorvora and PourMilk have entries; indexing with any other scene throws
        /// KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<SceneName, float> FILLING_DURATION_MAP = new Dictionary<SceneName, float>
        {
            {SceneName.PourLorvora, 3.5f},
            {SceneName.PourMilk, 3.3f}
        };

        public const float GAUGE_HEIGHT = 576.5f;
        public const int FILLING_LEVEL_COUNT = 5;
        public const float TILT_DURATION_NORMAL = 1f;
        public const float TILT_DURATION_REVERT = 0.25f;
        public const float PARTICLE_EMISSION_THRESHOLD = 0.8f;

        readonly ReactiveProperty<float> fillingDuration = new ReactiveProperty<float>();
        readonly ReactiveProperty<int> fillingLevel = new ReactiveProperty<int>();
        /// <summary>
        /// Starts at Empty, not at the enum's default value.
        /// </summary>
        readonly ReactiveProperty<FillAmount> fillAmount = new ReactiveProperty<FillAmount>(Enumerates.FillAmount.Empty);
        /// <summary>
        /// Starts at Insufficient, so a fill reads as not enough until something sets another
        /// status.
        /// </summary>
        readonly ReactiveProperty<FillingStatus> fillingStatus = new ReactiveProperty<FillingStatus>(Enumerates.FillingStatus.Insufficient);

        public ReactiveProperty<float> FillingDuration => fillingDuration;
        public ReactiveProperty<int> FillingLevel => fillingLevel;
        public ReactiveProperty<FillAmount> FillAmount => fillAmount;
        public ReactiveProperty<FillingStatus> FillingStatus => fillingStatus;
    }
}
