/*
 * Combines a fish type, a prefab entity and a speed entity into a swimming fish model. It picks
 * the swimming direction at random from all SwimmingDirection values, so translating the same
 * inputs twice can give different directions.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Domain.Model;
using Jalsatia.Elnotra.UnityModule;
using System;
using System.Linq;

namespace JalsaTia.Elnotra.Domain.Translator
{
    public class SwimmingFishTranslator : IModelTranslator<FishType, FishPrefabEntity, FishSwimmingSpeedEntity, ISwimmingFishModel>
    {
        public ISwimmingFishModel Translate(
            FishType fishType
          , FishPrefabEntity fishPrefabEntity
          , FishSwimmingSpeedEntity fishSwimmingSpeedEntity
          )
        {
            return new SwimmingFishModel(
                fishType: fishType
              , fishPrefab: fishPrefabEntity?.Value
              , swimmingSpeed: fishSwimmingSpeedEntity.Value
              , swimmingDirection: Enum.GetValues(typeof(SwimmingDirection))
                                       .Cast<SwimmingDirection>()
                                       .ToList()
                                       .GetRandom()
            );
        }
    }
}
