/*
 * Keys a MagazineEntity by BackgroundType, the same key BackgroundPairEntity uses, so one
 * background value can look up both entries.
 */
using System;
using JalsaTia.Belterel.Application.Enumerate;
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Belterel.Data.Entity
{
    [Serializable]
    public class MagazinePairEntityList : ScriptableObjectGenericPairEntityList<MagazinePairEntity>
    {}

    [Serializable]
    public class MagazinePairEntity : GenericPairEntity<BackgroundType, MagazineEntity>
    {}
}
