/*
 * An entity with three read-only integers, one per star rating, returned by the regulation data
 * store.
 */
using CAFU.Core.Data.Entity;
using JalsaTia.SolnoNex.Data.Entity;
using UnityEngine;

namespace JalsaTia.SolnoNex.Data.Entity
{
    public interface IEvaluationRegulationEntity : IEntity
    {
        int Star3 { get; }

        int Star2 { get; }

        int Star1 { get; }
    }
}
