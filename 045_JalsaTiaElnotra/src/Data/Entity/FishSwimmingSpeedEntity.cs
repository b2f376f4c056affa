/*
 * Pairs each FishType with a float swimming speed. The ScriptableObject list type stores these
 * pairs as an asset.
 */
using CAFU.Generics.Data.Entity;
using System;
using JalsaTia.Elnotra.Domain.Enumerates;

namespace JalsaTia.Elnotra.Data.Entity
{
    public class FishSwimmingSpeedEntityList : ScriptableObjectGenericPairEntityList<FishSwimmingSpeedEntity> { }

    [Serializable]
    public class FishSwimmingSpeedEntity : GenericPairEntity<FishType, float> { }
}
