/*
 * ScriptableObject asset holding a list of avatar-to-settings pairs.
 */
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    public class AvatarPairEntityList : ScriptableObjectGenericListEntity<AvatarPairEntity>
    { }
}
