/*
 * Asset list that pairs each HouseType with a sprite for the correct gas drop; the pair type is
 * serializable so inspector entries persist.
 */
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Renbevia.Data.Entity
{
    public class HouseDropGasCorrectEntityList : ScriptableObjectGenericPairEntityList<HouseDropGasCorrectEntity>
    {
    }

    [System.Serializable]
    public class HouseDropGasCorrectEntity
        : GenericPairEntity<Application.Enumerates.HouseType, Sprite>
    {
    }
}
