/*
 * Keys a BackgroundEntity by BackgroundType in a ScriptableObject list; MagazinePairEntity uses
 * the same BackgroundType key.
 */
using System;
using JalsaTia.Belterel.Application.Enumerate;
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Belterel.Data.Entity
{
    [Serializable]
    public class BackgroundPairEntityList : ScriptableObjectGenericPairEntityList<BackgroundPairEntity>
    {}

    [Serializable]
    public class BackgroundPairEntity : GenericPairEntity<BackgroundType, BackgroundEntity>
    {}
}
