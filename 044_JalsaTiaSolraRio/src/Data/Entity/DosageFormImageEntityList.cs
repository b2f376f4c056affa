/*
 * Scriptable-object pair list that holds DosageFormImageEntity pairs, one sprite per dosage form
 * type.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.SolraRio.Data.Entity
{
    public class DosageFormImageEntityList : ScriptableObjectGenericPairEntityList<DosageFormImageEntity>
    {
    }
}
