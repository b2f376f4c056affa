/*
 * Immutable pairing of a StarType with its sprite. The use case builds one per StarType, in
 * shuffled order, for display.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Common.ParentalGate.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Common.ParentalGate.Domain.Model
{
    public class StarModel : IStarModel
    {
        public StarModel(StarType starType, Sprite sprite)
        {
            StarType = starType;
            Sprite = sprite;
        }

        public StarType StarType { get; }

        public Sprite Sprite { get; }
    }
}
