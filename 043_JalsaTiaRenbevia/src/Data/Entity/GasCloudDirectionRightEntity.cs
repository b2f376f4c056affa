/*
 * Asset list that pairs each GasCloudType with a sprite for the right direction; the pair type is
 * serializable so entries made in the inspector persist.
 */
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Renbevia.Data.Entity
{
    public class GasCloudDirectionRightEntityList : ScriptableObjectGenericPairEntityList<GasCloudDirectionRightEntity>
    {
    }

    [System.Serializable]
    public class GasCloudDirectionRightEntity
        : GenericPairEntity<Application.Enumerates.GasCloudType, Sprite>
    {
    }
}
