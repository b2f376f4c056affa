/*
 * Assembles a target fish model from a slot index, a fish type and two image entities, unwrapping
 * each image entity's Value. The model it returns starts with Caught false.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Domain.Model;

namespace JalsaTia.Elnotra.Domain.Translator
{
    public class TargetFishTranslator : IModelTranslator<
        TargetFishIndex
      , FishType
      , FishImageEntity
      , FishNamePlateImageEntity
      , ITargetFishModel>
    {
        public ITargetFishModel Translate(
            TargetFishIndex targetFishIndex
          , FishType fishType
          , FishImageEntity fishImageEntity
          , FishNamePlateImageEntity fishNamePlateImageEntity
          )
        {
            return new TargetFishModel(
                    targetFishIndex: targetFishIndex
                  , fishType: fishType
                  , fishImage: fishImageEntity?.Value
                  , fishNamePlateImage: fishNamePlateImageEntity?.Value
                  );
        }
    }
}
