/*
 * Scriptable-object pair list that holds TabletImageEntity pairs, one sprite per tablet type.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.SolraRio.Data.Entity
{
    public class TabletImageEntityList : ScriptableObjectGenericPairEntityList<TabletImageEntity>
    {
    }
}
