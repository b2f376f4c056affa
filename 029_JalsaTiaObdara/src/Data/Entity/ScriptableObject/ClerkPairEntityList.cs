/*
 * ScriptableObject asset listing clerk-type to clerk-data pairs for lookup.
 */
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    public class ClerkPairEntityList : ScriptableObjectGenericListEntity<ClerkPairEntity>
    { }
}
