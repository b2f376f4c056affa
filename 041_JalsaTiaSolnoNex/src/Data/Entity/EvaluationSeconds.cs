/*
 * ScriptableObject asset holding one threshold entity for each rated scene: PourLorvora, PourMilk
 * and DropFruit. EvaluationRegulationDataStore chooses among these by SceneName.
 */
using UnityEngine;

namespace JalsaTia.SolnoNex.Data.Entity
{
    public class EvaluationSeconds : ScriptableObject
    {
        [SerializeField] private EvaluationRegulationEntity pourLorvora = default;
        [SerializeField] private EvaluationRegulationEntity pourMilk = default;
        [SerializeField] private EvaluationRegulationEntity dropFruit = default;
        
        public IEvaluationRegulationEntity PourLorvora => pourLorvora;
        public IEvaluationRegulationEntity PourMilk => pourMilk;
        public IEvaluationRegulationEntity DropFruit => dropFruit;
    }
}
