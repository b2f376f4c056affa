/*
 * Read-only description of one swimming fish: its type, the prefab to instantiate, its speed and
 * its direction, all fixed when the model is constructed.
 */
using CAFU.Core.Domain.Model;
using JetBrains.Annotations;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Elnotra.Domain.Model
{
    public class SwimmingFishModel : ISwimmingFishModel
    {
        public SwimmingFishModel(
            FishType fishType
          , [NotNull] GameObject fishPrefab
          , float swimmingSpeed
          , SwimmingDirection swimmingDirection
          )
        {
            FishType = fishType;
            FishPrefab = fishPrefab;
            SwimmingSpeed = swimmingSpeed;
            SwimmingDirection = swimmingDirection;
        }

        public FishType FishType { get; }

        [NotNull]
        public GameObject FishPrefab { get; }

        public float SwimmingSpeed { get; }

        /// <summary>
        /// Fixed per model; the translator that builds this model picks the direction at random.
        /// </summary>
        public SwimmingDirection SwimmingDirection { get; }
    }
}
