/*
 * Asset list that pairs each GasCloudType with a sprite for the left direction; the pair type is
 * serializable so entries made in the inspector persist.
 */
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Renbevia.Data.Entity
{
    public class GasCloudDirectionLeftEntityList : ScriptableObjectGenericPairEntityList<GasCloudDirectionLeftEntity>
    {
    }

    [System.Serializable]
    public class GasCloudDirectionLeftEntity
        : GenericPairEntity<Application.Enumerates.GasCloudType, Sprite>
    {
    }
}
