/*
 * Maps a StickersName to a StickersTypeEntity, which ties each individual sticker to its type. The
 * pairs are stored in a ScriptableObject list.
 */
using System;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Belterel.Data.Entity
{
    [Serializable]
    public class StickersTypePairEntityList : ScriptableObjectGenericPairEntityList<StickersTypePairEntity>
    {}

    [Serializable]
    public class StickersTypePairEntity : GenericPairEntity<StickersName, StickersTypeEntity>
    {}
}
