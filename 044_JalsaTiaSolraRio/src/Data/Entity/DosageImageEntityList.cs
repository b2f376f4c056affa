/*
 * Scriptable-object pair list that holds DosageImageEntity pairs, each mapping a dosage type to a
 * sprite.
 */
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.SolraRio.Data.Entity
{
    public class DosageImageEntityList : ScriptableObjectGenericPairEntityList<DosageImageEntity>
    {
    }
}
