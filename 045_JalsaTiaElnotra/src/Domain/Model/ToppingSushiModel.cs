/*
 * Immutable model pairing a sushi type with the sprite used for its topping picture; both values
 * come from the constructor.
 */
using CAFU.Core.Domain.Model;
using JetBrains.Annotations;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Elnotra.Domain.Model
{
    public class ToppingSushiModel :ISushiModel
    {
        public ToppingSushiModel(
            SushiType sushiType
          , [NotNull] Sprite sushiImage
          )
        {
            SushiType = sushiType;
            SushiImage = sushiImage;
        }

        public SushiType SushiType { get; }

        [NotNull]
        public Sprite SushiImage { get; }
    }
}
