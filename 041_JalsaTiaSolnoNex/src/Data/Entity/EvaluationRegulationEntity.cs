/*
 * Serializable set of three integer thresholds, one for each star count. The values are edited in
 * the Inspector and exposed read-only through IEvaluationRegulationEntity.
 */
using CAFU.Core.Data.Entity;
using System;
using UnityEngine;

namespace JalsaTia.SolnoNex.Data.Entity
{
    [Serializable]
    public class EvaluationRegulationEntity : IEvaluationRegulationEntity
    {
        [SerializeField] private int star3;
        [SerializeField] private int star2;
        [SerializeField] private int star1;
        
        public int Star3 => star3;
        public int Star2 => star2;
        public int Star1 => star1;
    }
}
