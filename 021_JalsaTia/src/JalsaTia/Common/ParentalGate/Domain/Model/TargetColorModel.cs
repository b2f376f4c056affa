/*
 * Immutable record of the randomly chosen target StarType and its sprite, taken from the
 * target-image list rather than the star-image list.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Common.ParentalGate.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Common.ParentalGate.Domain.Model
{
    public class TargetColorModel : ITargetColorModel
    {
        public TargetColorModel(StarType starType, Sprite sprite)
        {
            StarType = starType;
            Sprite = sprite;
        }

        public StarType StarType { get; }

        public Sprite Sprite { get; }
    }
}
