/*
 * Describes one target fish: the slot it occupies, its type, its picture and its name-plate
 * picture. Only the caught flag can change after construction.
 */
using CAFU.Core.Domain.Model;
using JetBrains.Annotations;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Elnotra.Domain.Model
{
    public class TargetFishModel: ITargetFishModel
    {
        public TargetFishModel(
            TargetFishIndex targetFishIndex
          , FishType fishType
          , [NotNull] Sprite fishImage
          , [NotNull] Sprite fishNamePlateImage
          )
        {
            TargetFishIndex = targetFishIndex;
            FishType = fishType;
            FishImage = fishImage;
            FishNamePlateImage = fishNamePlateImage;

            // Every target starts uncaught. This public setter is the only state that changes once
            // the model exists.
            Caught = false;
        }

        public TargetFishIndex TargetFishIndex { get; }

        public FishType FishType { get; }

        [NotNull]
        public Sprite FishImage { get; }

        [NotNull]
        public Sprite FishNamePlateImage { get; }

        public bool Caught { get; set; }
    }
}
