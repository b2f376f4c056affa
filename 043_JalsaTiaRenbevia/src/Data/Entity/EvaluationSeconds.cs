/*
 * Asset that groups the threshold sets for the three scored scenes and is edited in the inspector.
 * EvaluationRegulationDataStore picks one set by scene, and it sees them only through interface
 * getters.
 */
using CAFU.Core.Data.Entity;
using UnityEngine;

namespace JalsaTia.Renbevia.Data.Entity
{
	public class EvaluationSeconds : ScriptableObject
	{
		[SerializeField]
		private EvaluationRegulationEntity transmissionGas = default(EvaluationRegulationEntity);
		[SerializeField]
		private EvaluationRegulationEntity transportGas = default(EvaluationRegulationEntity);
		[SerializeField]
		private EvaluationRegulationEntity transportGasChallenge = default(EvaluationRegulationEntity);
		
		public IEvaluationRegulationEntity TransmissionGas => transmissionGas; 
		public IEvaluationRegulationEntity TransportGas => transportGas; 
		public IEvaluationRegulationEntity TransportGasChallenge => transportGasChallenge; 
		
	}
}
