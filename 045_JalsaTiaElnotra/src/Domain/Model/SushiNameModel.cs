/*
 * Immutable pairing of a sushi type with the audio clip that goes with it, set once in the
 * constructor and only read afterwards.
 */
using CAFU.Core.Domain.Model;
using JetBrains.Annotations;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Elnotra.Domain.Model
{
    public class SushiNameModel : ISushiNameModel
    {
        public SushiNameModel(SushiType sushiType, [NotNull] AudioClip clip)
        {
            SushiType = sushiType;
            Clip = clip;
        }

        public SushiType SushiType { get; }

        [NotNull]
        public AudioClip Clip { get; }
    }
}
