/*
 * Holds a sushi type together with a map from each sushi state to the sprite shown for it, both
 * fixed at construction.
 */
using CAFU.Core.Domain.Model;
using JetBrains.Annotations;
using JalsaTia.Elnotra.Domain.Enumerates;
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.Elnotra.Domain.Model
{
    public class SushiStateModel : ISushiStateModel
    {
        public SushiStateModel(SushiType sushiType, Dictionary<SushiState, Sprite> sushiStateDictionary)
        {
            SushiType = sushiType;
            // The property holds the caller's dictionary itself, not a copy, so later edits to
            // that dictionary show through here.
            SushiStateDictionary = sushiStateDictionary;
        }

        public SushiType SushiType { get; }

        [NotNull]
        public Dictionary<SushiState, Sprite> SushiStateDictionary { get; }
    }
}
