/*
 * Mutable powder-mixing state: a gauge value and a flag that says whether mixing is allowed.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.SolraRio.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.SolraRio.Domain.Model
{
    public class MixPowderModel : IMixPowderModel
    {
        public float MixGauge { get; set; }

        public bool CanMix { get; set; }

        /// <summary>
        /// Starts empty, with the gauge at 0 and mixing off; the setters enforce no range.
        /// </summary>
        public MixPowderModel()
        {
            this.MixGauge = 0;
            this.CanMix = false;
        }
    }
}
