/*
 * Inspector data naming one stir-fry vegetable bento cooking timeline, together with a flag
 * telling whether it counts as a mix timeline.
 */
using System;
using CAFU.Core.Data.Entity;
using UnityEngine;
using static JalsaTia.Obdara.Application.Enumerate.TimelineName;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    [Serializable]
    public class CookStirFryVegetableBentoMixEntity : ICookStirFryVegetableBentoMixEntity
    {
        [SerializeField]
        private CookStirFryVegetableBento timelineName = default;
        /// <summary>
        /// Stays false unless ticked in the inspector.
        /// </summary>
        [SerializeField]
        private bool isMixTimeline = default;

        public CookStirFryVegetableBento TimelineName => timelineName;
        public bool IsMixTimeline => isMixTimeline;
    }
}
