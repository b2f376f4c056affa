/*
 * Asset list that pairs each HouseType with a hollow sprite; the pair type is serializable so
 * entries made in the inspector persist.
 */
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Renbevia.Data.Entity
{
    public class HouseHollowEntityList : ScriptableObjectGenericPairEntityList<HouseHollowEntity>
    {
    }

    [System.Serializable]
    public class HouseHollowEntity
        : GenericPairEntity<Application.Enumerates.HouseType, Sprite>
    {
    }
}
